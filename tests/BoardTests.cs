/*
 * Drives a running game scene through scripted keys, frames and field writes to check board
 * scoring. It covers a near miss scored as an enemy is passed, triangles filled by walking tracks
 * and merged into a diamond, the pulsing track borders, and the point pickup with its floating
 * text. Each class inherits the Scene helpers and starts a round where it needs the player. Tests
 * then alternate Run commands with asserts on static Gameplay and SaveManager counters, so the
 * order of keys and frames is the order the game sees them.
 */
using UnityEngine;
using Xunit;

public class NearMissTests : Scene {
	[Fact]
	public void LeavingANearMissTriggerScoresOnceAndRemovesIt () {
		StartRound();
		// The enemy gets one frame to start up, then is switched off so it stays where it is put,
		// just beside the route the player takes to the right.
		GameObject enemy = Object.Instantiate(EnemyPrefab<Enemy01>(), new Vector3(0, 0, 0), Quaternion.identity);
		Run("frames 1");
		enemy.GetComponent<Enemy01>().enabled = false;
		enemy.transform.position = new Vector3(1.8f, 0.8f, 0);
		Transform player = Find<PlayerScript>().transform;
		Run("key right");
		// Getting within one unit of the enemy is not yet a near miss. The count comes only after
		// the player has passed it and arrived at zone 3.
		RunUntil(() => Vector3.Distance(player.position, enemy.transform.position) < 1);
		Assert.Equal(0, Gameplay.roundNearMisses);
		Arrive(3);
		Assert.Equal(1, Gameplay.roundNearMisses);
		Assert.Equal(1, SaveManager.nearMisses);
		// Subtracting roundPointsGrabbed removes any point pickups, leaving just what the near
		// miss added: 1.
		Assert.Equal(1, Gameplay.playerScore - Gameplay.roundPointsGrabbed);
		// The trigger is removed on scoring, so the trip back left must not add a second near
		// miss.
		Assert.Null(GameObject.FindGameObjectWithTag("NearMiss"));
		Run("key left");
		Arrive(1);
		Assert.Equal(1, Gameplay.roundNearMisses);
		Assert.True(Gameplay.gameOn);
	}
}

public class TriangleTests : Scene {
	readonly Triangles triangles;

	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts its own round and looks up
	/// Triangles afresh.
	/// </summary>
	public TriangleTests () {
		StartRound();
		triangles = Find<Triangles>();
	}

	/// <summary>
	/// Presses one direction and waits for arrival, so each move ends before the next key is sent.
	/// </summary>
	static void Go (string key, int zone) {
		Run("key " + key);
		Arrive(zone);
	}

	/// <summary>
	/// Walks 1 → 2 → 3 → 1, closing the top-right triangle. The extra frame lets the fill be
	/// counted before the assert.
	/// </summary>
	static void FillTopRight () {
		Go("up", 2);
		Go("right", 3);
		Go("left", 1);
		Run("frames 1");
		Assert.Equal(1, Gameplay.roundTrianglesFilled);
	}

	[Fact]
	public void FillingAllFourTrianglesMakesADiamondWorthFiveTimesTheMultiplier () {
		Gameplay.multiplierNumber = 2;
		FillTopRight();
		Assert.InRange(triangles.topRight.transform.localScale.x, 0.9f, 1);
		Assert.True(triangles.track06Lit.activeSelf);
		// The rest of the route closes the other three triangles, reusing tracks already crossed,
		// so four count before the diamond forms.
		Go("down", 4);
		Go("right", 3);
		Go("left", 1);
		Go("left", 5);
		Go("down", 4);
		Go("left", 5);
		Go("up", 2);
		Run("frames 1");
		Assert.Equal(4, Gameplay.roundTrianglesFilled);
		// The diamond is counted up to 60 frames after the fourth triangle, not on the same frame.
		RunUntil(() => Gameplay.roundDiamondsFilled == 1, 60);
		// Each grabbed point adds the multiplier 2, so subtracting twice roundPointsGrabbed leaves
		// the diamond bonus: 5 × 2 = 10.
		Assert.Equal(10, Gameplay.playerScore - 2 * Gameplay.roundPointsGrabbed);
		Run("frames 1");
		Assert.Equal(0, triangles.botLeft.transform.localScale.x);
		Assert.False(triangles.track05Lit.activeSelf);
	}

	[Fact]
	public void AnUnfinishedTriangleShrinksAwayAndDarkensItsTracks () {
		FillTopRight();
		// Left alone, a filled triangle shrinks to scale 0 within 900 frames. Its lit tracks and
		// crossed flags are then reset, so the tracks must be walked again.
		RunUntil(() => triangles.topRight.transform.localScale.x == 0, 900);
		Run("frames 1");
		Assert.False(triangles.track06Lit.activeSelf);
		Assert.False(triangles.track01Lit.activeSelf);
		Assert.False(Triangles.track01_01Crossed);
		Assert.Equal(0, triangles.topLeft.transform.localScale.x);
	}

	[Fact]
	public void ALostTrackClearsItsTriangle () {
		FillTopRight();
		// Marking track06 gone empties the top-right triangle within one frame and darkens and
		// uncrosses its other tracks.
		Run("set Triangles.track06Gone true\nframes 1");
		Assert.Equal(0, triangles.topRight.transform.localScale.x);
		Assert.False(triangles.track02Lit.activeSelf);
		Assert.False(Triangles.track02_03Crossed);
	}

	[Fact]
	public void TheTrackBordersPulseBetweenTheDimAndBrightLimits () {
		Renderer border = Find<FlashingTracks>().GetComponent<Renderer>();
		float low = 1;
		float high = 0;
		// Samples the border alpha for 300 frames, keeping the lowest and highest values. The
		// asserts place them near 0.29 and 0.9.
		for (int i = 0; i < 300; i++) {
			Run("frames 1");
			low = System.Math.Min(low, border.material.color.a);
			high = System.Math.Max(high, border.material.color.a);
		}
		Assert.InRange(low, 0.28f, 0.3f);
		Assert.InRange(high, 0.89f, 0.92f);
	}
}

public class PointTests : Scene {
	public PointTests () {
		StartRound();
	}

	[Fact]
	public void APointAppearsAfterItsDelayGrowsDriftsAndScoresTheMultiplierWhenGrabbed () {
		PointScript point = Find<PointScript>();
		Assert.False(point.actualPoint.activeSelf);
		Assert.False(point.GetComponent<SphereCollider>().enabled);
		// RunUntil returns the frames waited, so the spawn delay is checked as 40 to 46 frames,
		// with the collider switched on at the same time.
		int frames = RunUntil(() => point.actualPoint.activeSelf);
		Assert.InRange(frames, 40, 46);
		Assert.True(point.GetComponent<SphereCollider>().enabled);
		RunUntil(() => point.actualParticle.activeSelf);
		Assert.Equal(1, point.actualPoint.transform.localScale.x);
		Vector3 start = point.transform.position;
		Run("frames 30");
		// In 30 frames the point drifts about 0.2 units from where it stood.
		Assert.InRange(Vector3.Distance(start, point.transform.position), 0.19f, 0.21f);

		Gameplay.multiplierNumber = 3;
		// Moving the point onto the player at the origin grabs it. A destroyed Unity object tests
		// false, and the score equals the multiplier 3.
		point.transform.position = new Vector3(0, 0, 0);
		Run("frames 1");
		Assert.False(point);
		Assert.Equal(3, Gameplay.playerScore);
		Assert.Equal(1, Gameplay.roundPointsGrabbed);
		Run("frames 1");
		Assert.True(Find<PointScript>());
		for (int i = 0; i < 3; i++) {
			// Three frames of 0.5 seconds each give the next point time to appear.
			PlayerLoop.Frame(0.5f);
		}
		Assert.True(Find<PointScript>().actualPoint.activeSelf);
	}

	[Fact]
	public void AnEnemyOrADisabledTrackRemovesThePointWithoutScoring () {
		PointScript point = Find<PointScript>();
		RunUntil(() => point.actualPoint.activeSelf);
		GameObject enemy = Object.Instantiate(EnemyPrefab<Enemy01>(), new Vector3(0, 0, 0), Quaternion.identity);
		Run("frames 1");
		enemy.transform.position = point.transform.position;
		Run("frames 1");
		Assert.False(point);
		Assert.False(enemy);

		point = Find<PointScript>();
		// Respawns until the point lies off both axes, that is, on an outer track.
		while (point.transform.position.x == 0 || point.transform.position.y == 0) {
			Object.Destroy(point.gameObject);
			point = Object.Instantiate(Find<Gameplay>().point, new Vector3(0, 0, 0), Quaternion.identity).GetComponent<PointScript>();
			Run("frames 1");
		}
		// Maps the quadrant to its track: upper left 05, upper right 06, lower right 07, lower
		// left 08.
		string track = point.transform.position.y > 0 ? (point.transform.position.x < 0 ? "05" : "06") : (point.transform.position.x > 0 ? "07" : "08");
		Run("set Gameplay.Track" + track + "Destroy true\nframes 2");
		Assert.False(point);
		Assert.Equal(0, Gameplay.playerScore);
	}

	[Fact]
	public void WhileAnExtraTrackIsGonePointsSpawnOnlyOnTheInnerTracks () {
		Run("set Gameplay.Track08Destroy true\nframes 1");
		// With track 08 gone, each of 20 fresh points must land on an axis.
		for (int i = 0; i < 20; i++) {
			PointScript point = Object.Instantiate(Find<Gameplay>().point, new Vector3(0, 0, 0), Quaternion.identity).GetComponent<PointScript>();
			Run("frames 1");
			Assert.True(point.transform.position.x == 0 || point.transform.position.y == 0);
		}
	}

	[Fact]
	public void PointsTextHoldsForASecondThenFadesAndShrinks () {
		PointsText text = Object.Instantiate(Find<Gameplay>().point.GetComponent<PointScript>().pointsText, new Vector3(0, 0, 0), Quaternion.identity).GetComponent<PointsText>();
		// After 59 frames the text still reads +1 at full alpha. After 31 more, the back is about
		// half faded and the front is scaled to about 0.6.
		Run("frames 59");
		Assert.Equal("+1", text.pointsFront.text);
		Assert.Equal(1, text.pointsTextF.GetComponent<Renderer>().material.color.a);
		Run("frames 31");
		Assert.InRange(text.pointsTextB.GetComponent<Renderer>().material.color.a, 0.45f, 0.55f);
		Assert.InRange(text.pointsTextF.transform.localScale.x, 0.6f, 0.65f);
	}
}
