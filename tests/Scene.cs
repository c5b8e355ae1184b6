using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh start for each test: save data in a temporary file, and a new run of the example's
/// scene.
/// </summary>
public abstract class Scene : IDisposable {
	/// <summary>
	/// The scripts' static fields as the program starts, taken before any test runs.
	/// </summary>
	static readonly Dictionary<FieldInfo, object> startingValues = new Dictionary<FieldInfo, object>();

	protected readonly string savePath = Path.GetTempFileName();

	static Scene () {
		foreach (Type type in typeof(Gameplay).Assembly.GetTypes()) {
			if (type.IsSubclassOf(typeof(MonoBehaviour)) == true) {
				foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
					startingValues[field] = field.GetValue(null);
				}
			}
		}
	}

	protected Scene () {
		File.Delete(savePath);
		NextRun();
	}

	public void Dispose () {
		File.Delete(savePath);
	}

	/// <summary>
	/// As a new start of the program: the game's static state back to its starting values, the
	/// save file read anew, and the scene built and run for one frame.
	/// </summary>
	protected void NextRun () {
		foreach (KeyValuePair<FieldInfo, object> start in startingValues) {
			start.Key.SetValue(null, start.Value);
		}
		PlayerPrefs.path = savePath;
		UnityEngine.Random.InitState(7);
		GameScene.Build();
		Run("frames 1");
	}

	/// <summary>
	/// Runs example commands, one a line.
	/// </summary>
	protected static void Run (string commands) {
		foreach (string line in commands.Split('\n')) {
			Program.Execute(line, TextWriter.Null);
		}
	}

	protected static T Find<T> () where T : UnityEngine.Object {
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	/// <summary>
	/// Presses Go. Without enemies, no enemy is sent in during the test.
	/// </summary>
	protected static void StartRound (bool enemies = false) {
		if (enemies == false) {
			Find<Gameplay>().enemySpawnTime = 1000;
		}
		Run("set Gameplay.gameOn true\nframes 2");
	}

	/// <summary>
	/// The prefab of an enemy, as the choosers hold it.
	/// </summary>
	protected static GameObject EnemyPrefab<T> () where T : MonoBehaviour {
		Gameplay gameplay = Find<Gameplay>();
		GameObject[] enemies = gameplay.enemy01Chooser.GetComponent<Enemy01Chooser>().enemy01;
		return System.Array.Find(enemies, enemy => enemy.GetComponent<T>() != null)
			?? System.Array.Find(gameplay.enemy02Chooser.GetComponent<Enemy02Chooser>().enemy02, enemy => enemy.GetComponent<T>() != null);
	}

	/// <summary>
	/// Runs frames until the condition holds, failing after the given number.
	/// </summary>
	protected static int RunUntil (Func<bool> condition, int most = 600) {
		int frames = 0;
		for (; frames < most && condition() == false; frames++) {
			PlayerLoop.Frame(1 / 60f);
		}
		Assert.True(condition(), "the awaited state did not come");
		return frames;
	}

	protected static void Arrive (int zone) {
		RunUntil(() => PlayerScript.activeZone == zone && PlayerScript.playerMoving == false);
	}
}
