/*
 * At start, if this object has a rigidbody and an "enemy"-tagged object exists, disables
 * collisions with that one found enemy and with the object named "Player".
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class ignoreCollision : MonoBehaviour {

	public ignoreCollision() {
	}

	public virtual void Start()
	{
		if (rigidbody && GameObject.FindGameObjectWithTag("enemy")) {
			UnityEngine.Physics.IgnoreCollision(rigidbody.collider, GameObject.FindGameObjectWithTag("enemy").collider);
			UnityEngine.Physics.IgnoreCollision(rigidbody.collider, GameObject.Find("Player").collider);
		}
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
