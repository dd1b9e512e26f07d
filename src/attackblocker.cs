/*
 * While a collider stays in this trigger, one shared countdown gates attacks: at zero it deals 30
 * damage to a "blocker" or, for the "Player", triggers the death screen and turns the main camera
 * toward this object, then waits 50 callbacks.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class attackblocker : MonoBehaviour {

	public int cooldown;

	public attackblocker() {
	}

	public virtual void OnTriggerStay(UnityEngine.Collider other)
	{
		if (other.tag == "blocker") {
			if (cooldown <= 0) {
				((blocker)other.GetComponent(typeof(blocker))).Damage(30);
				cooldown = 50;
			} else {
				cooldown--;
			}
		}
		if (other.tag == "Player") {
			if (cooldown <= 0) {
				((hittodead)GameObject.Find("dead").GetComponent(typeof(hittodead))).Hit();
				GameObject.Find("Main Camera").transform.LookAt(transform.position + new UnityEngine.Vector3(0, 3, 0));
				cooldown = 50;
			} else {
				cooldown--;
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
