/*
 * Drives an enemy that flies from an off-screen corner to a random zone, then squeezes two child
 * parts together and bursts, leaving behind a new enemy object chosen by the zone. Update runs a
 * staged sequence controlled by moveToZone, burst, burstComplete and destroy: travel, closing in,
 * burst, and then removal on the following frame. OnTriggerEnter cuts the sequence short through
 * the same destroy flag when the player or the game point is touched.
 */
using UnityEngine;

public class Enemy05 : MonoBehaviour {
	public GameObject enemyExplodeParticle;

	private GameObject enemy;
	public GameObject enemy05a;
	public GameObject enemy05b;
	public GameObject writhingParticle;
	public GameObject spinner;
	public GameObject enemy05aObject;
	public GameObject enemy05bObject;
	public GameObject enemy05cObject;
	public GameObject enemy05dObject;
	public float enemySpeed = 1.5f;
	private bool moveToZone = true;
	private GameObject zone;
	private int zoneChoice;
	private bool burst;
	private bool burstComplete;
	public GameObject indicator;
	private bool destroy;

	// Use this for initialization
	void Start () {
		burst = false;
		enemy = gameObject;
		float enemySpawnLocation = Random.Range (0, 100);
		if (enemySpawnLocation >= 0 && enemySpawnLocation <= 25) {
			enemy.transform.position = Camera.main.ViewportToWorldPoint (new Vector3 (-0.15f, 1.15f, 35f));
		}
		if (enemySpawnLocation > 25 && enemySpawnLocation <= 50) {
			enemy.transform.position = Camera.main.ViewportToWorldPoint (new Vector3 (-0.15f, -0.15f, 35f));
		}
		if (enemySpawnLocation > 50 && enemySpawnLocation <= 75) {
			enemy.transform.position = Camera.main.ViewportToWorldPoint (new Vector3 (1.15f, 1.15f, 35f));
		}
		if (enemySpawnLocation > 75 && enemySpawnLocation <= 100) {
			enemy.transform.position = Camera.main.ViewportToWorldPoint (new Vector3 (1.15f, -0.15f, 35f));
		}
		zoneChoice = Random.Range (2, 5);
		if (zoneChoice == 2) {
			zone = GameObject.FindGameObjectWithTag ("Zone02");
		}
		if (zoneChoice == 3) {
			zone = GameObject.FindGameObjectWithTag ("Zone03");
		}
		if (zoneChoice == 4) {
			zone = GameObject.FindGameObjectWithTag ("Zone04");
		}
		if (zoneChoice == 5) {
			zone = GameObject.FindGameObjectWithTag ("Zone05");
		}
		indicator.transform.LookAt (zone.transform);
	}
	
	// Update is called once per frame
	void Update () {
		if (Gameplay.gameOn == false) {
			Instantiate (enemyExplodeParticle, transform.position, Quaternion.identity);
			Destroy (gameObject);
		}
		if (destroy == true) {
			Instantiate(enemyExplodeParticle, transform.position, Quaternion.identity);
			Gameplay.enemy05Present = false;
			Destroy (gameObject);
		}
		// Once set, burstComplete stops the following frame, which only runs the destroy branch,
		// from spawning a second child object.
		if (burstComplete == false) {
			if (moveToZone == true) {
				if (enemy.transform.position != zone.transform.position) {
					enemy.transform.position = Vector3.MoveTowards (transform.position, zone.transform.position, enemySpeed * Time.deltaTime);
				}
				else {
					moveToZone = false;
				}
			}
			else {
				if (burst == false) {
					// The two parts close by 0.1 per second each, with a moving down and b moving
					// up along local x. If a starts at 0.5, for example, the burst comes after
					// about five seconds.
					if (enemy05a.transform.localPosition.x > 0) {
						enemy05a.transform.localPosition = new Vector3 (enemy05a.transform.localPosition.x - (Time.deltaTime / 10f), enemy05a.transform.localPosition.y, enemy05a.transform.localPosition.z);
						enemy05b.transform.localPosition = new Vector3 (enemy05b.transform.localPosition.x + (Time.deltaTime / 10f), enemy05b.transform.localPosition.y, enemy05b.transform.localPosition.z);
					}
					else {
						// This branch runs once a's local x is no longer positive. The writhing
						// effect and the spinner rotation stop, and burst is set, which the block
						// below handles in this same frame.
						writhingParticle.SetActive (false);
						spinner.GetComponent<RotateXYZ> ().enabled = false;
						AudioManager.Instance.PlayEnemyExplode ();
						Instantiate (enemyExplodeParticle, transform.position, Quaternion.identity);
						burst = true;
					}
				}

			}
			// Spawns the replacement object that matches the zone (zone 3 gives enemy05bObject,
			// for example) and sets destroy, so the next Update removes this enemy and clears
			// enemy05Present.
			if (burst == true) {
				Instantiate(enemyExplodeParticle, transform.position, Quaternion.identity);
				AudioManager.Instance.BuyYes ();
				if (zoneChoice == 2) {
					Instantiate (enemy05aObject, transform.position, Quaternion.identity);
				}
				if (zoneChoice == 3) {
					Instantiate (enemy05bObject, transform.position, Quaternion.identity);
				}
				if (zoneChoice == 4) {
					Instantiate (enemy05cObject, transform.position, Quaternion.identity);
				}
				if (zoneChoice == 5) {
					Instantiate (enemy05dObject, transform.position, Quaternion.identity);
				}
				AudioManager.Instance.PlayEnemyExplode ();
				destroy = true;
				burstComplete = true;
			}
		}
	}
		

	void OnTriggerEnter(Collider other) {
		// Player contact sets the shared collision and player-death flags and counts one destroyed
		// enemy; removal waits for the destroy branch in Update.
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
	}
}
