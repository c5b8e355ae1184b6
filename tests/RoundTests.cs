/*
 * Plays whole rounds to check what a round starts, what it banks when the player is hit, and what
 * it saves. Hitting the player adds the round counters to SaveManager totals and unlocks
 * characters at their goals. Choosers pick an enemy by round time. SaveTests write through
 * PlayerLoop.Quit and read back through NextRun or a rebuilt scene from a tab-separated file at
 * savePath.
 */
using UnityEngine;
using Xunit;

public class RoundTests : Scene {
	[Fact]
	public void ARoundSpawnsThePlayerAndAPointSendsInEnemiesAndBanksItsTotalsWhenHit () {
		SaveManager.enemiesDestroyed = 99;
		// With enemies on, the round spawns the player at the origin and a point, and an Enemy01
		// arrives within 200 frames.
		StartRound(enemies: true);
		Assert.Equal(new Vector3(0, 0, 0), Find<PlayerScript>().transform.position);
		Assert.True(Find<PointScript>());
		RunUntil(() => Find<Enemy01>() != null, 200);
		RunUntil(() => Gameplay.gameOn == false, 900);
		Assert.Equal(1, Gameplay.roundEnemiesDestroyed);
		// One destroyed enemy brings 99 to 100, which unlocks player04. The round score is banked
		// as totalPoints, starting from 0.
		Assert.Equal(100, SaveManager.enemiesDestroyed);
		Assert.Equal(Gameplay.playerScore, SaveManager.totalPoints);
		Assert.Equal(1, SaveManager.player04);
		Run("frames 1");
		Assert.False(Find<PlayerScript>());
	}

	[Fact]
	public void EachCharacterUnlocksAtItsGoalAndNotBefore () {
		SaveManager.enemiesDestroyed = 98;
		SaveManager.diamondsFilled = 249;
		SaveManager.totalPoints = 14990;
		StartRound();
		Gameplay.roundEnemiesDestroyed = 1;
		Gameplay.roundDiamondsFilled = 1;
		Gameplay.playerScore = 10;
		Run("set Gameplay.collided true\nframes 1");
		// Thresholds traced: 98 + 1 = 99 enemies stays short of 100, 249 + 1 = 250 diamonds
		// unlocks player05, and 14990 + 10 = 15000 points unlocks player06.
		Assert.Equal(new[] { 0, 1, 1 }, new[] { SaveManager.player04, SaveManager.player05, SaveManager.player06 });
	}

	[Fact]
	public void ALockedCharacterStartsNoRound () {
		// The character right of 1 is locked here, so asking for a round leaves gameOn false and
		// spawns no player.
		Run("set PlayerSelectMenu.changePlayerRight true\nframes 1\nset Gameplay.gameOn true\nframes 2");
		Assert.False(Gameplay.gameOn);
		Assert.False(Find<PlayerScript>());
	}

	[Fact]
	public void ChoosersPickTheirEnemyByRoundTime () {
		StartRound();
		Gameplay gameplay = Find<Gameplay>();
		Object.Instantiate(gameplay.enemy01Chooser, new Vector3(0, 0, 0), Quaternion.identity);
		Object.Instantiate(gameplay.enemy02Chooser, new Vector3(0, 0, 0), Quaternion.identity);
		// Early in the round, enemy01Chooser makes an Enemy01 and removes itself, while
		// enemy02Chooser stays and makes nothing.
		Run("frames 1");
		Assert.True(Find<Enemy01>());
		Assert.False(Find<Enemy01Chooser>());
		Assert.True(Find<Enemy02Chooser>());
		Assert.False(Find<Enemy04>());

		// At roundTime 20 a new enemy02Chooser makes an Enemy04.
		Gameplay.roundTime = 20;
		Object.Instantiate(gameplay.enemy02Chooser, new Vector3(0, 0, 0), Quaternion.identity);
		Run("frames 1");
		Assert.True(Find<Enemy04>());
	}
}

public class SaveTests : Scene {
	[Fact]
	public void SettingsAndProgressWrittenOnQuitAreReadBackByTheNextRun () {
		Run("call AudioManager.ChangeMusicState\nset SaveManager.audioVolume 0.5\nset SaveManager.customButton01 K\nset SaveManager.customButtonAxis02 JoyAxis3\nset PlayerSelectMenu.changePlayerLeft true\nset SaveManager.nearMisses 12\nframes 1");
		// Quit writes every setting and the progress. NextRun starts again from that file, so each
		// value, and the music flag of AudioManager, comes back.
		PlayerLoop.Quit();
		NextRun();
		Assert.Equal(0, SaveManager.musicEnabled);
		Assert.False(Find<AudioManager>().musicEnabled);
		Assert.Equal(0.5f, SaveManager.audioVolume);
		Assert.Equal(KeyCode.K, SaveManager.customButton01);
		Assert.Equal("JoyAxis3", SaveManager.customButtonAxis02);
		Assert.Equal(6, SaveManager.currentPlayer);
		Assert.Equal(12, SaveManager.nearMisses);
	}

	[Fact]
	public void SaveDataIsReadAsTheSceneLoadsSoShowAndQuitBeforeAnyFrameKeepIt () {
		// Each save line holds type, key and value separated by tabs.
		System.IO.File.WriteAllText(savePath, "int\tenemiesDestroyed\t5\n");
		PlayerPrefs.path = savePath;
		GameScene.Build();
		System.IO.StringWriter shown = new System.IO.StringWriter();
		// show runs before any frame yet already reads 5, and Quit then writes the value back
		// unchanged.
		Program.Execute("show SaveManager.enemiesDestroyed", shown);
		PlayerLoop.Quit();
		Assert.Equal("SaveManager.enemiesDestroyed = 5", shown.ToString().Trim());
		Assert.Contains("int\tenemiesDestroyed\t5", System.IO.File.ReadAllLines(savePath));
	}

	[Fact]
	public void AMissingKeyKeepsItsStartingValue () {
		// Only currentPlayer is in the file. Every other key keeps its starting value: -1, 1, 1,
		// None or null.
		System.IO.File.WriteAllText(savePath, "int\tcurrentPlayer\t3\n");
		NextRun();
		Assert.Equal(3, SaveManager.currentPlayer);
		Assert.Equal(-1, SaveManager.resolutionCustom);
		Assert.Equal(1, SaveManager.verticalSync);
		Assert.Equal(1f, SaveManager.musicVolume);
		Assert.Equal(KeyCode.None, SaveManager.customButton01);
		Assert.Null(SaveManager.customButtonAxis01);
	}
}
