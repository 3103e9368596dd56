// The start: one run of the game as a player would play it, with Unity's part done by Scenes and
// the stand-in's frames. Input: the saved game (stars per stage as digits, and the boost stock).
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Step marks a section of the run in the log and Say prints one indented name and value, so the
/// console reads as a transcript of the play.
/// </summary>
public static class Program
{
    /// <summary>
    /// One digit per stage, stage 0 first: stages 0 to 21 hold 3 stars and stage 22 holds none, so
    /// stage 22 is the first without stars.
    /// </summary>
    const string SavedStars = "3333333333333333333333000001" + "0000000000000000000000000000000" + "1";

    static void Step(string title) => Debug.Log("== " + title);
    static void Say(string what, object value) => Debug.Log("   " + what + ": " + value);
    /// <summary>
    /// Gets the active object of that name and its first component of type T. A missing or inactive
    /// object makes Find return null, and the call then throws NullReferenceException, which stops
    /// the run unless it happens inside Engine.Press.
    /// </summary>
    static T Script<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    static void SayMusic()
    {
        AudioSource music = Script<AudioSource>("music");
        Say("music", music.clip.name + " at volume " + music.volume + (music.isPlaying ? ", playing" : ""));
    }

    static void SayLocks()
    {
        string shown = "";
        // Only active objects are found, and lock1 to lock3 exist under both awards canvases, so
        // each name is printed once if either copy is active.
        for (int i = 1; i <= 6; i++)
            if (GameObject.Find("lock" + i)) shown += " lock" + i;
        Say("locks shown", shown.Trim());
    }

    public static void Main(string[] args)
    {
        Step("Boot");
        // The first argument replaces the saved stars and the second, parsed as an int, replaces
        // the stock of each boost; int.Parse throws on anything that is not a number.
        Scenes.Boot(args.Length > 0 ? args[0] : SavedStars, args.Length > 1 ? int.Parse(args[1]) : 2);
        singeltonscript.InitializeAds();
        Script<adscript>("music").InitializeAd();
        // Two calls in a row with both results printed, so any difference between the first and
        // second answer shows in the log.
        Say("interstitial ready", singeltonscript.IsInterestialReady() + ", then " + singeltonscript.IsInterestialReady());
        Engine.Frame();
        SayMusic();

        Step("Options");
        // Scene 0 is built by Scenes.Menu, which puts configscript on the camera object.
        configscript config = Script<configscript>("Main Camera");
        config.SetSoundStatus();
        config.SetTurretSpeedAndOthers();
        Say("turret speed slider", Script<Slider>("Slider").value);
        // Each button is pressed twice, so the music and effects settings end as they began.
        Engine.Press("musicBtn", config.Sound);
        Say("music button", GameObject.Find("musicBtn").GetComponentInChildren<Text>().text);
        SayMusic();
        Engine.Press("musicBtn", config.Sound);
        SayMusic();
        Engine.Press("effBtn", config.SoundEffect);
        Say("effects", helperscript.sEffects);
        Engine.Press("effBtn", config.SoundEffect);
        Say("effects", helperscript.sEffects);
        Script<Slider>("Slider").value = 0.5f;
        config.OnValueChanged(0.5f);
        Say("turret speed", helperscript.cannConn.turretSpeed);
        config.CameraSet();
        Say("camera at " + Screen.width + "x" + Screen.height, Script<Camera>("Main Camera").rect);

        Step("Play stage 22");
        // The stage is chosen before the load because the play scene is built inside LoadLevel
        // itself. LoadLevelCustom also records scene 0 as lastScene.
        helperscript.currentStageIndex = 22;
        helperscript.LoadLevelCustom(1);
        Engine.Frame();
        SayMusic();
        // The load destroyed the menu camera and its configscript, and Scenes.Play made a new one,
        // so the old reference tests false.
        config = Script<configscript>("Main Camera");
        config.SetFeatures();
        foreach (string press in new[] { "shots2", "shots2", "shots2", "lsr", "fireB" })
        {
            // The handler is chosen from the name: lsr gives LaserToggle, fireB gives FireBToggle,
            // and shots2 falls through to Shots2Toggle.
            Engine.Press(press + "Btn", press == "lsr" ? config.LaserToggle : press == "fireB" ? config.FireBToggle : config.Shots2Toggle);
            Say(press + " pressed", helperscript.GetText("featTxt") + ", count " + helperscript.GetText(press + "Count"));
        }
        boomscript boom = Scenes.Explosion("winningBlast");
        Engine.Frame();
        boom.ShowExplodedEnemy();
        Transform camera = GameObject.Find("Main Camera").transform;
        // Runs until the stage reads as won or 100 frames pass. The camera is printed on frames 0,
        // 10, …, 90, so at most ten lines appear.
        for (int frame = 0; frame < 100 && helperscript.GameStatus != 1; frame++)
        {
            Engine.Frame();
            if (frame % 10 == 0) Say("camera", camera.position);
        }
        Say("enemy parts left", GameObject.Find("enemy").transform.childCount + ", sprite " + Script<SpriteRenderer>("body").sprite.name);
        boom.ExplosionEnd();
        Engine.Frames(10);
        Say("camera after the shake", camera.position);
        // Both values are read back from PlayerPrefs, so they show what was saved rather than the
        // working copy.
        Say("stars on stage 22", helperscript.GetConfig().stars[22]);
        Say("double shots in stock", helperscript.GetFeatures(true).CountShots2);
        Engine.Press("awardsBtn", config.AwardsMedals);

        Step("Awards");
        // The lookup below needs the press above to have loaded level 12, which Scenes.Build turns
        // into the awards scene.
        Engine.Frame();
        achievementscript awards = Script<achievementscript>("awards");
        SayLocks();
        Engine.Press("badge1", awards.BtnPressed);
        Say("hooray", helperscript.GetText("hooray"));
        Engine.Press("awardBtn", awards.DynamicBtn);
        Say("medals, bonus level", helperscript.GetBonusLevel());
        SayLocks();
        Engine.Press("medal3", awards.MedalBtnPressed);
        Say("hooray", helperscript.GetText("hooray"));
        Engine.Press("finalBtn", awards.FinalWin);

        Step("Final win");
        Engine.Frames(12);
        Say("medal scale", GameObject.Find("medal").transform.localScale);
        Say("win music playing", Script<AudioSource>("winmusic").isPlaying);
        Engine.Press("quitBtn", Script<finalwinscript>("finalwin").Quit);
        Engine.Frame();
        SayMusic();
    }
}
