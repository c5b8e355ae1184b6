/*
 * Spawns one prefab from enemy02 based on Gameplay.roundTime and removes itself: from 20 seconds
 * index 0, from 30 index 0 or 1, from 40 any entry. Before 20 seconds nothing spawns and this
 * object stays in the scene.
 */
using UnityEngine;

public class Enemy02Chooser : MonoBehaviour {
	public GameObject[] enemy02;

	void Start () {
		if (Gameplay.roundTime >= 20f && Gameplay.roundTime < 30f) {
			Instantiate(enemy02[0], new Vector3(10, 10, 10), Quaternion.identity); //Only Enemy02
			Destroy(this.gameObject);
		} else if (Gameplay.roundTime >= 30f && Gameplay.roundTime < 40f) {
			int chooseRandom = Random.Range (0, 2);
			Instantiate(enemy02[chooseRandom], new Vector3(10, 10, 10), Quaternion.identity); //Enemy02 and Enemy03
			Destroy(this.gameObject);
		} else if (Gameplay.roundTime >= 40f) {
			int chooseRandom = Random.Range (0, enemy02.Length);
			Instantiate(enemy02[chooseRandom], new Vector3(10, 10, 10), Quaternion.identity); //Enemy02 and Enemy03 and Enemy01
			Destroy(this.gameObject);
		}
	}

	void Update () {
	}
}
