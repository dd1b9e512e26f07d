using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class Fitscreen : MonoBehaviour {

	public Fitscreen() {
	}

	public virtual void Start()
	{
	}

	/// <summary>
	/// Resizing every frame follows window size changes; the inset's x and y are left unchanged.
	/// </summary>
	public virtual void Update()
	{
		int TargetWidth = UnityEngine.Screen.width;
		Rect sc = this.guiTexture.pixelInset;
		sc.width = TargetWidth;
		this.guiTexture.pixelInset = sc;
		int TargetHeight = UnityEngine.Screen.height;
		Rect fc = this.guiTexture.pixelInset;
		fc.height = TargetHeight;
		this.guiTexture.pixelInset = fc;
	}

	public virtual void Main()
	{
	}
}
