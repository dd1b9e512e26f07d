using UnityEngine;
using Boo.Lang;

/// <summary>
/// A barricade that enemies attack; percen is HP as a whole percent of HPMax.
/// </summary>
[System.Serializable]
public class blocker : MonoBehaviour {

	public int HP;
	public int HPMax;
	public int percen;

	public blocker() {
		HP = 100;
		HPMax = 100;
		percen = 100;
	}

	public virtual void Damage(int damage)
	{
		HP -= damage;
		if (HP < 0) {
			HP = 0;
		}
		percen = (HP * 100) / HPMax;
	}
}
