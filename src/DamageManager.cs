/*
 * Turns applied damage into a death for a scene object. ApplyDamage plays a hit clip and subtracts
 * from hitPoints; Update then picks an ending each frame: falling below -explovar explodes,
 * otherwise reaching zero gives a plain death with a possible item drop, gibs and a posed dead
 * replacement. Both endings report a kill to the VarPackage on "VarRoad" when that object exists,
 * and both destroy this object.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class DamageManager : MonoBehaviour {

	public float hitPoints;
	public Transform deadReplacement;
	public Transform exploElement;
	public Transform littleexploElement;
	public AudioClip[] hitsound;
	public Transform particleHit;
	public Transform[] itemdrop;
	public AudioClip[] dieSound;
	public AudioClip[] soundsExplosion;
	public int explovar;
	public Vector3 hitdirection;
	public Vector3 hitposition;

	public DamageManager() {
		hitPoints = 100.0f;
		explovar = 10;
	}

	public virtual void ApplyForce(Vector3 hitdir)
	{
		hitdirection = hitdir;
	}

	public virtual void ApplyDamage(float damage)
	{
		if (hitsound.Length > 0) {
			AudioSource.PlayClipAtPoint(hitsound[(UnityEngine.Random.Range(0, hitsound.Length))], transform.position);
		}
		hitPoints -= damage;
	}

	public virtual void Update()
	{
		// With explovar 10, a hit taking hitPoints from 5 to -15 explodes, while one leaving -5
		// takes the plain death.
		if (hitPoints < (-explovar)) {
			Explotion();
			hitPoints = 0;
		} else if (hitPoints <= 0) {
			// Int Range excludes 100, so only values 88 to 99 pass: a 12 percent chance to drop
			// the first itemdrop prefab.
			if (itemdrop.Length > 0 && UnityEngine.Random.Range(0, 100) > 87) {
				UnityEngine.Transform pickup = (UnityEngine.Transform)UnityEngine.Object.Instantiate(itemdrop[0], transform.position, transform.rotation);
				UnityEngine.Object.Destroy(pickup.gameObject, 15);
			}
			Detonate();
		}
	}

	public virtual void Explotion()
	{
		if (GameObject.Find("VarRoad")) {
			((VarPackage)GameObject.Find("VarRoad").GetComponent(typeof(VarPackage))).AddKill();
		}
		if (soundsExplosion.Length > 0) {
			AudioSource.PlayClipAtPoint(soundsExplosion[(UnityEngine.Random.Range(0, soundsExplosion.Length))], transform.position);
		}
		// Destroy takes effect at the end of the frame, so transform is still readable below.
		UnityEngine.Object.Destroy(gameObject);
		if (exploElement != null) {
			UnityEngine.Transform explo = (UnityEngine.Transform)UnityEngine.Object.Instantiate(exploElement, transform.position, transform.rotation);
			UnityEngine.Object.Destroy(explo.gameObject, 5);
		}
	}

	public virtual void Detonate()
	{
		PlayDieSoundRandom();
		if (GameObject.Find("VarRoad")) {
			((VarPackage)GameObject.Find("VarRoad").GetComponent(typeof(VarPackage))).AddKill();
		}
		UnityEngine.Object.Destroy(gameObject);
		if (particleHit != null) {
			UnityEngine.Transform gibsobj = (UnityEngine.Transform)UnityEngine.Object.Instantiate(particleHit, transform.position, transform.rotation);
			UnityEngine.Object.Destroy(gibsobj.gameObject, 3);
		}
		if (deadReplacement != null) {
			UnityEngine.Transform gibsComponent = (UnityEngine.Transform)UnityEngine.Object.Instantiate(deadReplacement, transform.position, transform.rotation);
			CopyTransformsRecurse(transform, gibsComponent);
			UnityEngine.Object.Destroy(gibsComponent.gameObject, 10);
		}
	}

	public virtual void CopyTransformsRecurse(Transform src, Transform dst)
	{
		// Walks the destination hierarchy and matches each child to a direct child of src with the
		// same name; unmatched children keep their prefab pose.
		dst.position = src.position;
		dst.rotation = src.rotation;
		dst.localScale = src.localScale;
		foreach (UnityEngine.Transform child in dst)
		{
			UnityEngine.Transform curSrc = src.Find(child.name);
			if (curSrc) {
				CopyTransformsRecurse(curSrc, child);
			}
		}
	}

	public virtual void PlayDieSoundRandom()
	{
		if (dieSound.Length > 0) {
			AudioSource.PlayClipAtPoint(dieSound[(UnityEngine.Random.Range(0, dieSound.Length))], transform.position);
		}
	}

	public virtual void Main()
	{
	}
}
