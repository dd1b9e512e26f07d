/*
 * On spawn, pushes every rigidbody whose collider lies within Radius of this object, using Force
 * as the explosion strength and Radius as its falloff distance; it acts once, in Start.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class Explosion : MonoBehaviour {

	public int Force;
	public int Radius;

	public Explosion() {
	}

	public virtual void Start()
	{
		UnityEngine.Vector3 pos = transform.position;
		UnityEngine.Collider[] hitColliders = UnityEngine.Physics.OverlapSphere(pos, Radius);
		for (int i = 0; i < hitColliders.Length; i++) {
			if (hitColliders[i] == null)
			{
				continue;
			}
			if (hitColliders[i].rigidbody) {
				hitColliders[i].rigidbody.AddExplosionForce(Force, pos, Radius);
			}
		}
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
