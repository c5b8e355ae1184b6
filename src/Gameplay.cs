using UnityEngine;

/// <summary>
/// Runs a round: setting gameOn (the Go button) starts one, and a hit (collided) ends it. While a
/// round is on it keeps a point on the board, sends in enemies every enemySpawnTime seconds and
/// takes away the extra tracks that enemies destroy. Other scripts talk to it through the static
/// fields.
/// </summary>
public class Gameplay : MonoBehaviour {
	public static bool gameOn;
	/// <summary>
	/// Set by whatever kills the player; ends the round on the next Update here.
	/// </summary>
	public static bool collided;
	public static bool pointPresent;
	/// <summary>
	/// Raised whenever the score grows, for the platform's achievement service; nothing here reads it.
	/// </summary>
	public static bool achievementCheck;
	public static int playerScore;
	public static int multiplierNumber = 1;
	public static float roundTime;
	public static float timeSittingStill;

	public static int roundEnemiesDestroyed;
	public static int roundDiamondsFilled;
	public static int roundNearMisses;
	public static int roundPointsGrabbed;
	public static int roundTracksCrossed;
	public static int roundTrianglesFilled;

	public static bool enemy02Present;
	public static bool enemy03Present;
	public static bool enemy04Present;
	public static bool enemy05Present;

	/// <summary>
	/// The extra tracks 5 to 8 can be walked only while enabled. Setting a Destroy flag disables
	/// and hides that track on the next Update.
	/// </summary>
	public static bool Track05Enabled = true;
	public static bool Track06Enabled = true;
	public static bool Track07Enabled = true;
	public static bool Track08Enabled = true;
	public static bool Track05Destroy;
	public static bool Track06Destroy;
	public static bool Track07Destroy;
	public static bool Track08Destroy;

	public GameObject player;
	public GameObject point;
	public GameObject enemy01Chooser;
	public GameObject enemy02Chooser;
	public GameObject track05;
	public GameObject track06;
	public GameObject track07;
	public GameObject track08;
	public float enemySpawnTime = 3f;

	bool roundOn;
	float enemySpawnTimer;

	void Update () {
		if (gameOn == true && roundOn == false)
		{
			// A locked character hides the Go button, so no round starts with one.
			if (PlayerSelectMenu.ableToPlay == true)
			{
				StartRound();
			}
			else
			{
				gameOn = false;
			}
		}
		if (gameOn == false)
		{
			roundOn = false;
			return;
		}

		roundTime += Time.deltaTime;

		if (pointPresent == false)
		{
			Instantiate(point, new Vector3(0, 0, 0), Quaternion.identity);
			pointPresent = true;
		}

		enemySpawnTimer += Time.deltaTime;
		if (enemySpawnTimer >= enemySpawnTime)
		{
			Instantiate(enemy01Chooser, new Vector3(0, 0, 0), Quaternion.identity);
			Instantiate(enemy02Chooser, new Vector3(0, 0, 0), Quaternion.identity);
			enemySpawnTimer = 0;
		}

		DestroyTrack(ref Track05Destroy, ref Track05Enabled, track05);
		DestroyTrack(ref Track06Destroy, ref Track06Enabled, track06);
		DestroyTrack(ref Track07Destroy, ref Track07Enabled, track07);
		DestroyTrack(ref Track08Destroy, ref Track08Enabled, track08);

		if (collided == true)
		{
			EndRound();
		}
	}

	/// <summary>
	/// Turns a destroy request into a disabled, hidden track.
	/// </summary>
	void DestroyTrack (ref bool destroy, ref bool trackEnabled, GameObject track) {
		if (destroy == true)
		{
			trackEnabled = false;
			track.SetActive(false);
			destroy = false;
		}
	}

	void StartRound () {
		roundOn = true;
		collided = false;
		pointPresent = false;
		playerScore = 0;
		roundTime = 0;
		timeSittingStill = 0;
		enemySpawnTimer = 0;
		roundEnemiesDestroyed = 0;
		roundDiamondsFilled = 0;
		roundNearMisses = 0;
		roundPointsGrabbed = 0;
		roundTracksCrossed = 0;
		roundTrianglesFilled = 0;
		enemy02Present = false;
		enemy03Present = false;
		enemy04Present = false;
		enemy05Present = false;

		Track05Enabled = true;
		Track06Enabled = true;
		Track07Enabled = true;
		Track08Enabled = true;
		Track05Destroy = false;
		Track06Destroy = false;
		Track07Destroy = false;
		Track08Destroy = false;
		track05.SetActive(true);
		track06.SetActive(true);
		track07.SetActive(true);
		track08.SetActive(true);

		Triangles.resetTriangles = true;
		Instantiate(player, new Vector3(0, 0, 0), Quaternion.identity);
	}

	/// <summary>
	/// Adds the round's totals to the save data and unlocks characters 4, 5 and 6 at the goals
	/// PlayerSelectMenu shows: 100 enemies, 250 diamonds and 15,000 points.
	/// </summary>
	void EndRound () {
		gameOn = false;
		roundOn = false;
		SaveManager.enemiesDestroyed += roundEnemiesDestroyed;
		SaveManager.diamondsFilled += roundDiamondsFilled;
		SaveManager.totalPoints += playerScore;
		if (SaveManager.enemiesDestroyed >= 100)
		{
			SaveManager.player04 = 1;
		}
		if (SaveManager.diamondsFilled >= 250)
		{
			SaveManager.player05 = 1;
		}
		if (SaveManager.totalPoints >= 15000)
		{
			SaveManager.player06 = 1;
		}
	}
}
