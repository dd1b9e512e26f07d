/*
 * Data only: a gun's buy price, ammo price and Have flag.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class guncontrol : MonoBehaviour {

	public int PriceBuy;
	public int PriceAmmo;
	public bool Have;

	public guncontrol() {
	}
}
