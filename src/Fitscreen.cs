/*
 * Every frame resizes the GUITexture's pixel inset to the current screen width and height, keeping
 * its x and y offset.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class Fitscreen : MonoBehaviour {

	public Fitscreen() {
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		Rect inset = this.guiTexture.pixelInset;
		inset.width = UnityEngine.Screen.width;
		inset.height = UnityEngine.Screen.height;
		this.guiTexture.pixelInset = inset;
	}

	public virtual void Main()
	{
	}
}
