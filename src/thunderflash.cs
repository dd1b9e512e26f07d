/*
 * Random lightning: about 0.4 percent of frames set the light intensity to between 1.6 and 11 and
 * play a thunder clip, and every frame the intensity loses a tenth of its value.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class thunderflash : MonoBehaviour {

	public AudioClip[] ThunderSound;

	public thunderflash() {
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (UnityEngine.Random.Range(0, 1000) > 995) {
			light.intensity = 1.1f + (UnityEngine.Random.Range(5, 100) / 10.0f);
			if (ThunderSound.Length > 0) {
				AudioSource.PlayClipAtPoint(ThunderSound[(UnityEngine.Random.Range(0, ThunderSound.Length))], transform.position);
			}
		}
		light.intensity = light.intensity + (0 - light.intensity) / 10;
	}

	public virtual void Main()
	{
	}
}
