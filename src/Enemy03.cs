/*
 * Drives an enemy that appears just off one screen corner, flies to a randomly chosen zone object,
 * then swells until it bursts. Start fixes the corner and the zone and aims the indicator once.
 * Update moves the enemy, grows it and finally destroys it through the destroy flag.
 * OnTriggerEnter also sets that flag when the player or the game point touches the enemy, and
 * every removal path instantiates the explosion effect.
 */
using UnityEngine;

public class Enemy03 : MonoBehaviour {
	public GameObject enemyExplodeParticle;

	private GameObject enemy;
	private float enemySpeed = 1.25f;
	private bool moveToZone = true;
	private GameObject zone;
	private int zoneChoice;
	public GameObject indicator;
	private bool destroy;
	private bool soundActive;

	// Use this for initialization
	void Start () {
		enemy = gameObject;
		// Integer Random.Range yields 0 to 99, so 25 chooses the top-left corner and 26 the
		// bottom-left. Viewport coordinates of -0.15 and 1.15 lie just outside the visible 0 to 1
		// range, so the enemy starts off screen.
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
		zoneChoice = Random.Range (0, 4);
		if (zoneChoice == 0) {
			zone = GameObject.FindGameObjectWithTag ("Zone01");
		}
		if (zoneChoice == 1) {
			zone = GameObject.FindGameObjectWithTag ("Zone02");
		}
		if (zoneChoice == 2) {
			zone = GameObject.FindGameObjectWithTag ("Zone03");
		}
		if (zoneChoice == 3) {
			zone = GameObject.FindGameObjectWithTag ("Zone04");
		}
		if (zoneChoice == 4) {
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
			Gameplay.enemy03Present = false;
			Instantiate(enemyExplodeParticle, transform.position, Quaternion.identity);
			Destroy (gameObject);
		}
		if (moveToZone == true) {
			// MoveTowards never overshoots, so the exact equality eventually holds and the enemy
			// switches to growing.
			if (enemy.transform.position != zone.transform.position) {
				enemy.transform.position = Vector3.MoveTowards (transform.position, zone.transform.position, enemySpeed * Time.deltaTime);
			}
			else {
				moveToZone = false;
			}
		}
		else {
			// Each axis grows by 0.5 per second, so a scale that starts at 1 reaches 2 after about
			// two seconds. soundActive keeps the expansion sound to the first growing frame only.
			if (enemy.transform.localScale.x < 2f) {
				enemy.transform.localScale = new Vector3 (enemy.transform.localScale.x + Time.deltaTime / 2, enemy.transform.localScale.y + Time.deltaTime / 2, enemy.transform.localScale.z + Time.deltaTime / 2);
				if (soundActive == false) {
					AudioManager.Instance.Enemy03Expand();
					soundActive = true;
				}

			}
			else if (destroy == false) {
				AudioManager.Instance.PlayEnemyExplode ();
				AudioManager.Instance.BuyYes ();
				Instantiate (enemyExplodeParticle, transform.position, Quaternion.identity);
				destroy = true;
			}
		}
	}


	void OnTriggerEnter(Collider other) {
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
