/*
 * Keeps the in-game HUD current: on load it resets the VarPackage counters on "VarRoad", then each
 * frame copies ammo from the Player's GunManager, and the kill and money counts, into the named
 * GUIText objects.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class UImanager : MonoBehaviour {

	public UImanager() {
	}

	public virtual void Start()
	{
		UnityEngine.AudioListener.volume = 0.5f;
	}

	/// <summary>
	/// Awake runs before any Start in the scene, so the counters are reset as the scene loads.
	/// </summary>
	public virtual void Awake()
	{
		if (GameObject.Find("VarRoad")) {
			((VarPackage)GameObject.Find("VarRoad").GetComponent(typeof(VarPackage))).Reset();
		}
	}

	public virtual void Update()
	{
		GunManager gunManager = (GunManager)GameObject.Find("Player").GetComponentInChildren(typeof(GunManager));
		GameObject.Find("ammotext").guiText.text = gunManager.Ammo.ToString();
		GameObject.Find("ammotextpack").guiText.text = gunManager.AmmoPack.ToString();
		if (GameObject.Find("VarRoad")) {
			GameObject.Find("scoretext").guiText.text = ((VarPackage)GameObject.Find("VarRoad").GetComponent(typeof(VarPackage))).Kill.ToString();
			GameObject.Find("moneytext").guiText.text = "$" + ((VarPackage)GameObject.Find("VarRoad").GetComponent(typeof(VarPackage))).Money.ToString();
		}
	}

	public virtual void Main()
	{
	}
}
