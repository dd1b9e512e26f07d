/*
 * Empty component: its constructor, Start, Update and Main do nothing.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class TellTarget : MonoBehaviour {

	public TellTarget() {
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
