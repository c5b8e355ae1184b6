/*
 * Keeps the player's settings, custom bindings, character unlocks and lifetime counters in static
 * fields that any script reads or changes directly, with no instance needed. Awake copies
 * PlayerPrefs into the fields and OnApplicationQuit copies them back, each under a key spelled
 * like its field, then saves. Both lists must use the same keys, so a new setting needs a field, a
 * line in Awake and a line in OnApplicationQuit.
 */
using UnityEngine;

/// <summary>
/// Holds the player's settings and progress. Awake reads them back from PlayerPrefs, and quitting
/// writes them out again; a key that was never saved keeps the starting value below.
/// </summary>
public class SaveManager : MonoBehaviour {
	public static int audioEnabled = 1;
	public static int musicEnabled = 1;
	public static int vibrate = 1;
	public static float audioVolume = 1;
	public static float musicVolume = 1;

	/// <summary>
	/// Mix level of each audio source, multiplied by audioVolume (or musicVolume) in
	/// AudioManager.setVolumes.
	/// </summary>
	public static float buttonPlayer = 1;
	public static float buttonPlayer2 = 1;
	public static float buttonPlayer3 = 1;
	public static float failPlayer = 1;
	public static float enemyExplodePlayer01 = 1;
	public static float enemyExplodePlayer02 = 1;
	public static float enemyExplodePlayer03 = 1;
	public static float whooshPlayer = 1;
	public static float bingPlayer1 = 1;
	public static float bingPlayer2 = 1;
	public static float bingPlayer3 = 1;
	public static float bongPlayer1 = 1;
	public static float bongPlayer2 = 1;
	public static float bongPlayer3 = 1;
	public static float shrinkPopPlayer = 1;
	public static float expandContractPlayer = 1;
	public static float reversePlayer = 1;
	public static float suckedInPlayer01 = 1;
	public static float suckedInPlayer02 = 1;
	public static float suckedInPlayer03 = 1;
	public static float buyPlayer = 1;
	public static float gameMusicPlayer = 1;

	/// <summary>
	/// 1 while the four custom bindings replace the default keys. A slot bound to an axis keeps
	/// its axis name in customButtonAxis0N.
	/// </summary>
	public static int customControls = 0;
	public static KeyCode customButton01 = KeyCode.None;
	public static KeyCode customButton02 = KeyCode.None;
	public static KeyCode customButton03 = KeyCode.None;
	public static KeyCode customButton04 = KeyCode.None;
	public static string customButtonAxis01;
	public static string customButtonAxis02;
	public static string customButtonAxis03;
	public static string customButtonAxis04;

	/// <summary>
	/// The chosen character, 1 to 6, and whether characters 2 to 6 are unlocked (1) or not (0).
	/// </summary>
	public static int currentPlayer = 1;
	public static int player02 = 0;
	public static int player03 = 0;
	public static int player04 = 0;
	public static int player05 = 0;
	public static int player06 = 0;

	/// <summary>
	/// Counters kept across games; this class only loads and stores them.
	/// </summary>
	public static int enemiesDestroyed = 0;
	public static int diamondsFilled = 0;
	public static int totalPoints = 0;
	public static int nearMisses = 0;
	public static int gamesPlayed = 0;
	/// <summary>
	/// 1 reads swipes on a touch screen.
	/// </summary>
	public static int controlType = 0;
	public static int windowedMode = 0;
	public static int verticalSync = 1;
	/// <summary>
	/// Index into Screen.resolutions, or -1 for no saved choice.
	/// </summary>
	public static int resolutionCustom = -1;

	/// <summary>
	/// Each load uses the field's current value as its fallback, so a missing key leaves the field
	/// as it stands when Awake runs. That is its starting value the first time, but static fields
	/// are not reset when objects are destroyed, so a later Awake in the same process keeps
	/// whatever the field then holds.
	/// </summary>
	void Awake () {
		audioEnabled = LoadInt("audioEnabled", audioEnabled);
		musicEnabled = LoadInt("musicEnabled", musicEnabled);
		vibrate = LoadInt("vibrate", vibrate);
		audioVolume = LoadFloat("audioVolume", audioVolume);
		musicVolume = LoadFloat("musicVolume", musicVolume);
		customControls = LoadInt("customControls", customControls);
		// A KeyCode is stored as its enum number and cast back, so a saved number names the same
		// key only under the same KeyCode numbering.
		customButton01 = (KeyCode)LoadInt("customButton01", (int)customButton01);
		customButton02 = (KeyCode)LoadInt("customButton02", (int)customButton02);
		customButton03 = (KeyCode)LoadInt("customButton03", (int)customButton03);
		customButton04 = (KeyCode)LoadInt("customButton04", (int)customButton04);
		customButtonAxis01 = LoadString("customButtonAxis01", customButtonAxis01);
		customButtonAxis02 = LoadString("customButtonAxis02", customButtonAxis02);
		customButtonAxis03 = LoadString("customButtonAxis03", customButtonAxis03);
		customButtonAxis04 = LoadString("customButtonAxis04", customButtonAxis04);
		currentPlayer = LoadInt("currentPlayer", currentPlayer);
		player02 = LoadInt("player02", player02);
		player03 = LoadInt("player03", player03);
		player04 = LoadInt("player04", player04);
		player05 = LoadInt("player05", player05);
		player06 = LoadInt("player06", player06);
		enemiesDestroyed = LoadInt("enemiesDestroyed", enemiesDestroyed);
		diamondsFilled = LoadInt("diamondsFilled", diamondsFilled);
		totalPoints = LoadInt("totalPoints", totalPoints);
		nearMisses = LoadInt("nearMisses", nearMisses);
		gamesPlayed = LoadInt("gamesPlayed", gamesPlayed);
		controlType = LoadInt("controlType", controlType);
		windowedMode = LoadInt("windowedMode", windowedMode);
		verticalSync = LoadInt("verticalSync", verticalSync);
		resolutionCustom = LoadInt("resolutionCustom", resolutionCustom);
	}

	/// <summary>
	/// Writes every field, including ones not changed this run, and calls PlayerPrefs.Save only at
	/// the end, so leaving before this handler runs keeps the values last saved.
	/// </summary>
	void OnApplicationQuit () {
		PlayerPrefs.SetInt("audioEnabled", audioEnabled);
		PlayerPrefs.SetInt("musicEnabled", musicEnabled);
		PlayerPrefs.SetInt("vibrate", vibrate);
		PlayerPrefs.SetFloat("audioVolume", audioVolume);
		PlayerPrefs.SetFloat("musicVolume", musicVolume);
		PlayerPrefs.SetInt("customControls", customControls);
		PlayerPrefs.SetInt("customButton01", (int)customButton01);
		PlayerPrefs.SetInt("customButton02", (int)customButton02);
		PlayerPrefs.SetInt("customButton03", (int)customButton03);
		PlayerPrefs.SetInt("customButton04", (int)customButton04);
		PlayerPrefs.SetString("customButtonAxis01", customButtonAxis01);
		PlayerPrefs.SetString("customButtonAxis02", customButtonAxis02);
		PlayerPrefs.SetString("customButtonAxis03", customButtonAxis03);
		PlayerPrefs.SetString("customButtonAxis04", customButtonAxis04);
		PlayerPrefs.SetInt("currentPlayer", currentPlayer);
		PlayerPrefs.SetInt("player02", player02);
		PlayerPrefs.SetInt("player03", player03);
		PlayerPrefs.SetInt("player04", player04);
		PlayerPrefs.SetInt("player05", player05);
		PlayerPrefs.SetInt("player06", player06);
		PlayerPrefs.SetInt("enemiesDestroyed", enemiesDestroyed);
		PlayerPrefs.SetInt("diamondsFilled", diamondsFilled);
		PlayerPrefs.SetInt("totalPoints", totalPoints);
		PlayerPrefs.SetInt("nearMisses", nearMisses);
		PlayerPrefs.SetInt("gamesPlayed", gamesPlayed);
		PlayerPrefs.SetInt("controlType", controlType);
		PlayerPrefs.SetInt("windowedMode", windowedMode);
		PlayerPrefs.SetInt("verticalSync", verticalSync);
		PlayerPrefs.SetInt("resolutionCustom", resolutionCustom);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// The HasKey check matters: a missing key read as a number gives 0, which would turn
	/// audioEnabled from 1 to 0 and resolutionCustom from -1 to 0, the first resolution. LoadFloat
	/// and LoadString keep the same rule.
	/// </summary>
	int LoadInt (string key, int value) {
		if (PlayerPrefs.HasKey(key) == true) {
			return PlayerPrefs.GetInt(key);
		}
		return value;
	}

	float LoadFloat (string key, float value) {
		if (PlayerPrefs.HasKey(key) == true) {
			return PlayerPrefs.GetFloat(key);
		}
		return value;
	}

	string LoadString (string key, string value) {
		if (PlayerPrefs.HasKey(key) == true) {
			return PlayerPrefs.GetString(key);
		}
		return value;
	}
}
