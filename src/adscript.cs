/*
 * Wraps Unity Ads. It initializes the SDK, reports readiness for two placements, and shows either
 * a rewarded placement or a forced one. Before each show it stamps helperscript.lastAdDT with the
 * current time and clears helperscript.vidRejected. Only the rewarded placement routes its result
 * to HandleShowResult. Callers assign callback before calling ShowAd.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;  
using UnityEngine.Advertisements;
 
public class adscript : MonoBehaviour
{
    /// <summary>
    /// Run by HandleShowResult only when the rewarded video reports Finished; if it is null,
    /// nothing is run.
    /// </summary>
    public System.Action callback;
    public ShowOptions options;
    public System.Action callbackfailed;
    private bool testMode = false;
    private string gameId = "YOUR_UNITY_ADS_GAME_ID";
    public string placementId = "rewardedVideo";
    public string placementIdForced="video";

    public void InitializeAd(){
		Debug.Log("adinit");
		if (Advertisement.isSupported) {
			Advertisement.Initialize(gameId, testMode);
		}
		Advertisement.IsReady(placementId);
    }

    public bool IsReady(){
        return Advertisement.IsReady(placementId);
    }

    public bool IsForcedAdReady(){
        return Advertisement.IsReady(placementIdForced);
    }

    public void ShowForcedAd(){
		helperscript.lastAdDT=System.DateTime.Now;
        // No resultCallback is set, so a forced ad never reaches HandleShowResult or callback.
        options=new ShowOptions();
		helperscript.lastAdDT=System.DateTime.Now;
		Advertisement.Show(placementIdForced, options);
		helperscript.vidRejected=false;
    }

    public void ShowAd(){
		helperscript.lastAdDT = System.DateTime.Now;
        options=new ShowOptions();
        options.resultCallback=HandleShowResult;
        Advertisement.Show(placementId, options);
        // This runs right after Show is requested, not after the video finishes.
        helperscript.MarkAdWatcher();
		helperscript.vidRejected=false;
    }

    /// <summary>
    /// A skip only logs and a failure does nothing, so callbackfailed is never invoked here.
    /// </summary>
    public void HandleShowResult (ShowResult result) {
		if (result == ShowResult.Finished) {
			if(callback!=null){
				callback.Invoke();
			}
		} else if (result == ShowResult.Skipped) {
			Debug.LogWarning ("Video was skipped - Do NOT reward the player");
			helperscript.LogScreen("Video was skipped - Do NOT reward the player");
		} else if (result == ShowResult.Failed) {
		}
	}

}
