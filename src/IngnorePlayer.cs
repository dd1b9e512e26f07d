/*
 * At start, turns off collisions between this object's collider and the collider of the object
 * named "Player".
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class IngnorePlayer : MonoBehaviour {

	public IngnorePlayer() {
	}

	public virtual void Start()
	{
		UnityEngine.Physics.IgnoreCollision(GameObject.Find("Player").collider, collider);
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
