/*
 * Drives an enemy that enters just off one screen corner and flies in a straight line to the
 * opposite corner, where it removes itself. Start records the spawn corner as a code from 1 to 4,
 * and Update uses that code to pick the target each frame. The destroy flag is set on arrival or
 * when the enemy touches the player or the game point; the next Update then clears
 * Gameplay.enemy04Present and destroys the enemy. Touching one of four track objects instead
 * removes it at once and sets that track's flags in Gameplay and Triangles.
 */
using UnityEngine;

public class Enemy04 : MonoBehaviour {
	public GameObject enemyExplodeParticle;

	private GameObject enemy;
	private float enemySpeed = 1.5f;
	private int enemySpawn;
	private bool destroy;

	// Use this for initialization
	void Start () {
		enemy = gameObject;
		// Integer Random.Range gives 0 to 99, and that value maps to the four corners: 60, for
		// example, places the enemy at the top-right viewport point and sets enemySpawn to 3.
		float enemySpawnLocation = Random.Range (0, 100);
		if (enemySpawnLocation >= 0 && enemySpawnLocation <= 25) {
			enemy.transform.position = Camera.main.ViewportToWorldPoint (new Vector3 (-0.15f, 1.15f, 35f));
			enemySpawn = 1;
		}
		if (enemySpawnLocation > 25 && enemySpawnLocation <= 50) {
			enemy.transform.position = Camera.main.ViewportToWorldPoint (new Vector3 (-0.15f, -0.15f, 35f));
			enemySpawn = 2;
		}
		if (enemySpawnLocation > 50 && enemySpawnLocation <= 75) {
			enemy.transform.position = Camera.main.ViewportToWorldPoint (new Vector3 (1.15f, 1.15f, 35f));
			enemySpawn = 3;
		}
		if (enemySpawnLocation > 75 && enemySpawnLocation <= 100) {
			enemy.transform.position = Camera.main.ViewportToWorldPoint (new Vector3 (1.15f, -0.15f, 35f));
			enemySpawn = 4;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Gameplay.gameOn == false) {
			Instantiate (enemyExplodeParticle, transform.position, Quaternion.identity);
			Destroy (gameObject);
		}
		if (destroy == true) {
			Gameplay.enemy04Present = false;
			Instantiate(enemyExplodeParticle, transform.position, Quaternion.identity);
			Destroy (gameObject);
		}
		// Each target is the diagonally opposite corner, recomputed from the camera every frame:
		// corner 1 at the top-left travels to the bottom-right, corner 2 at the bottom-left to the
		// top-right, and so on.
		if (enemySpawn == 1) {
			// MoveTowards stops exactly on the target, so this test eventually fails and the
			// arrival branch sets destroy. The enemy then leaves without any score change.
			if (enemy.transform.position != Camera.main.ViewportToWorldPoint (new Vector3 (1.15f, -0.15f, 35f))) {
				enemy.transform.position = Vector3.MoveTowards (transform.position, Camera.main.ViewportToWorldPoint (new Vector3 (1.15f, -0.15f, 35f)), enemySpeed * Time.deltaTime);
			}
			else {
				destroy = true;
			}
		}
		if (enemySpawn == 2) {
			if (enemy.transform.position != Camera.main.ViewportToWorldPoint (new Vector3 (1.15f, 1.15f, 35f))) {
				enemy.transform.position = Vector3.MoveTowards (transform.position, Camera.main.ViewportToWorldPoint (new Vector3 (1.15f, 1.15f, 35f)), enemySpeed * Time.deltaTime);
			}
			else {
				destroy = true;
			}
		}
		if (enemySpawn == 3) {
			if (enemy.transform.position != Camera.main.ViewportToWorldPoint (new Vector3 (-0.15f, -0.15f, 35f))) {
				enemy.transform.position = Vector3.MoveTowards (transform.position, Camera.main.ViewportToWorldPoint (new Vector3 (-0.15f, -0.15f, 35f)), enemySpeed * Time.deltaTime);
			}
			else {
				destroy = true;
			}
		}
		if (enemySpawn == 4) {
			if (enemy.transform.position != Camera.main.ViewportToWorldPoint (new Vector3 (-0.15f, 1.15f, 35f))) {
				enemy.transform.position = Vector3.MoveTowards (transform.position, Camera.main.ViewportToWorldPoint (new Vector3 (-0.15f, 1.15f, 35f)), enemySpeed * Time.deltaTime);
			}
			else {
				destroy = true;
			}
		}
	}


	void OnTriggerEnter(Collider other) {
		// A player hit sets the shared collision and player-death flags and counts one destroyed
		// enemy for the round; removal then waits for the destroy branch in Update.
		if (other.gameObject.tag == "Player") {
			AudioManager.Instance.PlayEnemyExplode ();
			Gameplay.collided = true;
			PlayerScript.playerDeath = true;
			Gameplay.roundEnemiesDestroyed += 1;
			destroy = true;
		}
		if (other.gameObject.tag == "GamePoint") {
			AudioManager.Instance.PlayEnemyExplode ();
			Gameplay.pointPresent = false;
			destroy = true;
		}
		// Track hits do not use the destroy flag and remove the enemy in this call, so
		// enemy04Present is cleared here directly.
		if (other.gameObject.tag == "Track05") {
			AudioManager.Instance.BuyYes ();
			Instantiate (enemyExplodeParticle, transform.position, Quaternion.identity);
			Gameplay.Track05Destroy = true;
			Triangles.track05Gone = true;
			Gameplay.enemy04Present = false;
			Destroy (gameObject);
		}
		if (other.gameObject.tag == "Track06") {
			AudioManager.Instance.BuyYes ();
			Instantiate (enemyExplodeParticle, transform.position, Quaternion.identity);
			Gameplay.Track06Destroy = true;
			Triangles.track06Gone = true;
			Gameplay.enemy04Present = false;
			Destroy (gameObject);
		}
		if (other.gameObject.tag == "Track07") {
			AudioManager.Instance.BuyYes ();
			Instantiate (enemyExplodeParticle, transform.position, Quaternion.identity);
			Gameplay.Track07Destroy = true;
			Triangles.track07Gone = true;
			Gameplay.enemy04Present = false;
			Destroy (gameObject);
		}
		if (other.gameObject.tag == "Track08") {
			AudioManager.Instance.BuyYes ();
			Instantiate (enemyExplodeParticle, transform.position, Quaternion.identity);
			Gameplay.Track08Destroy = true;
			Triangles.track08Gone = true;
			Gameplay.enemy04Present = false;
			Destroy (gameObject);
		}
	}
}
