/*
 * Keeps game state in static fields that outlive scene loads and saves progress to PlayerPrefs,
 * with stars under the keys stars0, stars1 and so on, and the stock under four count keys.
 * GetConfig builds a new LastConfig from those keys on every call, so a change counts only once
 * SaveConfig writes it back. GetFeatures(false) reads the boosts into a working copy the first
 * time and SaveFeatures writes that copy back. The text and activity helpers look an object up by
 * name and do nothing, or return an empty string, when none is active.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Game state shared by every scene, the saved progress and boosts in PlayerPrefs, and small
/// helpers that act on the active object of a given name.
/// </summary>
public static class helperscript {
	/// <summary>
	/// Set by LoadLevelCustom to the scene loaded before the current one.
	/// </summary>
	public static int lastScene;
	// 0 playing, 1 won, -1 stopped.
	public static int GameStatus;
	public static int lostStageCount;
	public static int currentStageIndex;
	public static int adStageCount;
	public static bool doFollowBall;
	public static bool vidRejected;
	public static System.DateTime lastAdDT;
	public static bool music = true;
	public static bool sEffects = true;
	// The build's store; this is the Play Store build.
	public static string appStore = "playstore";
	public static CannonConfig cannConn;
	/// <summary>
	/// The working copy; null means the next GetFeatures(false) reads the stock again.
	/// </summary>
	private static Features features;

	public static CannonConfig DefaultCannon (int speed) {
		CannonConfig config = new CannonConfig ();
		config.turretSpeed = speed;
		return config;
	}

	public static int GetTotalStageCount () {
		// The stage count sets the size of every LastConfig, so keys past it are neither read nor
		// written.
		return staticdatascript.RoundColls.Length;
	}

	public static LastConfig GetConfig () {
		LastConfig config = new LastConfig ();
		config.stars = new int[GetTotalStageCount ()];
		for (int i = 0; i < config.stars.Length; i++) {
			// A key never set reads as 0, which counts as no stars.
			config.stars [i] = PlayerPrefs.GetInt ("stars" + i);
		}
		return config;
	}

	public static void SaveConfig (LastConfig config) {
		for (int i = 0; i < config.stars.Length; i++) {
			PlayerPrefs.SetInt ("stars" + i, config.stars [i]);
		}
	}

	/// <summary>
	/// Gives the index of the first stage without stars. With stars 3, 3, 0, … it gives 2, and with
	/// every stage starred it gives the stage count.
	/// </summary>
	public static int GetAvailableStage () {
		LastConfig config = GetConfig ();
		int stage = 0;
		while (stage < config.stars.Length && config.stars [stage] > 0) {
			stage++;
		}
		return stage;
	}

	public static int GetBonusLevel () {
		int total = 0;
		foreach (int star in GetConfig ().stars) {
			total += star;
		}
		// Integer average of stars per stage: 25 stars over 10 stages gives 2. With no stages this
		// divides by zero and throws.
		return total / GetTotalStageCount ();
	}

	/// <summary>
	/// stored: a fresh copy of the stock. Otherwise the working copy of this play, read from the
	/// stock the first time.
	/// </summary>
	public static Features GetFeatures (bool stored) {
		// A stored read skips the working copy. In either case the Is flags start false, since
		// only the counts are saved.
		if (stored || features == null) {
			Features feat = new Features ();
			feat.CountShots2 = PlayerPrefs.GetInt ("CountShots2");
			feat.CountLaser2 = PlayerPrefs.GetInt ("CountLaser2");
			feat.CountMissile = PlayerPrefs.GetInt ("CountMissile");
			feat.CountFireB = PlayerPrefs.GetInt ("CountFireB");
			if (stored) {
				return feat;
			}
			features = feat;
		}
		return features;
	}

	public static void SetFeatures (Features feat) {
		features = feat;
	}

	/// <summary>
	/// Reading through GetFeatures(false) loads the stock first if there is no working copy yet, so
	/// saving never writes from null.
	/// </summary>
	public static void SaveFeatures () {
		Features feat = GetFeatures (false);
		PlayerPrefs.SetInt ("CountShots2", feat.CountShots2);
		PlayerPrefs.SetInt ("CountLaser2", feat.CountLaser2);
		PlayerPrefs.SetInt ("CountMissile", feat.CountMissile);
		PlayerPrefs.SetInt ("CountFireB", feat.CountFireB);
	}

	public static void SetText (string name, string value) {
		GameObject go = GameObject.Find (name);
		if (go != null) {
			go.GetComponent<Text> ().text = value;
		}
	}

	public static void SetTextColor (string name, Color color) {
		GameObject go = GameObject.Find (name);
		if (go != null) {
			go.GetComponent<Text> ().color = color;
		}
	}

	public static string GetText (string name) {
		GameObject go = GameObject.Find (name);
		if (go != null) {
			return go.GetComponent<Text> ().text;
		}
		return string.Empty;
	}

	public static void SetButtonValue (string name, string value) {
		GameObject go = GameObject.Find (name);
		if (go != null) {
			go.GetComponentInChildren<Text> ().text = value;
		}
	}

	/// <summary>
	/// Find sees only active objects, so this call has an effect only on objects that are currently
	/// active.
	/// </summary>
	public static void SActive (string name, bool active) {
		GameObject go = GameObject.Find (name);
		if (go != null) {
			go.SetActive (active);
		}
	}

	public static void LoadLevelCustom (int level) {
		// Recorded before the load, since loadedLevel changes during LoadLevel.
		lastScene = Application.loadedLevel;
		Application.LoadLevel (level);
	}

	public static void LogEvent (string category, string action, string label) {
		Debug.Log ("Event " + category + "/" + action + "/" + label);
	}

	public static void LogScreen (string screen) {
		Debug.Log ("Screen " + screen);
	}

	public static void MarkAdWatcher () {
		PlayerPrefs.SetInt ("adWatched", PlayerPrefs.GetInt ("adWatched") + 1);
	}

	public static int BallCount () {
		// Counts only active objects tagged ball.
		return GameObject.FindGameObjectsWithTag ("ball").Length;
	}

	public static bool CheckForInternetConnection () {
		return Application.internetReachability != NetworkReachability.NotReachable;
	}
}
