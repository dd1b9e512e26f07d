/*
 * Once headlose is set to 1 from elsewhere, shrinks this object to a hundredth of unit scale every
 * frame; Start resets it to 0.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class headcut : MonoBehaviour {

	public int headlose;

	public headcut() {
	}

	public virtual void Start()
	{
		headlose = 0;
	}

	public virtual void Update()
	{
		if (headlose == 1) {
			transform.localScale = new UnityEngine.Vector3(0.01f, 0.01f, 0.01f);
		}
	}

	public virtual void Main()
	{
	}
}
