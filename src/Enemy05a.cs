/*
 * Moves a spawned enemy part along its local x axis at 1.5 units per second. It removes the part
 * with an explosion effect when the game stops or when the part touches the player or the game
 * point.
 */
using UnityEngine;

public class Enemy05a : MonoBehaviour {
	public GameObject enemyExplodeParticle;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (Gameplay.gameOn == false) {
			Instantiate (enemyExplodeParticle, transform.position, Quaternion.identity);
			Destroy (gameObject);
		}
		transform.localPosition = new Vector3 (transform.localPosition.x + Time.deltaTime * 1.5f, transform.localPosition.y, transform.localPosition.z);
	}
		

	/// <summary>
	/// Unlike the larger enemies, this one destroys itself here at once instead of setting a flag,
	/// and it clears no presence flag.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			AudioManager.Instance.PlayEnemyExplode ();
			Gameplay.collided = true;
			PlayerScript.playerDeath = true;
			Gameplay.roundEnemiesDestroyed += 1;
			Instantiate(enemyExplodeParticle, transform.position, Quaternion.identity);
			Destroy(gameObject);
		}
		if (other.gameObject.tag == "GamePoint") {
			AudioManager.Instance.PlayEnemyExplode ();
			Gameplay.pointPresent = false;
			Instantiate(enemyExplodeParticle, transform.position, Quaternion.identity);
			Destroy(gameObject);
		}
	}
}
