/*
 * Counts frames and loads the scene named levelnext once timenext reaches timemax, so the delay
 * depends on frame rate.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class titlenextscene : MonoBehaviour {

	public int timenext;
	public int timemax;
	public string levelnext;

	public titlenextscene() {
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		timenext++;
		if (timenext >= timemax) {
			UnityEngine.Application.LoadLevel(levelnext);
		}
	}

	public virtual void Main()
	{
	}
}
