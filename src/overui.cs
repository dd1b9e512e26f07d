/*
 * Game-over screen: frees the cursor, shows the kill count from "VarRoad" in the "score" text each
 * frame, and draws an Ok button that plays SoundBT and loads the "Mainmenu" scene.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class overui : MonoBehaviour {

	public GUIStyle customGuiStyle;
	public AudioClip SoundBT;

	public overui() {
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		UnityEngine.Screen.showCursor = true;
		UnityEngine.Screen.lockCursor = false;
		if (GameObject.Find("VarRoad")) {
			GameObject.Find("score").guiText.text = GameObject.Find("VarRoad").GetComponent<VarPackage>().Kill.ToString();
		}
	}

	public virtual void OnGUI()
	{
		// Button x uses integer half width, so on an 800-wide screen it starts at 380.
		if (GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 20, (UnityEngine.Screen.height / 2) + 150, 100, 50), "Ok", customGuiStyle)) {
			AudioSource.PlayClipAtPoint(SoundBT, transform.position);
			UnityEngine.Application.LoadLevel("Mainmenu");
		}
	}

	public virtual void Main()
	{
	}
}
