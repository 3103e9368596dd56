/*
 * Handles the options and in-game menus: a turret speed slider, letterboxing of the camera
 * viewport, music and effect switches, a free laser switch and four consumable power-ups, scene
 * changes, and links to external pages. Almost all state is static on helperscript (cannConn,
 * music, sEffects, appStore, GameStatus), and UI buttons are looked up by name on each call, with
 * a button's branch skipped when it is absent. Each power-up handler takes a Features copy from
 * helperscript.GetFeatures(false), changes flags and counts, shows a status in featTxt and hands
 * the copy back through helperscript.SetFeatures. This class's own SetFeatures only repaints the
 * buttons from that state. Active buttons are tinted opaque orange and inactive ones translucent
 * black.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Holds no fields of its own, so all of its state lives in static members elsewhere; CameraSet
/// also requires a Camera component on the same GameObject.
/// </summary>
public class configscript : MonoBehaviour {

    //########################Sliders

    public void OnValueChanged(float newValue)
    {

        // Creates the default cannon settings on first use so the speed write below has a target;
        // SetTurretSpeedAndOthers does the same before reading the speed.
        if (helperscript.cannConn == null)
            helperscript.cannConn = helperscript.DefaultCannon(1);
        // A slider value of exactly zero is raised to 0.1 so the stored turret speed is never
        // zero; every other value passes through unchanged.
        if (newValue == 0.0f)
            newValue = 0.1f;

        helperscript.cannConn.turretSpeed = newValue;

    }
    //########################Display
    public void CameraSet()
    {

        // The target shape is a 10:17 portrait ratio of width over height, about 0.588.
        float targetaspect = 10f / 17.0f;
        float windowaspect = (float)Screen.width / (float)Screen.height;
        // Example: a 1080x1920 screen gives windowaspect 0.5625 and scaleheight about 0.956, so
        // the first branch keeps full width with height 0.956 and y about 0.022. A 1200x1600
        // screen gives 1.275, so the second branch uses width 1/1.275 ≈ 0.784 and x ≈ 0.108.
        float scaleheight = windowaspect / targetaspect;

        Camera camera = GetComponent<Camera>();

        // The screen is narrower than the target, so full width is kept and equal bars are left
        // above and below.
        if (scaleheight < 1.0f)
        {
            Rect rect = camera.rect;

            rect.width = 1.0f;
            rect.height = scaleheight;
            rect.x = 0;
            rect.y = (1.0f - scaleheight) / 2.0f;
            camera.rect = rect;
        }
        else// add pillarbox
        {
            // A scaleheight of exactly 1 also lands here and produces a full-screen rect.
            float scalewidth = 1.0f / scaleheight;

            Rect rect = camera.rect;

            rect.width = scalewidth;
            rect.height = 1.0f;
            rect.x = (1.0f - scalewidth) / 2.0f;
            rect.y = 0;

            camera.rect = rect;
        }


    }

    //#########################Sound
    public void SetSoundStatus()
    {

        // Only relabels musicBtn and effBtn from the current flags; nothing is toggled.
        if (helperscript.music)
            helperscript.SetButtonValue("musicBtn", "On");
        else
            helperscript.SetButtonValue("musicBtn", "Off");

        if (helperscript.sEffects)
            helperscript.SetButtonValue("effBtn", "On");
        else
            helperscript.SetButtonValue("effBtn", "Off");

    }


    /// <summary>
    /// The laser costs no count, unlike the other power-ups. Its live state is the cannon's
    /// isLaserOpen, and feat.Laser is set to match it.
    /// </summary>
    public void LaserToggle()
    {
        GameObject go = GameObject.Find("lsrBtn");
        // Features is read even when the button is missing, and that unchanged copy is still
        // written back at the end.
        Features feat = helperscript.GetFeatures(false);
        if (go != null)
        {
            helperscript.SetText("featTxt", string.Empty);
            Color col = go.GetComponent<Image>().color;
            helperscript.SetText("featTxt", string.Empty);
            // Requires an object named cannon that carries a cannonscript.
            cannonscript cs = GameObject.Find("cannon").GetComponent<cannonscript>();
            if (cs.isLaserOpen)
            {
                helperscript.LogEvent("Gameplay", "Laser", "DeActivate");
                go.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.5f);
                feat.Laser = false;
                cs.isLaserOpen = false;
            }
            else
            {
                helperscript.LogEvent("Gameplay", "Laser", "Activate");
                go.GetComponent<Image>().color = new Color(1f, .5f, 0f, 1f);
                feat.Laser = true;
                cs.isLaserOpen = true;
                helperscript.SetText("featTxt", "Activated");
                helperscript.SetTextColor("featTxt", Color.green);
            }
        }
        helperscript.SetFeatures(feat);
    }

    public void Shots2Toggle()
    {

        // Double shots can only be switched while the cannon fires a single shot (shotNumber 1);
        // in any other case the Features copy is written back unchanged.
        GameObject go = GameObject.Find("shots2Btn");
        if (go != null)
        {
            helperscript.SetText("featTxt", string.Empty);
            Features feat = helperscript.GetFeatures(false);

            cannonscript cs = GameObject.Find("cannon").GetComponent<cannonscript>();

            if (cs.shotNumber == 1)
            {

                // Switching off compares the working count with the count from GetFeatures(true).
                // Example: with a count of 3, activating leaves a working count of 2. If the
                // GetFeatures(true) copy still reads 3, the press clears the flag and refunds one,
                // back to 3. Once that copy also reads 2, the feature stays on and only the
                // "already activated" message shows.
                if (feat.IsShots2 == true)
                {

                    Features stored = helperscript.GetFeatures(true);
                    if (stored.CountShots2 == feat.CountShots2)
                    {
                        helperscript.SetFeatures(feat);
                        helperscript.SetText("featTxt", "Double shots already activated!");
                        helperscript.SetTextColor("featTxt", Color.red);
                    }
                    else
                    {
                        go.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.5f);


                        feat.IsShots2 = false;
                        feat.CountShots2 += 1;
                        helperscript.SetText("featTxt", string.Empty);
                    }
                }
                else
                {

                    // Activation spends one count. With none left, the player is pointed to the
                    // market instead.
                    if (feat.CountShots2 > 0)
                    {
                        helperscript.LogEvent("Gameplay", "DoubleShots", "Activate");
                        go.GetComponent<Image>().color = new Color(1f, .5f, 0f, 1f);
                        feat.IsShots2 = true;
                        feat.CountShots2 -= 1;
                        helperscript.SetText("featTxt", "Activated");
                        helperscript.SetTextColor("featTxt", Color.green);
                    }
                    else
                    {
                        helperscript.SetText("featTxt", "Get it from Market");
                        helperscript.SetTextColor("featTxt", Color.red);
                    }
                }
                // The count label is refreshed after every branch, including the refused ones.
                helperscript.SetText("shots2Count", feat.CountShots2.ToString());

            }
            helperscript.SetFeatures(feat);
        }
    }

    /// <summary>
    /// Runs the same spend and refund cycle as Shots2Toggle, for double laser, but without the
    /// single-shot condition.
    /// </summary>
    public void Laser2Toggle()
    {

        GameObject go = GameObject.Find("lsr2Btn");
        if (go != null)
        {
            helperscript.SetText("featTxt", string.Empty);
            Features feat = helperscript.GetFeatures(false);
            cannonscript cs = GameObject.Find("cannon").GetComponent<cannonscript>();

            if (feat.IsLaser2 == true)
            {

                Features stored = helperscript.GetFeatures(true);
                if (stored.CountLaser2 == feat.CountLaser2)
                {
                    helperscript.SetFeatures(feat);
                    helperscript.SetText("featTxt", "Double laser already activated!");
                    helperscript.SetTextColor("featTxt", Color.red);
                }
                else
                {
                    go.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.5f);
                    feat.IsLaser2 = false;
                    feat.CountLaser2 += 1;
                    helperscript.SetText("featTxt", string.Empty);
                }

            }
            else
            {
                if (feat.CountLaser2 > 0)
                {
                    helperscript.LogEvent("Gameplay", "DoubleLaser", "Activate");
                    go.GetComponent<Image>().color = new Color(1f, .5f, 0f, 1f);
                    feat.IsLaser2 = true;
                    feat.CountLaser2 -= 1;
                    helperscript.SetText("featTxt", "Activated");
                    helperscript.SetTextColor("featTxt", Color.green);
                }
                else
                {
                    helperscript.SetText("featTxt", "Get it from Market");
                    helperscript.SetTextColor("featTxt", Color.red);
                }
            }
            // The label and the written-back Features are updated whichever branch ran.
            helperscript.SetText("lsr2Count", feat.CountLaser2.ToString());
            helperscript.SetFeatures(feat);
        }
    }
    /// <summary>
    /// Runs the same spend and refund cycle for missiles, keyed on IsMissile, CountMissile and the
    /// missileCount label.
    /// </summary>
    public void MissileToggle()
    {

        GameObject go = GameObject.Find("missileBtn");
        if (go != null)
        {

            helperscript.SetText("featTxt", string.Empty);
            Features feat = helperscript.GetFeatures(false);

            cannonscript cs = GameObject.Find("cannon").GetComponent<cannonscript>();
            if (feat.IsMissile == true)
            {
                Features stored = helperscript.GetFeatures(true);
                if (stored.CountMissile == feat.CountMissile)
                {
                    helperscript.SetFeatures(feat);
                    helperscript.SetText("featTxt", "Missile already activated!");
                    helperscript.SetTextColor("featTxt", Color.red);
                }
                else
                {
                    go.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.5f);
                    feat.IsMissile = false;
                    feat.CountMissile += 1;
                    helperscript.SetText("featTxt", string.Empty);
                }
            }
            else
            {
                if (feat.CountMissile > 0)
                {
                    helperscript.LogEvent("Gameplay", "Missile", "Activate");
                    go.GetComponent<Image>().color = new Color(1f, .5f, 0f, 1f);
                    feat.IsMissile = true;
                    feat.CountMissile -= 1;
                    helperscript.SetText("featTxt", "Activated");
                    helperscript.SetTextColor("featTxt", Color.green);
                }
                else
                {
                    helperscript.SetText("featTxt", "Get it from Market");
                    helperscript.SetTextColor("featTxt", Color.red);
                }


            }
            helperscript.SetText("missileCount", feat.CountMissile.ToString());

            helperscript.SetFeatures(feat);
        }
    }
    /// <summary>
    /// Runs the same spend and refund cycle for fireballs, keyed on IsFireB, CountFireB and the
    /// fireBCount label.
    /// </summary>
    public void FireBToggle()
    {

        GameObject go = GameObject.Find("fireBBtn");
        if (go != null)
        {
            helperscript.SetText("featTxt", string.Empty);
            Features feat = helperscript.GetFeatures(false);
            cannonscript cs = GameObject.Find("cannon").GetComponent<cannonscript>();
            if (feat.IsFireB == true)
            {
                Features stored = helperscript.GetFeatures(true);
                if (stored.CountFireB == feat.CountFireB)
                {
                    helperscript.SetFeatures(feat);
                    helperscript.SetText("featTxt", "Fireball already activated!");
                    helperscript.SetTextColor("featTxt", Color.red);
                }
                else
                {
                    go.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.5f);
                    feat.IsFireB = false;
                    feat.CountFireB += 1;
                    helperscript.SetText("featTxt", string.Empty);
                }

            }
            else
            {
                if (feat.CountFireB > 0)
                {
                    helperscript.LogEvent("Gameplay", "FireBall", "Activate");
                    go.GetComponent<Image>().color = new Color(1f, .5f, 0f, 1f);
                    feat.IsFireB = true;
                    feat.CountFireB -= 1;
                    helperscript.SetText("featTxt", "Activated");
                    helperscript.SetTextColor("featTxt", Color.green);
                }
                else
                {
                    helperscript.SetText("featTxt", "Get it from Market");
                    helperscript.SetTextColor("featTxt", Color.red);
                }
            }
            helperscript.SetText("fireBCount", feat.CountFireB.ToString());
            helperscript.SetFeatures(feat);
        }
    }

    public void MainMenu()
    {
        // Time scale is reset to 1 before anything else, so both the reloaded scene and resumed
        // play run at normal speed.
        Time.timeScale = 1;
        singeltonscript.MusicIfAllowed();
        helperscript.GameStatus = -1;

        // With fewer than one ball left, scene 0 is loaded. Otherwise play continues through the
        // cannon's timer continuation, and GameStatus keeps the -1 set just above in both cases.
        if (helperscript.BallCount() < 1)
        {
            helperscript.LoadLevelCustom(0);
        }
        else
        {
            cannonscript cs = GameObject.Find("cannon").GetComponent<cannonscript>();
            if (cs != null)
                cs.ConitnueFromTimer();
        }
    }

    /// <summary>
    /// Repaints the power-up buttons and count labels from the current state without changing it.
    /// The laser button follows the cannon's isLaserOpen, while the others follow the flags in the
    /// Features copy.
    /// </summary>
    public void SetFeatures()
    {

        GameObject go = GameObject.Find("lsrBtn");
        // One Features copy serves all four consumable buttons; only the laser branch also needs
        // the cannon object.
        Features feat = helperscript.GetFeatures(false);
        if (go != null)
        {
            cannonscript cs = GameObject.Find("cannon").GetComponent<cannonscript>();
            if (cs.isLaserOpen)
            {
                go.GetComponent<Image>().color = new Color(1f, .5f, 0f, 1f);
            }
            else
            {
                go.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.5f);
            }

        }
        go = GameObject.Find("shots2Btn");

        if (go != null)
        {
            if (feat.IsShots2)
            {
                go.GetComponent<Image>().color = new Color(1f, .5f, 0f, 1f);
            }
            else
            {
                go.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.5f);
            }
            helperscript.SetText("shots2Count", feat.CountShots2.ToString());
        }

        go = GameObject.Find("lsr2Btn");

        if (go != null)
        {
            if (feat.IsLaser2)
            {
                go.GetComponent<Image>().color = new Color(1f, .5f, 0f, 1f);
            }
            else
            {
                go.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.5f);
            }
            helperscript.SetText("lsr2Count", feat.CountLaser2.ToString());
        }
        go = GameObject.Find("missileBtn");

        if (go != null)
        {
            if (feat.IsMissile)
            {
                go.GetComponent<Image>().color = new Color(1f, .5f, 0f, 1f);
            }
            else
            {
                go.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.5f);
            }
            helperscript.SetText("missileCount", feat.CountMissile.ToString());
        }


        go = GameObject.Find("fireBBtn");

        if (go != null)
        {
            if (feat.IsFireB)
            {
                go.GetComponent<Image>().color = new Color(1f, .5f, 0f, 1f);
            }
            else
            {
                go.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.5f);
            }
            helperscript.SetText("fireBCount", feat.CountFireB.ToString());
        }

    }

    /// <summary>
    /// Logs the screen visit before opening the external page, the same order every link method
    /// here follows.
    /// </summary>
    public void FB()
    {
        helperscript.LogScreen("Facebook Visit");
        Application.OpenURL("https://www.facebook.com/ExampleStudioGames/");
    }

    public void StoreLinkManage()
    {
        // Chooses the store page by exact, case-sensitive comparison of helperscript.appStore; any
        // unmatched value, null included, falls through to Store2.
        if (helperscript.appStore == "slide")
            Store();
        else if (helperscript.appStore == "getjar")
            StoreGetJar();
        else if (helperscript.appStore == "aptoide")
            StoreAptoide();
        else if (helperscript.appStore == "bemobi")
            Storebemobi();
        else if (helperscript.appStore == "amazon")
            StoreAmazon();
        else if (helperscript.appStore == "uptodown")
            StoreUptodown();
        else
            Store2();
    }


    /// <summary>
    /// Each store method pairs one screen log name with one fixed external address and has no other
    /// effect.
    /// </summary>
    public void Store()
    {
        helperscript.LogScreen("Slidemestore Visit");
        Application.OpenURL("http://slideme.org/application/bounce-n-bang");
    }
    public void PrivacyPolicy()
    {
        helperscript.LogScreen("PrivacyPolicy Visit");
        Application.OpenURL("http://studio.example/privacy.html");
    }
    public void Store2()
    {
        helperscript.LogScreen("Playstore Visit");
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.BnB&utm_source=In_Game_Rating&utm_term=testing&utm_campaign=In-Game");
    }
    public void StoreAmazon()
    {
        helperscript.LogScreen("Amazon Visit");
        Application.OpenURL("https://www.amazon.com/Example-Studio-Bounce-N-Bang/dp/B074HRN8R3");
    }
    public void StoreUptodown()
    {
        helperscript.LogScreen("UpToDown Visit");
        Application.OpenURL("https://bounce-n-bang-free-physics-puzzle-challenge.en.uptodown.com/android");
    }
    public void StoreGetJar()
    {
        helperscript.LogScreen("GetJar Visit");
        Application.OpenURL("https://www.getjar.com/categories/all-games/brain-training-games/Bounce-N-Bang-physics-puzzle-game-942079");
    }
    public void StoreAptoide()
    {
        helperscript.LogScreen("Aptoide Visit");
        Application.OpenURL("https://bounce-n-bang.en.aptoide.com/?utm_source=developer&utm_medium=badge&utm_campaign=partner-embed");
    }
    public void Storebemobi()
    {
        helperscript.LogScreen("Bemobi Visit");
        Application.OpenURL("http://android.oms.apps.bemobi.com/en_us/bounce_n_bang_free_physics_puzzles.html?pos=1");
    }

    /// <summary>
    /// Sync the slider to the stored speed, creating the default cannon configuration first as
    /// OnValueChanged does.
    /// </summary>
    public void SetTurretSpeedAndOthers()
    {
        GameObject go = GameObject.Find("Slider");
        if (helperscript.cannConn == null)
            helperscript.cannConn = helperscript.DefaultCannon(1);

        // If no object named Slider exists, only the default-configuration step above takes
        // effect.
        if (go != null)
            go.GetComponent<Slider>().value = helperscript.cannConn.turretSpeed;

    }

    public void SoundEffect()
    {
        // Flips the effects flag, logs the new state and relabels effBtn to match.
        if (helperscript.sEffects)
        {
            helperscript.LogEvent("Options", "Effects", "Off");
            helperscript.sEffects = false;
            helperscript.SetButtonValue("effBtn", "Off");
        }
        else
        {
            helperscript.LogEvent("Options", "Effects", "On");
            helperscript.sEffects = true;
            helperscript.SetButtonValue("effBtn", "On");
        }
        // The click plays after the flag has already changed.
        musicscript.Play("click", 1.0f);

    }

    public void GetFeatures()
    {
        // Despite sharing a name with helperscript.GetFeatures, this method only plays a click and
        // loads scene 9.
        musicscript.Play("click", 1.0f);
        helperscript.LoadLevelCustom(9);

    }

    public void LeaderBoard()
    {
        // Scene 10 is only loaded when helperscript reports a connection. Otherwise a red notice
        // appears in waitTimer, and no click plays.
        bool connect = helperscript.CheckForInternetConnection();
        if (connect)
        {
            musicscript.Play("click", 1.0f);
            helperscript.LoadLevelCustom(10);
        }
        else
        {
            helperscript.SetText("waitTimer", "Please Connect to internet");
            helperscript.SetTextColor("waitTimer", Color.red);

        }
    }

    public void AwardsMedals()
    {
        // Loads scene 12, the same scene finalwinscript's Medal button opens.
        musicscript.Play("click", 1.0f);
        helperscript.LoadLevelCustom(12);

    }

    public void Sound()
    {
        // Turning music off mutes it at once through singeltonscript. Turning it on sets the flag
        // first and then calls MusicIfAllowed, the same call MainMenu makes.
        if (helperscript.music)
        {

            helperscript.music = false;
            helperscript.LogEvent("Options", "Music", "Off");
            helperscript.SetButtonValue("musicBtn", "Off");
            singeltonscript.MuteMusic();
        }
        else
        {
            helperscript.LogEvent("Options", "Music", "On");
            helperscript.music = true;
            helperscript.SetButtonValue("musicBtn", "On");
            singeltonscript.MusicIfAllowed();
        }
        // The click plays in both branches after the music state has been switched.
        musicscript.Play("click", 1.0f);

    }
}
