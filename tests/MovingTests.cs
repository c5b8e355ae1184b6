/*
 * Moves the player between the five zones with each input route the game reads: keys, custom keys,
 * pad axes, on-screen buttons, clicks and swipes. Zone 1 is the centre at the origin, and zone 3
 * lies to the right. Arrive waits for each move to end before the next input is sent. Tests check
 * the zone reached, the static moving flag and the crossed-track flags, and cover refused moves, a
 * track removed under the player, and the speeds per character and per input.
 */
using UnityEngine;
using Xunit;

public class MovingTests : Scene {
	public MovingTests () {
		StartRound();
	}

	[Fact]
	public void ArrowsWasdPadButtonsAndSwipesMoveThePlayerAlongTheTracks () {
		// Moves in turn by arrow, WASD, pad stick, d-pad and on-screen button, then by a rightward
		// swipe that needs touch controls on. The route 1 → 2 → 3 → 1 → 4 → 5 → 1 ends back at the
		// origin.
		Run("key up");
		Arrive(2);
		Run("key d");
		Arrive(3);
		Assert.True(Triangles.track06Crossed);
		Run("axis Joystick Horizontal -1\nframes 1\naxis Joystick Horizontal 0");
		Arrive(1);
		Run("axis VerticalDpad -1\nframes 1\naxis VerticalDpad 0");
		Arrive(4);
		Run("set PlayerScript.buttonLeft true\nframes 1");
		Arrive(5);
		Run("set SaveManager.controlType 1\nswipe 500 500 900 520");
		Arrive(1);
		Assert.Equal(new Vector3(0, 0, 0), Find<PlayerScript>().transform.position);
	}

	[Fact]
	public void HoldingRightTakesThePlayerFromZoneOneToZoneThree () {
		Input.SetKey(KeyCode.RightArrow, true);
		RunUntil(() => PlayerScript.activeZone == 3);
		// Holding right keeps the player going through the centre to zone 3, at x 3.725.
		Assert.Equal(new Vector3(3.725f, 0, 0), Find<PlayerScript>().transform.position);
		Assert.True(Triangles.track02_02Crossed);
	}

	[Fact]
	public void NoNeighbourOrADisabledTrackRefusesTheMoveAndConsumesTheButton () {
		Run("key up");
		Arrive(2);
		// Up from zone 2 has no neighbour, and left uses the destroyed track 05. Both are refused,
		// and buttonLeft is cleared instead of waiting.
		Run("key up\nset Gameplay.Track05Destroy true\nframes 1\nset PlayerScript.buttonLeft true\nframes 1");
		Assert.False(PlayerScript.playerMoving);
		Assert.False(PlayerScript.buttonLeft);
		Assert.Equal(2, PlayerScript.activeZone);
		// A click on the left zone is refused the same way and does not end the round.
		Run("click 363 540");
		Assert.False(PlayerScript.playerMoving);
		Assert.True(Gameplay.gameOn);
	}

	[Fact]
	public void APlayerOnATrackThatGoesAwayDies () {
		Run("key up");
		Arrive(2);
		// Removing track 06 while the player travels on it ends the round and removes the player.
		Run("key right 10\nset Gameplay.Track06Destroy true\nframes 2");
		Assert.False(Gameplay.gameOn);
		Assert.False(Find<PlayerScript>());
	}

	[Fact]
	public void CustomKeysReplaceTheDefaultsWhileCustomControlsAreOn () {
		// With custom controls on, the right arrow no longer moves the player, and K takes its
		// place.
		Run("set SaveManager.customControls 1\nset SaveManager.customButton04 K\nkey right 5");
		Assert.False(PlayerScript.playerMoving);
		Run("key k");
		Arrive(3);
	}

	[Fact]
	public void AZoneClickTakesTheDirectTrackOrGoesThroughTheCentre () {
		// A click on the right zone moves straight to zone 3.
		Run("click 1557 540");
		Assert.True(PlayerScript.playerMoving);
		Arrive(3);
		Run("key down");
		Arrive(4);
		// This click is answered by a move to the centre first.
		Run("click 960 925");
		Arrive(1);
	}

	[Fact]
	public void SwipesCountOnlyOnTouchControlsAndPastAFifthOfTheScreen () {
		// A swipe is ignored without touch controls. A 200-pixel swipe is under a fifth of a
		// 1080-pixel screen, 216, while 600 pixels moves the player up.
		Run("swipe 900 300 900 900\nframes 1");
		Assert.False(PlayerScript.playerMoving);
		Run("set SaveManager.controlType 1\nswipe 900 300 900 500\nframes 1");
		Assert.False(PlayerScript.playerMoving);
		Run("swipe 900 300 900 900");
		Arrive(2);
	}

	[Fact]
	public void EachCharacterHasItsSpeedAndPulsingSize () {
		// Unlocks character 6, selects it by wrapping left, then ends and restarts the round so it
		// plays.
		Run("set SaveManager.player06 1\nset PlayerSelectMenu.changePlayerLeft true\nframes 1\nset Gameplay.collided true\nframes 2\nset Gameplay.gameOn true\nframes 2");
		Transform player = Find<PlayerScript>().transform;
		Run("frames 120");
		for (int i = 0; i < 60; i++) {
			Run("frames 1");
			Assert.InRange(player.localScale.x, 0.49f, 0.61f);
		}
		Input.SetKey(KeyCode.RightArrow, true);
		int frames = RunUntil(() => PlayerScript.activeZone == 3);
		// This character pulses between 0.49 and 0.61 in scale and takes 64 to 66 frames from zone
		// 1 to 3.
		Assert.InRange(frames, 64, 66);
	}

	[Fact]
	public void APadOrOnScreenButtonsDoubleTheSpeedWhileHeldAndTheMouseEndsThat () {
		Run("axis Joystick Horizontal 1");
		// A held pad stick marks the controller in use and covers 1 → 3 in 45 to 47 frames. A
		// click clears the flag.
		int frames = RunUntil(() => PlayerScript.activeZone == 3);
		Assert.True(GUIManager.controllerInUse);
		Assert.InRange(frames, 45, 47);
		Run("axis Joystick Horizontal 0\nclick 0 0");
		Assert.False(GUIManager.controllerInUse);
	}
}
