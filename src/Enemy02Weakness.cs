/*
 * Handles the player touching an enemy's weak spot: it disables that enemy's sphere collider,
 * plays sounds, awards points, raises shared flags in Gameplay and the camera shake, spawns the
 * effects and a floating points label, then destroys the enemy object.
 */
using UnityEngine;

public class Enemy02Weakness : MonoBehaviour {
	public GameObject enemyExplodeParticle;
	public GameObject pointExplodeParticle;
	public GameObject pointGrabExplodeParticle;
	public GameObject enemy02;
	public GameObject pointsText;

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			enemy02.GetComponent<SphereCollider>().enabled = false;
			AudioManager.Instance.PlayEnemyExplode ();
			AudioManager.Instance.Point ();
			// The award is twice the multiplier, so a multiplier of 3 adds 6, and the points label
			// below shows the same figure.
			Gameplay.playerScore += (2 * Gameplay.multiplierNumber);
			Gameplay.achievementCheck = true;
			Gameplay.roundEnemiesDestroyed += 1;
			CameraShakeNew.shakeSmall = true;
			Instantiate(pointExplodeParticle, transform.position, Quaternion.identity);
			Instantiate(pointGrabExplodeParticle, transform.position, Quaternion.identity);
			Instantiate(enemyExplodeParticle, transform.position, Quaternion.identity);
			Instantiate(pointsText, transform.position, Quaternion.identity).GetComponent<PointsText>().pointsValue = 2 * Gameplay.multiplierNumber;
			Gameplay.enemy02Present = false;
			Destroy(enemy02);
		}
	}
}
