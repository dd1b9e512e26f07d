/*
 * Death overlay: Hit latches Hited once, playing a random death clip and the optional hit clip.
 * From then on Update shows the texture, counts frames, sets the "black" FadeIn to fade in from
 * frame 200 and loads "gameOver" at frame 300.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class hittodead : MonoBehaviour {

	public bool Hited;
	public int cooldown;
	public AudioClip[] sounddead;
	public AudioClip soundhit;

	public hittodead() {
	}

	public virtual void Start()
	{
		Color color = this.guiTexture.color;
		color.a = 0;
		this.guiTexture.color = color;
	}

	public virtual void Hit()
	{
		// The latch makes repeated hits from attackblocker play the sounds only once.
		if (!Hited) {
			Hited = true;
			if (sounddead.Length > 0) {
				AudioSource.PlayClipAtPoint(sounddead[(UnityEngine.Random.Range(0, sounddead.Length))], transform.position);
			}
			if (soundhit) {
				AudioSource.PlayClipAtPoint(soundhit, transform.position);
			}
		}
	}

	public virtual void Update()
	{
		if (Hited) {
			Color color = this.guiTexture.color;
			color.a = 1;
			this.guiTexture.color = color;
			cooldown++;
			if (cooldown >= 200) {
				if (GameObject.Find("black")) {
					((FadeIn)GameObject.Find("black").GetComponent(typeof(FadeIn))).Fade = 1;
				}
			}
			if (cooldown == 300) {
				UnityEngine.Application.LoadLevel("gameOver");
			}
		}
	}

	public virtual void Main()
	{
	}
}
