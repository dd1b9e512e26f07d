/*
 * Data only: which gun, by index, this pickup stands for.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class pickupweapon : MonoBehaviour {

	public int GunIndex;

	public pickupweapon() {
	}
}
