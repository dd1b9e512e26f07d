/*
 * Main menu: keeps the cursor visible and unlocked every frame and draws three buttons that each
 * play SoundBT; one loads scene index 2 and two open external pages.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class UImenu : MonoBehaviour {

	public GUIStyle customGuiStyle;
	public AudioClip SoundBT;

	public UImenu() {
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		UnityEngine.Screen.showCursor = true;
		UnityEngine.Screen.lockCursor = false;
	}

	public virtual void OnGUI()
	{
		// Positions use integer halves of the screen size; on an 800 by 600 screen this button
		// sits at x 340, y 330.
		if (GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 60, (UnityEngine.Screen.height / 2) + 30, 100, 50), "Start", customGuiStyle)) {
			AudioSource.PlayClipAtPoint(SoundBT, transform.position);
			UnityEngine.Application.LoadLevel(2);
		}
		if (GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 60, (UnityEngine.Screen.height / 2) + 70, 200, 50), "Visit Website", customGuiStyle)) {
			AudioSource.PlayClipAtPoint(SoundBT, transform.position);
			// ExternalEval runs script in the hosting web page, so this only opens a window when
			// the game runs inside a browser.
			UnityEngine.Application.ExternalEval("window.open('http://www.developer.example','_blank')");
		}
		if (GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width / 2) - 60, (UnityEngine.Screen.height / 2) + 110, 200, 50), "Fanpage", customGuiStyle)) {
			AudioSource.PlayClipAtPoint(SoundBT, transform.position);
			UnityEngine.Application.ExternalEval("window.open('https://www.facebook.com/pages/Example-Page/000000000000000','_blank')");
		}
	}

	public virtual void Main()
	{
	}
}
