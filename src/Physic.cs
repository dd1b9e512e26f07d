/*
 * Plays a random clip from sounds at this object's position on every collision it enters; an empty
 * array stays silent.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class Physic : MonoBehaviour {

	public AudioClip[] sounds;

	public Physic() {
	}

	public virtual void OnCollisionEnter(UnityEngine.Collision theCollision)
	{
		if (sounds.Length > 0) {
			AudioSource.PlayClipAtPoint(sounds[(UnityEngine.Random.Range(0, sounds.Length))], transform.position);
		}
	}

	public virtual void Main()
	{
	}
}
