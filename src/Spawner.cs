using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
public class Spawner : MonoBehaviour {

	public UnityEngine.Transform Objectman;
	public int timeSpawn;
	public int timeSpawnMax;
	public int enemyCount;
	public int radiun;

	public Spawner() {
	}

	public virtual void Start()
	{
		renderer.enabled = false;
	}

	/// <summary>
	/// Spawns while fewer than 20 objects are tagged "enemy"; the interval in frames shrinks by one
	/// per kill, down to 10.
	/// </summary>
	public virtual void Update()
	{
		GameObject[] enemys = GameObject.FindGameObjectsWithTag("enemy");
		timeSpawn++;
		if (enemys.Length < 20) {
			int timeShould = (timeSpawnMax - ((VarPackage)GameObject.Find("VarRoad").GetComponent(typeof(VarPackage))).Kill);
			// The interval never drops below 10 frames.
			if (timeShould < 10) {
				timeShould = 10;
			}
			if (timeSpawn >= timeShould) {
				// The integer Range overload excludes its max, so offsets run from -radiun to
				// radiun-1.
				UnityEngine.Object.Instantiate(Objectman, transform.position + new UnityEngine.Vector3(UnityEngine.Random.Range(-radiun, radiun), 0, UnityEngine.Random.Range(-radiun, radiun)), UnityEngine.Quaternion.identity);
				timeSpawn = 0;
			}
		}
	}

	public virtual void Main()
	{
	}
}
