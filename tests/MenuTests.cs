/*
 * Exercises the settings, menu and helper components of the scene by writing their static request
 * flags or calling their methods, then checking one frame later. Sound, camera shake with pad
 * rumble, rebinding, character select, display options, tutorial pages and small visual components
 * are covered in turn. GamePad motor arrays and Input.SetKey let the tests read rumble and hold
 * keys across frames. Most requests are one-shot flags that the component clears once handled.
 */
using UnityEngine;
using XInputDotNetPure;
using Xunit;

public class SoundTests : Scene {
	AudioManager audio => Find<AudioManager>();

	[Fact]
	public void TogglesSaveTheirFlagsAndStopTheSourcesAndVolumesApplyOnRequest () {
		// Music plays from scene start, so the sound tests need no round.
		Assert.True(audio.musicPlayer.isPlaying);
		audio.PlayWhoosh();
		Assert.True(audio.WhooshPlayer.isPlaying);
		// Turning both toggles off saves 0 for each and stops sources already playing. After that,
		// play requests start nothing.
		Run("call AudioManager.ChangeAudioState\ncall AudioManager.ChangeMusicState");
		Assert.Equal(new[] { 0, 0 }, new[] { SaveManager.audioEnabled, SaveManager.musicEnabled });
		Assert.False(audio.WhooshPlayer.isPlaying);
		Assert.False(audio.musicPlayer.isPlaying);
		audio.PlayFail();
		Assert.False(audio.FailPlayer.isPlaying);
		Run("call AudioManager.CycleMusic1\ncall AudioManager.PlayMenuSelected");
		Assert.False(audio.GameMusicPlayer.isPlaying);
		Assert.False(audio.BingPlayer3.isPlaying);

		SaveManager.audioVolume = 0.5f;
		SaveManager.buttonPlayer2 = 0.8f;
		SaveManager.musicVolume = 0.25f;
		// Button volume is audioVolume times the saved buttonPlayer2 level: 0.5 × 0.8 = 0.4. Music
		// takes musicVolume 0.25, and setVol is cleared once applied.
		Run("set AudioManager.setVol true\nframes 1");
		Assert.Equal(0.4f, audio.buttonPlayer2.volume, 4);
		Assert.Equal(0.25f, audio.GameMusicPlayer.volume, 4);
		Assert.False(AudioManager.setVol);
	}

	[Fact]
	public void EffectsTakeTheirSourcesInTurnWithVariedPitches () {
		audio.PlayMenuClick();
		// The second click moves on to the next source, so buttonPlayer2 plays and buttonPlayer3
		// does not, at a pitch between 1 and 1.2.
		audio.PlayMenuClick();
		Assert.True(audio.buttonPlayer2.isPlaying);
		Assert.False(audio.buttonPlayer3.isPlaying);
		Assert.InRange(audio.buttonPlayer2.pitch, 1, 1.2f);
		audio.PlayEnemyExplode();
		Assert.Contains(audio.EnemyExplodePlayer01.clip, audio.enemyExplode);
		Assert.InRange(audio.EnemyExplodePlayer01.pitch, 1.15f, 1.5f);
		audio.PlayFail();
		// The close call reuses FailPlayer with the closeCall clip, resetting its pitch to 1.
		audio.PlayCloseCall();
		Assert.Equal(1, audio.FailPlayer.pitch);
		Assert.Equal(audio.closeCall, audio.FailPlayer.clip);
	}

	[Fact]
	public void WhileSoundIsOffTheSuckedInTurnWaitsButTheBingTurnMovesOn () {
		audio.ChangeAudioState();
		// While sound is off, PlaySuckedIn keeps its turn on SuckedInPlayer01, but PlayBing
		// advances. After sound returns, the bing plays on BingPlayer2.
		audio.PlaySuckedIn();
		audio.PlayBing();
		audio.ChangeAudioState();
		audio.PlaySuckedIn();
		audio.PlayBing();
		Assert.True(audio.SuckedInPlayer01.isPlaying);
		Assert.False(audio.BingPlayer1.isPlaying);
		Assert.True(audio.BingPlayer2.isPlaying);
	}
}

public class ShakeTests : Scene {
	[Fact]
	public void ABigShakeDecaysBackToRestAndRumblesThePadHardForHalfASecond () {
		Transform rig = Find<CameraShakeNew>().transform;
		// A big shake moves the rig and drives the left motor at 1. After 20 frames the rig is
		// back at rest, and the right motor stops 7 to 10 frames later.
		Run("set CameraShakeNew.shakeBig true\nframes 2");
		Assert.True(CameraShakeNew.shaking);
		Assert.NotEqual(new Vector3(0, 0, 0), rig.position);
		Assert.Equal(1, GamePad.leftMotors[0]);
		Run("frames 20");
		Assert.False(CameraShakeNew.shaking);
		Assert.Equal(new Vector3(0, 0, 0), rig.position);
		Assert.True(rig.rotation == Quaternion.identity);
		int frames = RunUntil(() => GamePad.rightMotors[0] == 0);
		Assert.InRange(frames, 7, 10);
	}

	[Fact]
	public void ASmallShakeRumblesGentlyAndNothingRumblesWhileVibrationIsOff () {
		Run("set CameraShakeNew.shakeSmall true\nframes 2");
		Assert.Equal(0.25f, GamePad.leftMotors[0]);
		// With vibrate saved as 0, a big shake leaves the motors at 0. Turning vibration back on
		// does not revive that shake.
		Run("set SaveManager.vibrate 0\nframes 1\nset CameraShakeNew.shakeBig true\nframes 2");
		Assert.Equal(0, GamePad.leftMotors[0]);
		Assert.False(ControllerVibrate.vibrate);
		Run("set SaveManager.vibrate 1\nframes 5");
		Assert.Equal(0, GamePad.leftMotors[0]);
	}
}

public class RebindingTests : Scene {
	CustomControls menu => Find<CustomControls>();

	[Fact]
	public void CustomizeCapturesFourInputsInTurnAndDefaultsSwitchesBack () {
		// Customizing shows the prompt in every slot and disables the back button until all four
		// are filled.
		Run("set CustomControls.customize true\nframes 2");
		Assert.Equal("<PRESS INPUT>", menu.PressToSetButton01.text);
		Assert.False(menu.backButton.enabled);
		// Slots fill in turn: an arrow key, a pad button, an axis and a letter. The axis is stored
		// as Joystick8Button19 plus its name, and it is released before q so it cannot fill the
		// last slot too.
		Run("key up\nframes 2\nkey Joystick1Button3\nframes 2\naxis JoyAxis3 1\nframes 2\naxis JoyAxis3 0\nkey q\nframes 2");
		Assert.Equal(new[] { KeyCode.UpArrow, KeyCode.Joystick1Button3, KeyCode.Joystick8Button19, KeyCode.Q },
			new[] { SaveManager.customButton01, SaveManager.customButton02, SaveManager.customButton03, SaveManager.customButton04 });
		Assert.Equal("JoyAxis3", SaveManager.customButtonAxis03);
		Assert.Equal(new[] { "UpArrow", "Joystick1Button3", "JoyAxis3", "Q" },
			new[] { menu.PressToSetButton01.text, menu.PressToSetButton02.text, menu.PressToSetButton03.text, menu.PressToSetButton04.text });
		Assert.False(CustomControls.customizing);
		Assert.True(menu.backButton.enabled);
		Assert.Equal(1, SaveManager.customControls);

		// Defaults sets customControls to 0 and shows the default menu instead of the customized
		// one.
		Run("set CustomControls.defaults true\nframes 1");
		Assert.Equal(0, SaveManager.customControls);
		Assert.True(menu.defaultMenu.activeSelf);
		Assert.False(menu.customizedMenu.activeSelf);
	}

	[Fact]
	public void AHeldTriggerFillsOneSlotAndTwoLettersAtOnceAreIgnored () {
		// An axis held at 0.3 for six frames fills only the first slot.
		Run("set CustomControls.customize true\nframes 1\naxis JoyAxis5 0.3\nframes 6");
		Assert.Equal("JoyAxis5", SaveManager.customButtonAxis01);
		Assert.Equal("<PRESS INPUT>", menu.PressToSetButton02.text);
		// Pressing two letters on the same frames fills nothing. The second slot waits for a
		// single input, then takes c, and "1" becomes Alpha1.
		Input.SetKey(KeyCode.A, true);
		Input.SetKey(KeyCode.B, true);
		Run("frames 3");
		Input.SetKey(KeyCode.A, false);
		Input.SetKey(KeyCode.B, false);
		Assert.Equal("<PRESS INPUT>", menu.PressToSetButton02.text);
		Run("axis JoyAxis5 0\nkey c\nframes 2");
		Assert.Equal(KeyCode.C, SaveManager.customButton02);
		Run("key 1\nframes 2");
		Assert.Equal(KeyCode.Alpha1, SaveManager.customButton03);
	}

	[Fact]
	public void SavedBindingsShowOnTheMenuAtStart () {
		SaveManager.customControls = 1;
		SaveManager.customButton01 = KeyCode.K;
		SaveManager.customButtonAxis02 = "JoyAxis3";
		// Rebuilding the scene reads the saved bindings, so the menu opens with them shown and the
		// customized menu active.
		GameScene.Build();
		Run("frames 1");
		CustomControls shown = Find<CustomControls>();
		Assert.Equal("K", shown.PressToSetButton01.text);
		Assert.Equal("JoyAxis3", shown.PressToSetButton02.text);
		Assert.True(shown.customizedMenu.activeSelf);
	}
}

public class CharacterTests : Scene {
	PlayerSelectMenu menu => Find<PlayerSelectMenu>();

	[Fact]
	public void LeftAndRightWrapOverSixCharactersAndLockedOnesOfferUnlock () {
		// Left from character 1 wraps to 6, and right from 6 back to 1. Character 6 is locked
		// here, so unlock replaces start.
		Run("set PlayerSelectMenu.changePlayerLeft true\nframes 1");
		Assert.Equal(6, SaveManager.currentPlayer);
		Assert.True(menu.players[6].activeSelf);
		Assert.False(menu.players[1].activeSelf);
		Assert.True(menu.unlockButton.activeSelf);
		Assert.False(menu.startButton.activeSelf);
		Run("set PlayerSelectMenu.changePlayerRight true\nframes 1");
		Assert.Equal(1, SaveManager.currentPlayer);
		Assert.True(menu.startButton.activeSelf);
		Assert.True(PlayerSelectMenu.ableToPlay);
	}

	[Fact]
	public void ProgressTextsCountTowardTheGoalsUntilUnlocked () {
		// Texts show progress against the goal: 42/100 enemies, 1234/15,000 points.
		Run("set SaveManager.enemiesDestroyed 42\nset SaveManager.totalPoints 1234\nframes 1");
		Assert.Equal("42/100", menu.player04.text);
		Assert.Equal("", menu.player05b.text);
		Assert.Equal("1234/15,000", menu.player06b.text);
		// Once player06 is unlocked, its text keeps the last progress shown and player06g is
		// hidden, while player05g stays active.
		Run("set SaveManager.player06 1\nset SaveManager.totalPoints 20000\nset PlayerSelectMenu.unlockPlayer true\nframes 1");
		Assert.Equal("1234/15,000", menu.player06.text);
		Assert.False(menu.player06g.activeSelf);
		Assert.True(menu.player05g.activeSelf);
	}
}

public class DisplayTests : Scene {
	ResolutionMenu menu => Find<ResolutionMenu>();

	[Fact]
	public void ArrowsWrapBothWaysAndApplySetsTheChosenResolution () {
		// RefreshGFX picks 1920x1080 as index 2 and turns vsync on.
		Run("call ResolutionMenu.RefreshGFX\nframes 1");
		Assert.Equal("1920x1080", menu.resolutionText.text);
		Assert.Equal(2, SaveManager.resolutionCustom);
		Assert.Equal(1, QualitySettings.vSyncCount);
		// Right from index 2 wraps to 1280x720. Left twice goes 0 → 2 → 1, giving 1600x900, and
		// Apply saves index 1 full screen.
		Run("set ResolutionMenu.ResArrowRightButton true\nframes 1");
		Assert.Equal("1280x720", menu.resolutionText.text);
		Run("set ResolutionMenu.ResArrowLeftButton true\nframes 1\nset ResolutionMenu.ResArrowLeftButton true\nframes 1");
		Assert.Equal("1600x900", menu.resolutionTextShadow.text);
		Run("set ResolutionMenu.ApplyButton true\nframes 1");
		Assert.Equal(1600, Screen.width);
		Assert.True(Screen.fullScreen);
		Assert.Equal(1, SaveManager.resolutionCustom);
		// setBackRes undoes the unapplied arrow press, showing the applied 1600x900 again.
		Run("set ResolutionMenu.ResArrowRightButton true\nframes 1\nset ResolutionMenu.setBackRes true\nframes 1");
		Assert.Equal("1600x900", menu.resolutionText.text);
		// A saved index of 5 is out of range, so refreshing falls back to index 2.
		Run("set SaveManager.resolutionCustom 5\ncall ResolutionMenu.RefreshGFX\nframes 1");
		Assert.Equal(2, SaveManager.resolutionCustom);
	}

	[Fact]
	public void WindowedAndVsyncTogglesFlipTheirSettingsAndButtons () {
		Run("call ResolutionMenu.RefreshGFX\nframes 1\ncall ResolutionMenu.WindowedToggle\nset ResolutionMenu.verticalSyncToggle true\nframes 2");
		Assert.Equal(1, SaveManager.windowedMode);
		Assert.False(Screen.fullScreen);
		Assert.False(menu.windowedButton.enabled);
		Assert.Equal(0, SaveManager.verticalSync);
		Assert.Equal(0, QualitySettings.vSyncCount);
		Assert.False(menu.vsyncButton.enabled);
	}
}

public class TutorialTests : Scene {
	[Fact]
	public void NextMovesOnAfterTheSwapDelayAndTheLastPageOffersStartAndMarksItSeen () {
		Tutorial tutorial = Find<Tutorial>();
		// A next request waits out a swap delay: the page is still 1 after 20 frames and becomes 2
		// by frame 30. The old page is moved to y 100 and its video stopped.
		Run("set Tutorial.next true\nframes 20");
		Assert.Equal(1, Tutorial.tutNumber);
		Run("frames 10");
		Assert.Equal(2, Tutorial.tutNumber);
		Assert.True(tutorial.tut02v.isPlaying);
		Assert.False(tutorial.tut01v.isPlaying);
		Assert.Equal(100, tutorial.tut01.transform.position.y);
		for (int i = 0; i < 3; i++) {
			// The fourth page swaps next for start and counts a game played.
			Run("set Tutorial.next true\nframes 30");
		}
		Assert.Equal(4, Tutorial.tutNumber);
		Assert.True(tutorial.startButton.activeSelf);
		Assert.False(tutorial.nextButton.activeSelf);
		Assert.Equal(1, SaveManager.gamesPlayed);
		// Reset returns to page 1, hides the tutorial and stops the last video.
		Run("set Tutorial.reset true\nframes 1");
		Assert.Equal(1, Tutorial.tutNumber);
		Assert.False(tutorial.gameObject.activeSelf);
		Assert.False(tutorial.tut04v.isPlaying);
	}
}

public class SmallComponentTests : Scene {
	[Fact]
	public void ButtonScalesArePutBackOnRequest () {
		ButtonResizeFix fix = Find<ButtonResizeFix>();
		fix.GoButton.transform.localScale = new Vector3(2, 2, 2);
		// fixSize puts the buttons back to their set scales and is cleared once done.
		Run("set ButtonResizeFix.fixSize true\nframes 1");
		Assert.Equal(new Vector3(0.175f, 0.175f, 0.175f), fix.GoButton.transform.localScale);
		Assert.Equal(new Vector3(0.5f, 0.5f, 1), fix.Thx_Website.transform.localScale);
		Assert.False(ButtonResizeFix.fixSize);
	}

	[Fact]
	public void TheFourControlHintsTakeTurnsEveryThreeQuartersOfASecond () {
		ControlsFlashing hints = Find<ControlsFlashing>();
		GameObject[] order = { hints.control02, hints.control03, hints.control04, hints.control01 };
		foreach (GameObject next in order) {
			// The hints run 2, 3, 4, 1, each appearing within 46 frames, with only one active at a
			// time.
			RunUntil(() => next.activeSelf, 46);
			Assert.Single(new[] { hints.control01, hints.control02, hints.control03, hints.control04 }, hint => hint.activeSelf);
		}
	}

	[Fact]
	public void TheFaceStaysUprightWhileThePlayerSpinsAndParticlesShrinkAndSpin () {
		StartRound();
		PlayerScript player = Find<PlayerScript>();
		// While the player turns during a move, the face stays upright.
		Run("key up 10");
		Assert.True(player.transform.rotation != Quaternion.identity);
		Assert.True(Find<AlwaysPointUp>().transform.rotation == Quaternion.identity);
		ShrinkandRotate particle = Object.Instantiate(player.zoneEnterParticle, new Vector3(0, 0, 0), Quaternion.identity).GetComponent<ShrinkandRotate>();
		Run("frames 10");
		// A particle shrinks to 0.8 and turns within 10 frames.
		Assert.Equal(0.8f, particle.transform.localScale.x, 4);
		Assert.True(particle.transform.rotation != Quaternion.identity);
	}
}
