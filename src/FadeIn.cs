using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

/// <summary>
/// With Fade 0 the texture starts opaque and fades out; with Fade 1 it starts clear and fades in.
/// </summary>
[System.Serializable]
public class FadeIn : MonoBehaviour {

	public int Fade;
	public float fadespeed;

	public FadeIn() {
		fadespeed = 0.01f;
	}

	public virtual void Start()
	{
		if (Fade == 1) {
			Color c = this.guiTexture.color;
			c.a = 0;
			this.guiTexture.color = c;
		} else {
			Color d = this.guiTexture.color;
			d.a = 1;
			this.guiTexture.color = d;
		}
	}

	public virtual void Update()
	{
		if (Fade == 0) {
			if (this.guiTexture.color.a > 0) {
				Color e = this.guiTexture.color;
				// Alpha can undershoot to a small negative value, since only the fade-in path
				// clamps.
				e.a = this.guiTexture.color.a - fadespeed;
				this.guiTexture.color = e;
			}
		} else {
			if (this.guiTexture.color.a < 1) {
				Color f = this.guiTexture.color;
				f.a = this.guiTexture.color.a + fadespeed;
				this.guiTexture.color = f;
			}
			// Alpha is clamped to 1 because the step can overshoot it.
			if (this.guiTexture.color.a > 1) {
				Color h = this.guiTexture.color;
				h.a = 1;
				this.guiTexture.color = h;
			}
		}
	}

	public virtual void Main()
	{
	}
}
