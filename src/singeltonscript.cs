/*
 * Keeps one audio object alive across scene loads and picks its looping track from the loaded
 * level and stage, and also loads and shows interstitial ads. MusicIfAllowed is the entry point:
 * level 1 goes to the game-track logic, and any other level plays the title track. Changing a
 * track always follows the same steps: stop, load the clip from Resources, set the volume to 0.3,
 * then play. If the right clip is already set, only a zero volume is restored. The ad side is
 * driven by InitializeAds, then RequestInterstitial; ShowInt shows the ad only once it has loaded.
 */
using System;
using System.Runtime;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;


public class singeltonscript : MonoBehaviour {
    static private singeltonscript _instance;
    private static bool IsPlaying;
    private static bool IsAllowed = true;
    /// <summary>
    /// Looks the object up lazily when Awake has not set it yet; it can still return null if no
    /// such object exists, which is why callers check for null.
    /// </summary>
    public static singeltonscript instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType<singeltonscript>();
                if (_instance != null) {
                    DontDestroyOnLoad(_instance.gameObject);
                }
            }
            return _instance;
        }
    }
    /// <summary>
    /// The first copy claims the static slot and survives scene loads; any later copy destroys its
    /// own game object, so only one audio source plays.
    /// </summary>
    void Awake() {
        if (_instance == null) {
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else if (this != _instance) {
            Destroy(gameObject);
        }
    }


    public static void StopMusic() {
        IsAllowed = false;
        IsPlaying = false;
        if (instance != null) {
            instance.audio.Stop();
        }
    }
    /// <summary>
    /// The clip keeps playing at zero volume, so unmuting resumes it rather than restarting it.
    /// </summary>
    public static void MuteMusic() {
        if (instance != null) {
            instance.audio.volume = 0f;
        }
    }

    public static void UnMuteIfAllowed() {
        if (helperscript.music) {
            UnMuteMusic();
        }
    }
    static void UnMuteMusic() {
        if (instance != null) {
            // Every track comes back at the 0.3 it starts at, the title track as well as the others.
            if (instance.audio.clip.name == "drm") {
                instance.audio.volume = 0.3f;
            }
            else {
                instance.audio.volume = 0.3f;
            }
        }
    }

    /// <summary>
    /// Has no null check of its own, so it is only reached after a caller has checked the instance.
    /// </summary>
    static void StartMusic() {
        IsAllowed = true;
        instance.audio.Play();
    }

    static void GameMusicIfAllowed() {
        if (helperscript.music) {
            // Index 30 and above switch to "jungle"; for example, 29 gets "Bounce&Bang" and 30
            // gets "jungle".
            if (helperscript.currentStageIndex > 29) {
                if ((instance != null) && (instance.audio != null)) {
                    if (instance.audio.clip.name != "jungle") {
                        StopMusic();
                        instance.audio.clip = Resources.Load("jungle") as AudioClip;
                        instance.audio.volume = 0.3f;
                        StartMusic();
                    }
                    else if (instance.audio.clip.name == "jungle") {
                        // An exact comparison works because MuteMusic writes exactly 0f.
                        if (instance.audio.volume == 0) {
                            instance.audio.volume = 0.3f;
                        }
                    }
                }
            }
            else {
                if ((instance != null) && (instance.audio.clip.name != "Bounce&Bang")) {
                    StopMusic();
                    instance.audio.clip = Resources.Load("Bounce&Bang") as AudioClip;
                    instance.audio.volume = 0.3f;
                    StartMusic();
                }
                else if ((instance != null) && (instance.audio.clip.name == "Bounce&Bang")) {
                    if (instance.audio.volume == 0) {
                        instance.audio.volume = 0.3f;
                    }
                }
            }
        }
    }

    public static void MusicIfAllowed() {
        if (Application.loadedLevel == 1) {
            GameMusicIfAllowed();
        }
        else {
            TitleMusic();
        }
    }
    static void TitleMusic() {
        if ((instance != null) && (instance.audio != null)) {
            // The null test comes first so that the name is never read from a missing clip.
            if ((instance.audio.clip == null) || (instance.audio.clip.name != "drm")) {
                StopMusic();
                instance.audio.clip = Resources.Load("drm") as AudioClip;
                // The title clip is loaded and started even when music is off, just muted, so a
                // later unmute only needs to raise the volume.
                if (helperscript.music) {
                    instance.audio.volume = 0.3f;
                }
                else {
                    MuteMusic();
                }
                StartMusic();
                instance.audio.loop = true;
            }
            else {
                UnMuteIfAllowed();
            }
        }
        else {
            UnMuteIfAllowed();
        }
    }

    /// <summary>
    /// Replaced by each RequestInterstitial call, so only the latest request can be shown.
    /// </summary>
    static private GoogleMobileAds.Api.InterstitialAd interstitial;

    public static void InitializeAds() {

        Debug.Log("inint ads");
        string APP_ID = "YOUR_ADMOB_APP_ID";
        GoogleMobileAds.Api.MobileAds.Initialize(APP_ID);

    }
    public static void RequestInterstitial() {
        Debug.Log("req init");
        string INTERSTITIAL_ID = "YOUR_ADMOB_INTERSTITIAL_ID";
        interstitial = new GoogleMobileAds.Api.InterstitialAd(INTERSTITIAL_ID);
        GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }
    /// <summary>
    /// When no ad exists yet, this starts a request and reports false; later calls report whether
    /// that ad has finished loading.
    /// </summary>
    public static bool IsInterestialReady() {
        if (interstitial != null) {
            return interstitial.IsLoaded();
        }
        else {
            RequestInterstitial();
            return false;
        }
    }
    /// <summary>
    /// Does nothing until the ad has loaded; after a show, adStageCount restarts at 0.
    /// </summary>
    public static void ShowInt(string screen) {
        if ((interstitial != null) && (interstitial.IsLoaded())) {
            helperscript.LogEvent("Ad", screen, "Interestial");
            interstitial.Show();
            helperscript.adStageCount = 0;
        }
    }
}
