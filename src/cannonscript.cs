using UnityEngine;

public class cannonscript : MonoBehaviour {
	public bool isLaserOpen;
	// 1 is a single shot.
	public int shotNumber = 1;

	/// <summary>
	/// The stage is won: 1 star plus one for each ball left, at most 3, never fewer than saved.
	/// </summary>
	public void Won () {
		LastConfig config = helperscript.GetConfig ();
		int stage = helperscript.currentStageIndex;
		int stars = Mathf.Min (1 + helperscript.BallCount (), 3);
		if (stars > config.stars [stage]) {
			config.stars [stage] = stars;
			helperscript.SaveConfig (config);
		}
		helperscript.SaveFeatures ();
	}

	/// <summary>
	/// A shot ended without a win: with balls left play goes on, with none the stage is lost.
	/// </summary>
	public void ManageEnd () {
		helperscript.SaveFeatures ();
		if (helperscript.BallCount () < 1) {
			helperscript.lostStageCount++;
			helperscript.GameStatus = -1;
		}
	}

	public void ConitnueFromTimer () {
		helperscript.GameStatus = 0;
	}
}
