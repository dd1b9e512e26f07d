/*
 * Shows context prompts in the "popuptext" GUIText while a tagged collider stays in this trigger,
 * and clears the text when any collider leaves.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class popupcheck : MonoBehaviour {

	public popupcheck() {
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerStay(UnityEngine.Collider other)
	{
		if (other.tag == "blocker") {
			// A damaged blocker shows its repair percentage; a fully repaired one clears the
			// prompt.
			if (((blocker)other.GetComponent(typeof(blocker))).HP < ((blocker)other.GetComponent(typeof(blocker))).HPMax) {
				GameObject.Find("popuptext").guiText.text = "Hold E to repair \n" + ((blocker)other.GetComponent(typeof(blocker))).percen + "%";
			} else {
				GameObject.Find("popuptext").guiText.text = string.Empty;
			}
		}
		if (other.tag == "weapon") {
			// The pickup's GunIndex selects the gun in GunManager.TheGun, whose guncontrol
			// supplies both prices and whether it is already owned.
			int gi = ((pickupweapon)other.GetComponent(typeof(pickupweapon))).GunIndex;
			int priceBuy = ((guncontrol)((GunManager)GameObject.Find("GunManager").GetComponent(typeof(GunManager))).TheGun[gi].GetComponent(typeof(guncontrol))).PriceBuy;
			int priceAmmo = ((guncontrol)((GunManager)GameObject.Find("GunManager").GetComponent(typeof(GunManager))).TheGun[gi].GetComponent(typeof(guncontrol))).PriceAmmo;
			if (((guncontrol)((GunManager)GameObject.Find("GunManager").GetComponent(typeof(GunManager))).TheGun[gi].GetComponent(typeof(guncontrol))).Have) {
				// An owned gun offers ammo at PriceAmmo and a grab; otherwise only the purchase
				// shows, for example "Press G Buy $500" when PriceBuy is 500.
				GameObject.Find("popuptext").guiText.text = "Press G Buy Ammo $" + priceAmmo + "\n Press E grab";
			} else {
				GameObject.Find("popuptext").guiText.text = "Press G Buy $" + priceBuy;
			}
		}
	}

	public virtual void OnTriggerExit(UnityEngine.Collider collision)
	{
		GameObject.Find("popuptext").guiText.text = string.Empty;
	}

	public virtual void Main()
	{
	}
}
