/*
 * Spawns one enemy prefab chosen by Gameplay.roundTime and then removes itself: under 6 seconds
 * index 0, up to 15 index 0 or 1 (the int upper bound is exclusive), later any entry. The fixed
 * spawn point is replaced by the enemy's own Start.
 */
using UnityEngine;

public class Enemy01Chooser : MonoBehaviour {
	public GameObject[] enemy01;

	void Start () {
		if (Gameplay.roundTime >= 0f && Gameplay.roundTime < 6f) {
			Instantiate(enemy01[0], new Vector3(10, 10, 10), Quaternion.identity); //Only Enemy01
			Destroy(this.gameObject);
		} else if (Gameplay.roundTime >= 6f && Gameplay.roundTime < 15f) {
			int chooseRandom = Random.Range (0, 2);
			Instantiate(enemy01[chooseRandom], new Vector3(10, 10, 10), Quaternion.identity); //Enemy01 and Enemy02
			Destroy(this.gameObject);
		} else if (Gameplay.roundTime >= 15f) {
			int chooseRandom = Random.Range (0, enemy01.Length);
			Instantiate(enemy01[chooseRandom], new Vector3(10, 10, 10), Quaternion.identity); //Enemy01 and Enemy02 and Enemy03
			Destroy(this.gameObject);
		}
	}

	void Update () {
	}
}
