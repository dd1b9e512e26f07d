/*
 * Drives a chasing enemy: each frame it turns toward the object named "Player" on the horizontal
 * plane, moves at Speed units per second and plays idle clips on a random timer. Touching the
 * Player while in state 0 switches to state 1, which plays one hit clip and then waits until
 * cooldownHit reaches cooldownHitMax before returning to state 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class Enemy : MonoBehaviour {

	public int Damage;
	public UnityEngine.Transform Myself;
	public int Speed;
	public bool Alive;
	public AudioClip[] sounds;
	public AudioClip[] soundsHit;
	public AudioClip[] footstepSound;
	public int soundcooldown;
	public int state;
	public int cooldownHit;
	public int cooldownHitMax;
	public int soundWalkstepCooldown;

	public Enemy() {
		Speed = 3;
		Alive = true;
		cooldownHitMax = 50;
	}

	public IEnumerator Start()
	{
		yield return new WaitForSeconds((UnityEngine.Random.Range(0, 3.0f)));
		Myself.animation.CrossFade("Run", 0.3f);
	}

	public virtual void Damaging()
	{
		if (soundsHit != null && soundsHit.Length > 0) {
			AudioSource.PlayClipAtPoint(soundsHit[(UnityEngine.Random.Range(0, soundsHit.Length))], transform.position);
		}
	}

	public virtual void Walker()
	{
		if (soundWalkstepCooldown <= 0) {
			if (footstepSound != null && footstepSound.Length > 0) {
				AudioSource.PlayClipAtPoint(footstepSound[(UnityEngine.Random.Range(0, footstepSound.Length))], transform.position);
			}
			soundWalkstepCooldown = 25;
		} else {
			soundWalkstepCooldown--;
		}
	}

	public virtual void Update()
	{
		if (state == 0) {
			Myself.animation.CrossFade("Run", 0.3f);
		} else if (state == 1) {
			if (cooldownHit <= 0) {
				Myself.animation.CrossFade("Run", 0.3f);
				Damaging();
				cooldownHit++;
			}
			if (cooldownHit >= cooldownHitMax) {
				Myself.animation.CrossFade("Run", 0.3f);
				state = 0;
				cooldownHit = 0;
			}
		}
		// This shared increment also runs in state 1, so with cooldownHitMax 50 the hit state ends
		// about 49 frames after it starts.
		if (cooldownHit < cooldownHitMax) {
			cooldownHit++;
		}
		if (soundcooldown <= 0) {
			PlayRandom();
			// Int Range excludes the maximum, so the next idle clip waits 200 to 499 frames.
			soundcooldown = UnityEngine.Random.Range(200, 500);
		} else {
			soundcooldown--;
		}
		UnityEngine.Transform player = GameObject.Find("Player").transform;
		UnityEngine.Vector3 targetPos = player.position;
		// Flattening the target height keeps LookAt from tilting the enemy, and MoveTowards stops
		// at the target instead of overshooting.
		targetPos.y = transform.position.y;
		transform.LookAt(targetPos);
		transform.position = UnityEngine.Vector3.MoveTowards(transform.position, targetPos, UnityEngine.Time.deltaTime * Speed);
	}

	public virtual void PlayRandom()
	{
		if (sounds.Length > 0) {
			AudioSource.PlayClipAtPoint(sounds[(UnityEngine.Random.Range(0, sounds.Length))], transform.position);
		}
	}

	public virtual void OnCollisionEnter(UnityEngine.Collision theCollision)
	{
		if (theCollision.gameObject.tag == "Player" && state == 0) {
			state = 1;
			cooldownHit = 0;
		}
	}

	public virtual void Main()
	{
	}
}
