/*
 * Data only: two ammo counts and the gun objects, no behaviour.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class GunManager : MonoBehaviour {

	public int Ammo;
	public int AmmoPack;
	public GameObject[] TheGun;

	public GunManager() {
	}
}
