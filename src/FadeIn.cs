/*
 * Fades a GUITexture's alpha by fadespeed per frame: with Fade 1 it starts transparent and rises
 * to opaque, clamped at 1; with Fade 0 it starts opaque and falls. At the default 0.01 a full fade
 * takes about 100 frames.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class FadeIn : MonoBehaviour {

	/// <summary>
	/// If changed at runtime, the fade continues from the current alpha in the new direction.
	/// </summary>
	public int Fade;
	public float fadespeed;

	public FadeIn() {
		fadespeed = 0.01f;
	}

	public virtual void Start()
	{
		if (Fade == 1) {
			Color color = this.guiTexture.color;
			color.a = 0;
			this.guiTexture.color = color;
		} else {
			Color color = this.guiTexture.color;
			color.a = 1;
			this.guiTexture.color = color;
		}
	}

	public virtual void Update()
	{
		if (Fade == 0) {
			if (this.guiTexture.color.a > 0) {
				Color color = this.guiTexture.color;
				color.a = this.guiTexture.color.a - fadespeed;
				this.guiTexture.color = color;
			}
		} else {
			if (this.guiTexture.color.a < 1) {
				Color color = this.guiTexture.color;
				color.a = this.guiTexture.color.a + fadespeed;
				this.guiTexture.color = color;
			}
			if (this.guiTexture.color.a > 1) {
				Color color = this.guiTexture.color;
				color.a = 1;
				this.guiTexture.color = color;
			}
		}
	}

	public virtual void Main()
	{
	}
}
