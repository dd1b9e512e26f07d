using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

/// <summary>
/// Keeps the kills and money of a game on "VarRoad", whose object lives on across scene loads.
/// </summary>
[System.Serializable]
public class VarPackage : MonoBehaviour {

	public int Kill;
	public int Money;

	public VarPackage() {
	}

	public virtual void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(gameObject);
	}

	public virtual void AddKill()
	{
		Kill++;
	}

	public virtual void Reset()
	{
		Kill = 0;
		Money = 0;
	}
}
