/*
 * Moves an enemy diagonally across the play area. Start picks one of four off-screen viewport
 * corners at depth 35 and records it in enemySpawn, and each Update steps the enemy toward the
 * opposite corner, destroying it on arrival. Corner points are recomputed from Camera.main every
 * frame, so they follow the camera. Ending the game, or a trigger hit on the player or the game
 * point, updates the shared Gameplay and PlayerScript flags and explodes the enemy.
 */
using UnityEngine;

public class Enemy01 : MonoBehaviour {
	//Enemy01 simply moves in a straight line from the corner it spawned in, to the opposite corner.
	private GameObject enemy;
	/// <summary>
	/// Corner code set by Start: 1 top left, 2 bottom left, 3 top right, 4 bottom right; Update
	/// uses it to pick the opposite corner as the target.
	/// </summary>
	private int enemySpawn;
	public float enemySpeed = 1.5f;
	public GameObject enemyExplodeParticle;

	// Use this for initialization
	void Start () {
		enemy = this.gameObject;
		
		// Both arguments are ints, so this yields a whole number from 0 to 99; the first band
		// takes 0 to 25 (26 values) and the last 76 to 99 (24 values).
		float rndSpawn = Random.Range (0, 100);
		if (rndSpawn >= 0f && rndSpawn <= 25f) {
			enemy.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(-0.15f, 1.15f, 35)); //Spawns in top left corner.
			enemySpawn = 1;
		} else if (rndSpawn > 25f && rndSpawn <= 50f) {
				enemy.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(-0.15f, -0.15f, 35)); //Spawns in bottom left corner.
			enemySpawn = 2;
		} else if (rndSpawn > 50f && rndSpawn <= 75f) {
			enemy.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(1.15f, 1.15f, 35)); //Spawns in top right corner.
			enemySpawn = 3;
		} else if (rndSpawn > 75f && rndSpawn <= 100f) {
			enemy.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(1.15f, -0.15f, 35)); //Spawns in bottom right corner.
			enemySpawn = 4;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Gameplay.gameOn == false) {
			Instantiate(enemyExplodeParticle, this.gameObject.transform.position, Quaternion.identity);
			Destroy(this.gameObject);
		}

		if (enemySpawn == 1) {
			// MoveTowards lands exactly on the target once the remaining distance is no more than
			// one step, so this equality test does end the trip.
			if (enemy.transform.position != Camera.main.ViewportToWorldPoint(new Vector3(1.15f, -0.15f, 35))) {
				enemy.transform.position = Vector3.MoveTowards(transform.position, Camera.main.ViewportToWorldPoint(new Vector3(1.15f, -0.15f, 35)), enemySpeed * Time.deltaTime);
			} else {
				Destroy(this.gameObject);
			}
		} else if (enemySpawn == 2) {
			if (enemy.transform.position != Camera.main.ViewportToWorldPoint(new Vector3(1.15f, 1.15f, 35))) {
				enemy.transform.position = Vector3.MoveTowards(transform.position, Camera.main.ViewportToWorldPoint(new Vector3(1.15f, 1.15f, 35)), enemySpeed * Time.deltaTime);
			} else {
				Destroy(this.gameObject);
			}
		} else if (enemySpawn == 3) {
			if (enemy.transform.position != Camera.main.ViewportToWorldPoint(new Vector3(-0.15f, -0.15f, 35))) {
				enemy.transform.position = Vector3.MoveTowards(transform.position, Camera.main.ViewportToWorldPoint(new Vector3(-0.15f, -0.15f, 35)), enemySpeed * Time.deltaTime);
			} else {
				Destroy(this.gameObject);
			}
		} else if (enemySpawn == 4) {
			if (enemy.transform.position != Camera.main.ViewportToWorldPoint(new Vector3(-0.15f, 1.15f, 35))) {
				enemy.transform.position = Vector3.MoveTowards(transform.position, Camera.main.ViewportToWorldPoint(new Vector3(-0.15f, 1.15f, 35)), enemySpeed * Time.deltaTime);
			} else {
				Destroy(this.gameObject);
			}
		}
	}

	/// <summary>
	/// Both tag checks run independently; only a player hit counts toward roundEnemiesDestroyed and
	/// raises the death flags.
	/// </summary>
	private void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			AudioManager.Instance.PlayEnemyExplode();

			Gameplay.collided = true;
			PlayerScript.playerDeath = true;

			Gameplay.roundEnemiesDestroyed += 1;
			Instantiate(enemyExplodeParticle, this.gameObject.transform.position, Quaternion.identity);
			Destroy(this.gameObject);
		}

		if (other.gameObject.tag == "GamePoint") {
			AudioManager.Instance.PlayEnemyExplode();

			Gameplay.pointPresent = false;
			Instantiate (enemyExplodeParticle, this.gameObject.transform.position, Quaternion.identity);
			Destroy(this.gameObject);
		}
	}
}
