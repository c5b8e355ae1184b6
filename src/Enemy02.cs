/*
 * Moves an enemy straight across the play area from the middle of one off-screen side to the
 * opposite side, turning it about z to face its travel direction. Instead of destroying itself at
 * once, every exit path sets the destroy flag, and the next Update clears Gameplay.enemy02Present,
 * spawns the explosion and removes the object. Trigger contact with the player or the game point
 * updates the shared Gameplay and PlayerScript flags before ending the enemy.
 */
using UnityEngine;

public class Enemy02 : MonoBehaviour {
	private GameObject enemy;
	/// <summary>
	/// Side code set by Start: 1 left, 2 right, 3 top, 4 bottom; Update sends the enemy to the
	/// opposite side.
	/// </summary>
	private int enemySpawn;
	private float enemySpeed = 1.25f;
	/// <summary>
	/// Set by arrival, game end or a trigger hit; acted on at the top of the next Update, so the
	/// object lives one more frame after it is set.
	/// </summary>
	private bool destroy = false;
	public GameObject enemyExplodeParticle;

	void Start () {
		enemy = this.gameObject;

		// Int overload: values 0 to 99, so the four bands are not exactly equal in size.
		float rndSpawn = Random.Range(0, 100);
		if (rndSpawn >= 0 && rndSpawn <= 25) {
			enemy.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(-0.2f, 0.5f, 35)); //Spawns at middle of the left side.
			enemy.transform.Rotate(0f, 0f, 0f);

			enemySpawn = 1;
		} else if (rndSpawn > 25 && rndSpawn <= 50) {
			enemy.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(1.2f, 0.5f, 35)); //Spawns at middle of the right side
			enemy.transform.Rotate(0f, 0f, 180f);

			enemySpawn = 2;
		} else if (rndSpawn > 50 && rndSpawn <= 75) {
			// Vertical spawns start further out (1.45 and -0.45) than the horizontal ones, but
			// their targets below sit at -0.15 and 1.15.
			enemy.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 1.45f, 35)); //Spawns at middle of the top side.
			enemy.transform.Rotate(0f, 0f, 270f);

			enemySpawn = 3;
		} else if (rndSpawn > 75 && rndSpawn <= 100) {
			enemy.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, -0.45f, 35)); //Spawns at middle of the bottom side.
			enemy.transform.Rotate(0f, 0f, 90f);

			enemySpawn = 4;
		}
	}

	// Update is called once per frame
	void Update () {
		if (Gameplay.gameOn == false) {
			destroy = true;
		}

		if (destroy == true) {
			Gameplay.enemy02Present = false; //Allow Enemy02's to spawn again.
			Instantiate(enemyExplodeParticle, this.gameObject.transform.position, Quaternion.identity);
			Destroy(this.gameObject);
		}

		if (enemySpawn == 1) {
			if (enemy.transform.position != Camera.main.ViewportToWorldPoint(new Vector3(1.15f, 0.5f, 35))) {
				enemy.transform.position = Vector3.MoveTowards(transform.position, Camera.main.ViewportToWorldPoint(new Vector3(1.15f, 0.5f, 35)), enemySpeed * Time.deltaTime);
			} else {
				destroy = true;
			}
		} else if (enemySpawn == 2) {
			if (enemy.transform.position != Camera.main.ViewportToWorldPoint(new Vector3(-0.15f, 0.5f, 35))) {
				enemy.transform.position = Vector3.MoveTowards(transform.position, Camera.main.ViewportToWorldPoint(new Vector3(-0.15f, 0.5f, 35)), enemySpeed * Time.deltaTime);
			} else {
				destroy = true;
			}
		} else if (enemySpawn == 3) {
			if (enemy.transform.position != Camera.main.ViewportToWorldPoint(new Vector3(0.5f, -0.15f, 35))) {
				enemy.transform.position = Vector3.MoveTowards(transform.position, Camera.main.ViewportToWorldPoint(new Vector3(0.5f, -0.15f, 35)), enemySpeed * Time.deltaTime);
			} else {
				destroy = true;
			}
		} else if (enemySpawn == 4) {
			if (enemy.transform.position != Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 1.15f, 35))) {
				enemy.transform.position = Vector3.MoveTowards(transform.position, Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 1.15f, 35)), enemySpeed * Time.deltaTime);
			} else {
				destroy = true;
			}
		}
	}

	private void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			AudioManager.Instance.PlayEnemyExplode();

			Gameplay.collided = true;
			PlayerScript.playerDeath = true;

			Gameplay.roundEnemiesDestroyed += 1;

			destroy = true;
		}

		if (other.gameObject.tag == "GamePoint") {
			AudioManager.Instance.PlayEnemyExplode();

			Gameplay.pointPresent = false;
			destroy = true;
		}
	}
}
