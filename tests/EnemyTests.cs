/*
 * Checks how each enemy type behaves in a started round. Spawn places an enemy off the board at
 * (10, 10, 10) and gives it a frame to start. RemovePlayer clears the player and point so enemies
 * run their full course. Tests then wait on destruction, scale or flags with frame limits, and
 * check positions against the zone list of GameScene.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : Scene {
	public EnemyTests () {
		StartRound();
	}

	static GameObject Spawn<T> () where T : MonoBehaviour {
		GameObject enemy = Object.Instantiate(EnemyPrefab<T>(), new Vector3(10, 10, 10), Quaternion.identity);
		Run("frames 1");
		return enemy;
	}

	/// <summary>
	/// Takes the player and the point off the board, so the enemies go their whole way.
	/// </summary>
	static void RemovePlayer () {
		// Destroy takes effect at the end of the frame, which is why one frame is run afterwards.
		Object.Destroy(Find<PlayerScript>().gameObject);
		Object.Destroy(Find<PointScript>().gameObject);
		Run("frames 1");
	}

	[Fact]
	public void AnEnemyTouchingThePlayerKillsHimAndTheRoundEndExplodesTheRest () {
		GameObject bystander = Spawn<Enemy05>();
		// At x 0.4 the Enemy01 overlaps the player at the origin. The round ends, and the distant
		// Enemy05 is removed along with the player.
		Spawn<Enemy01>().transform.position = new Vector3(0.4f, 0, 0);
		Run("frames 2");
		Assert.False(Gameplay.gameOn);
		Assert.Equal(1, Gameplay.roundEnemiesDestroyed);
		Assert.False(Find<PlayerScript>());
		Assert.False(bystander);
		Run("frames 1");
		// The camera shake starts one frame after the round ends.
		Assert.True(CameraShakeNew.shaking);
	}

	[Fact]
	public void CornerAndSideEnemiesCrossToTheFarSideAndLeave () {
		RemovePlayer();
		// Follows each enemy until it is destroyed, keeping its last position seen.
		foreach (System.Func<GameObject> spawn in new System.Func<GameObject>[] { Spawn<Enemy01>, Spawn<Enemy02> }) {
			GameObject enemy = spawn();
			Vector3 start = enemy.transform.position;
			Vector3 last = start;
			RunUntil(() => {
				last = enemy ? enemy.transform.position : last;
				return enemy == false;
			}, 1200);
			Assert.True(Vector3.Distance(start, last) > 8);
			// A product of 0 or less on each axis means start and end lie on opposite sides, or on
			// an axis.
			Assert.True(start.x * last.x <= 0 && start.y * last.y <= 0);
		}
		Assert.True(Gameplay.gameOn);
	}

	[Fact]
	public void Enemy03SwellsAtItsZoneAndBursts () {
		RemovePlayer();
		GameObject enemy = Spawn<Enemy03>();
		Transform indicator = enemy.GetComponent<Enemy03>().indicator.transform;
		Assert.True(indicator.rotation != Quaternion.identity);
		RunUntil(() => enemy.transform.localScale.x > 1, 900);
		// The enemy swells exactly on a zone position, then bursts 118 to 124 frames later.
		Assert.Contains(enemy.transform.position, GameScene.zones);
		int frames = RunUntil(() => enemy == false, 300);
		Assert.InRange(frames, 118, 124);
	}

	[Fact]
	public void Enemy02sWeakPointScoresTwiceTheMultiplierAndSparesThePlayer () {
		Gameplay.multiplierNumber = 3;
		GameObject enemy = Spawn<Enemy02>();
		enemy.transform.rotation = Quaternion.identity;
		// Unrotated and at x 0.65, the enemy meets the player with its weak point. It dies for 2 ×
		// 3 = 6 points, and the round goes on.
		enemy.transform.position = new Vector3(0.65f, 0, 0);
		Run("frames 2");
		Assert.False(enemy);
		Assert.Equal(6, Gameplay.playerScore);
		Assert.Equal(1, Gameplay.roundEnemiesDestroyed);
		Assert.True(Gameplay.gameOn);
	}

	[Fact]
	public void Enemy04DestroysTheExtraTrackItTouches () {
		RemovePlayer();
		Gameplay.enemy04Present = true;
		GameObject enemy = Spawn<Enemy04>();
		RunUntil(() => enemy == false, 900);
		Run("frames 1");
		Assert.False(Gameplay.enemy04Present);
		bool[] enabled = { Gameplay.Track05Enabled, Gameplay.Track06Enabled, Gameplay.Track07Enabled, Gameplay.Track08Enabled };
		// Exactly one of the four extra tracks is disabled. Its index 0 to 3 gives the tag Track05
		// to Track08, and no object with that tag remains.
		Assert.Single(enabled, on => on == false);
		Assert.Null(GameObject.FindGameObjectWithTag("Track0" + (System.Array.IndexOf(enabled, false) + 5)));
	}

	[Fact]
	public void Enemy05SpinsThenBurstsIntoAFragmentAndStopsItsSpinner () {
		RemovePlayer();
		Enemy05 enemy = Spawn<Enemy05>().GetComponent<Enemy05>();
		RotateXYZ spinner = enemy.spinner.GetComponent<RotateXYZ>();
		Run("frames 10");
		Assert.True(spinner.transform.rotation != Quaternion.identity);
		RunUntil(() => spinner.enabled == false, 900);
		Assert.False(enemy.writhingParticle.activeSelf);
		Run("frames 1");
		Enemy05a fragment = Find<Enemy05a>();
		Vector3 burst = fragment.transform.position;
		Assert.Contains(GameScene.zones, zone => Vector3.Distance(zone, burst) < 0.05f);
		Assert.False(enemy);
		Run("frames 60");
		// Sixty frames after the burst, the fragment has moved 1.5 units along x, checked to two
		// decimals.
		Assert.Equal(burst.x + 1.5f, fragment.transform.position.x, 2);
	}
}
