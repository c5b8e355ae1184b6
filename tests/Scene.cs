using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh start for each test: the game's static state back to its starting values, save data in
/// a temporary file, and the example's scene built anew.
/// </summary>
public abstract class Scene : IDisposable {
	protected readonly string savePath = Path.GetTempFileName();

	protected Scene () {
		foreach (Type type in typeof(Gameplay).Assembly.GetTypes()) {
			type.TypeInitializer?.Invoke(null, null);
		}
		File.Delete(savePath);
		PlayerPrefs.path = savePath;
		UnityEngine.Random.InitState(7);
		GameScene.Build();
		Run("frames 1");
	}

	public void Dispose () {
		File.Delete(savePath);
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
	/// Runs frames until the condition holds, failing after the given number.
	/// </summary>
	protected static void RunUntil (Func<bool> condition, int most = 600) {
		for (int i = 0; i < most && condition() == false; i++) {
			PlayerLoop.Frame(1 / 60f);
		}
		Assert.True(condition(), "the awaited state did not come");
	}
}
