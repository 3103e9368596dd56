// Unity's part: the objects of each scene that the scripts look up, with blank placeholder
// sprites, built when a scene is loaded.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// One sprite instance, handed to every explosion that Explosion builds.
    /// </summary>
    public static readonly Sprite ExplodedSprite = new Sprite { name = "exploded" };

    // A fresh start of the game from a saved game: stars per stage as digits, and a stock of each
    // boost.
    public static void Boot(string stars, int stock)
    {
        // Reset clears the objects, PlayerPrefs and time, so the saved game below must be written
        // after it. helperscript's static fields survive the reset and are cleared by hand.
        Engine.Reset();
        helperscript.music = helperscript.sEffects = true;
        helperscript.GameStatus = helperscript.lostStageCount = helperscript.lastScene = helperscript.currentStageIndex = 0;
        helperscript.cannConn = null;
        // A null working copy makes the next GetFeatures(false) read the stock afresh.
        helperscript.SetFeatures(null);
        // Each character minus '0' gives its digit ('3' gives 3) as the star count of stage i; no
        // character is checked.
        for (int i = 0; i < stars.Length; i++) PlayerPrefs.SetInt("stars" + i, stars[i] - '0');
        foreach (string boost in new[] { "CountShots2", "CountLaser2", "CountMissile", "CountFireB" })
            PlayerPrefs.SetInt(boost, stock);
        staticdatascript.InitData();
        // LoadLevel unloads every root object not marked by DontDestroyOnLoad, so this object
        // reaches the scene only if one of its scripts marks it.
        GameObject music = new GameObject("music");
        music.AddComponent<AudioSource>();
        music.AddComponent<singeltonscript>();
        music.AddComponent<adscript>();
        // Set before the first load, so scene 0 is already built through Build.
        Application.onLevelLoaded = Build;
        Application.LoadLevel(0);
    }

    // Each scene opens with its music, title or game.
    public static void Build(int level)
    {
        // Other levels get no objects, but the music call still runs.
        if (level == 0) Menu();
        else if (level == 1) Play();
        else if (level == 12) Awards();
        else if (level == 13) FinalWin();
        singeltonscript.MusicIfAllowed();
    }

    static GameObject Make(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        return go;
    }

    static void Label(string name, string text, Transform parent = null) => Make(name, parent).AddComponent<Text>().text = text;

    /// <summary>
    /// The label is a child named Text, so GetComponentInChildren&lt;Text&gt; on the button finds
    /// it.
    /// </summary>
    static GameObject Button(string name, string label, Transform parent = null)
    {
        GameObject button = Make(name, parent);
        button.AddComponent<Image>().sprite = new Sprite { name = name };
        Label("Text", label, button.transform);
        return button;
    }

    static void Camera()
    {
        GameObject camera = Make("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<configscript>();
        // Each scene makes its own camera, so configscript and PerlinShake last only as long as
        // that scene.
        camera.AddComponent<PerlinShake>();
    }

    static void Menu()
    {
        Camera();
        Button("musicBtn", "On");
        Button("effBtn", "On");
        Make("Slider").AddComponent<Slider>();
        Label("waitTimer", "");
    }

    static void Play()
    {
        Camera();
        Make("cannon").AddComponent<cannonscript>();
        foreach (string boost in new[] { "lsr", "shots2", "lsr2", "missile", "fireB" })
        {
            Button(boost + "Btn", "");
            Label(boost + "Count", "");
        }
        Label("featTxt", "");
        GameObject enemy = Make("enemy");
        foreach (string part in new[] { "body", "helmet", "shield" })
            Make(part, enemy.transform).AddComponent<SpriteRenderer>().sprite = new Sprite { name = part };
        // One object tagged ball, so BallCount gives 1 while it is active.
        Make("ball").tag = "ball";
    }

    // An explosion as the game instantiates it where a ball hits.
    public static boomscript Explosion(string name)
    {
        // The explosion belongs to no scene; its sprite is set before any frame runs its Start.
        boomscript boom = Make(name).AddComponent<boomscript>();
        boom.ExplodedSprite = ExplodedSprite;
        return boom;
    }

    static void Awards()
    {
        // Both canvases hold lock1 to lock3, and GameObject.Find returns the first active match in
        // creation order, which is the badge canvas copy while that canvas is active.
        Transform badges = Make("badgeCanvas").transform, medals = Make("medalCanvas").transform;
        for (int i = 1; i <= 6; i++) Make("lock" + i, badges);
        for (int i = 1; i <= 3; i++) Make("lock" + i, medals);
        string[] badgeNames = { "Bouncer", "Dragon Tamer", "Dragon Hunter", "Adventurer", "King Conqueror", "Sharp Shooter" };
        for (int i = 0; i < badgeNames.Length; i++) Button("badge" + (i + 1), badgeNames[i], badges);
        string[] medalNames = { "Bronze", "Silver", "Gold" };
        for (int i = 0; i < medalNames.Length; i++)
            Button("medal" + (i + 1), medalNames[i], medals).GetComponent<Image>().color = new Color(1, 0.8f - 0.2f * i, 0.2f * i, 1);
        Button("finalBtn", "Final", medals);
        // There are two objects named awardBtn and two named awardBtnTxt; a lookup by name finds
        // the badge canvas copy first unless that canvas is inactive.
        Label("awardBtnTxt", "Medals", Button("awardBtn", "", badges).transform);
        Label("awardBtnTxt", "Awards", Button("awardBtn", "", medals).transform);
        Make("mainBadge").AddComponent<Image>();
        Label("hooray", "");
        Make("awards").AddComponent<achievementscript>();
    }

    static void FinalWin()
    {
        Make("medal").AddComponent<Image>();
        Make("finalwin").AddComponent<finalwinscript>();
    }
}
