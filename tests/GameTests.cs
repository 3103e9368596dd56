/*
 * Drives the game's scripts through whole scenes with xUnit. Each test boots the game with a star
 * string and a boost stock, loads a scene by index, advances frames, then presses buttons or calls
 * the scripts' public methods. It checks the text shown, which objects exist, colours, saved stars
 * and the loaded level. Play and Awards wrap the boot, load and frame steps for scene 1 and scene
 * 12, and every lookup goes through GameObject.Find by object name. Static state such as
 * helperscript.GameStatus, helperscript.appStore and PlayerPrefs carries over between tests.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The scripts share static state, as in Unity: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    // Stars on stages 0 to 22 and 27.
    const string Stars = "33333333333333333333333" + "00001";

    /// <summary>
    /// Looks up the named object and returns its component of type T.
    /// </summary>
    static T Script<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
    static string Text(string name) => helperscript.GetText(name);
    /// <summary>
    /// Relies on UnityEngine.Object's implicit bool conversion, so a name that GameObject.Find
    /// cannot find reads as false.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name);
    static string Label(string button) => GameObject.Find(button).GetComponentInChildren<Text>().text;

    /// <summary>
    /// The stage index must be set before scene 1 loads so the level builds that stage. One frame
    /// then runs the scene's start-up before the camera's configscript is returned.
    /// </summary>
    static configscript Play(string stars, int stage, int stock)
    {
        Scenes.Boot(stars, stock);
        helperscript.currentStageIndex = stage;
        helperscript.LoadLevelCustom(1);
        Engine.Frame();
        return Script<configscript>("Main Camera");
    }

    /// <summary>
    /// Loads scene 12 with no boost stock and runs one frame so the awards script has set its locks
    /// before it is returned.
    /// </summary>
    static achievementscript Awards(string stars)
    {
        Scenes.Boot(stars, 0);
        helperscript.LoadLevelCustom(12);
        Engine.Frame();
        return Script<achievementscript>("awards");
    }

    /// <summary>
    /// Destroy takes effect at the end of a frame, so the frame after it is what makes the ball
    /// count as gone.
    /// </summary>
    static void LoseBall()
    {
        UnityEngine.Object.Destroy(GameObject.Find("ball"));
        Engine.Frame();
    }

    [Fact]
    public void AwardsOpenOnBadgesAndSwitchToMedalsAndTheFinalWin()
    {
        achievementscript awards = Awards(Stars);
        // With Stars, locks 1 to 4 are expected hidden and locks 5 and 6 shown. Each badge press
        // sets the hooray text and copies that badge's sprite onto mainBadge.
        Assert.Equal(new[] { false, false, false, false, true, true }, Array.ConvertAll(new[] { 1, 2, 3, 4, 5, 6 }, i => Shown("lock" + i)));
        Engine.Press("badge1", awards.BtnPressed);
        Assert.Equal("Wow you bounce pretty great!", Text("hooray"));
        Engine.Press("badge6", awards.BtnPressed);
        Assert.Equal("Hooray! you are a Sharp Shooter", Text("hooray"));
        Assert.Same(Script<Image>("badge6").sprite, Script<Image>("mainBadge").sprite);

        // DynamicBtn switches to medals: badges hide, lock1 clears, lock2 stays, and finalBtn is
        // expected hidden with this star set.
        Engine.Press("awardBtn", awards.DynamicBtn);
        Assert.False(Shown("badge1"));
        Assert.False(Shown("lock1"));
        Assert.True(Shown("lock2"));
        Assert.False(Shown("finalBtn"));
        Engine.Press("medal3", awards.MedalBtnPressed);
        Assert.Equal("Holder of Gold medal", Text("hooray"));
        Assert.Equal(Script<Image>("medal3").color, Script<Image>("mainBadge").color);

        // FinalWin is expected to load scene 13, which the final-win tests below also start from.
        awards.FinalWin();
        Assert.Equal(13, Application.loadedLevel);
    }

    [Fact]
    public void AwardLocksFollowProgressNestedStarChecksAndBonusLevel()
    {
        // 60 threes with stages 5 and 27 set to '0'. The test expects locks 2, 4, 5 and 6 to stay
        // and locks 1 and 3 to clear.
        char[] stars = new string('3', 60).ToCharArray();
        stars[5] = stars[27] = '0';
        achievementscript awards = Awards(new string(stars));
        Assert.Equal(new[] { false, true, false, true, true, true }, Array.ConvertAll(new[] { 1, 2, 3, 4, 5, 6 }, i => Shown("lock" + i)));

        awards.Medals();
        // Medals() is expected to report bonus level 2 for these stars, clear medal locks 1 and 2,
        // keep lock3 and show finalBtn.
        Assert.Equal(2, helperscript.GetBonusLevel());
        Assert.Equal(new[] { false, false, true }, Array.ConvertAll(new[] { 1, 2, 3 }, i => Shown("lock" + i)));
        Assert.True(Shown("finalBtn"));

        // DynamicBtn is expected to go back to badges once its caption reads AWARDS, which is why
        // the caption is set by hand first.
        Script<Text>("awardBtnTxt").text = "AWARDS";
        awards.DynamicBtn();
        Assert.True(Shown("badge1"));
    }

    [Fact]
    public void AwardsMenuGoesBackWhereThePlayerCameFromExceptTheFinalWin()
    {
        // Entered from the play scene, Menu is expected to return to scene 1. Entered from the
        // final win through Medal, it goes to scene 0 instead.
        Play(Stars, 0, 0).AwardsMedals();
        Engine.Frame();
        Script<achievementscript>("awards").Menu();
        Assert.Equal(1, Application.loadedLevel);

        helperscript.LoadLevelCustom(13);
        Script<finalwinscript>("finalwin").Medal();
        Engine.Frame();
        Script<achievementscript>("awards").Menu();
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void FinalWinGrowsTheMedalToFullSizeWithWinMusic()
    {
        Scenes.Boot(Stars, 0);
        helperscript.LoadLevelCustom(13);
        Transform medal = GameObject.Find("medal").transform;
        // z is 2 so the check can see that only x and y grow. After 5 frames x is between 0.1 and
        // 0.9, and after 15 frames the scale is expected to be exactly (1, 1, 2).
        medal.localScale = new Vector3(0, 0, 2);
        Engine.Frames(5);
        Assert.InRange(medal.localScale.x, 0.1f, 0.9f);
        Engine.Frames(10);
        Assert.Equal(new Vector3(1, 1, 2), medal.localScale);
        Assert.True(Script<AudioSource>("winmusic").isPlaying);

        Script<finalwinscript>("finalwin").Quit();
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void WinningExplosionShakesTheCameraFadesInTheEnemyAndSavesTheStars()
    {
        // Stages 0 to 21 have three stars and stage 22 has none, so the two stars saved by this
        // win and the cleared lock3 in awards are visible.
        Play("3333333333333333333333" + "000001", 22, 0);
        Transform camera = GameObject.Find("Main Camera").transform;
        boomscript boom = Scenes.Explosion("winningBlast");
        Engine.Frame();
        boom.ShowExplodedEnemy();
        Engine.Frame();
        // A camera off the origin shows the shake. The enemy keeps one child, and its body takes
        // the exploded sprite at a partial alpha between 0.01 and 0.5.
        Assert.NotEqual(new Vector3(0, 0, 0), camera.position);
        Assert.Equal(1, GameObject.Find("enemy").transform.childCount);
        SpriteRenderer body = Script<SpriteRenderer>("body");
        Assert.Same(Scenes.ExplodedSprite, body.sprite);
        Assert.InRange(body.color.a, 0.01f, 0.5f);

        // Frames run until the stage reports a win (status 1), capped at 100 so a failure ends
        // instead of looping.
        for (int i = 0; i < 100 && helperscript.GameStatus != 1; i++) Engine.Frame();
        Assert.Equal(1, helperscript.GameStatus);
        boom.ExplosionEnd();
        // Fifty frames after ExplosionEnd, the camera is expected back at the origin with no
        // rotation and the blast object removed.
        Engine.Frames(50);
        Assert.Equal(new Vector3(0, 0, 0), camera.position);
        Assert.Equal(new Vector3(0, 0, 0), camera.localEulerAngles);
        Assert.False(Shown("winningBlast"));
        Assert.Equal(2, helperscript.GetConfig().stars[22]);

        helperscript.LoadLevelCustom(12);
        Engine.Frame();
        Assert.False(Shown("lock3"));
    }

    [Fact]
    public void ExplosionEndGoesOnWithBallsLosesWithoutAndOnlyTheWinningBlastReports()
    {
        Play(Stars, 22, 0);
        // With the ball still in play, ending the winning blast leaves GameStatus at 0.
        Scenes.Explosion("winningBlast").ExplosionEnd();
        Engine.Frame();
        Assert.Equal(0, helperscript.GameStatus);

        LoseBall();
        boomscript blast = Scenes.Explosion("winningBlast");
        // After the ball is lost, ending a small clone explosion leaves lostStageCount at 0. Only
        // the winning blast's end counts the loss and sets status to -1.
        Scenes.Explosion("smallExp(Clone)").ExplosionEnd();
        Assert.Equal(0, helperscript.lostStageCount);
        blast.ExplosionEnd();
        Engine.Frame();
        Assert.Equal(1, helperscript.lostStageCount);
        Assert.Equal(-1, helperscript.GameStatus);

        // With status forced to 1, ending a small explosion is expected to leave stars[22] at 3.
        helperscript.GameStatus = 1;
        Scenes.Explosion("smallExp(Clone)").ExplosionEnd();
        Assert.Equal(3, helperscript.GetConfig().stars[22]);
    }

    [Fact]
    public void BoostTogglesTakeFromTheStockAndRefundUntilSpent()
    {
        // Stock 2: activating takes one (2 to 1) and a second press refunds it (back to 2, button
        // faded). After SaveFeatures the activation is spent, so a fourth press reports it as
        // already active and the count stays 1.
        configscript config = Play(Stars, 0, 2);
        config.SetFeatures();
        Assert.Equal("2", Text("shots2Count"));
        Engine.Press("shots2Btn", config.Shots2Toggle);
        Assert.Equal(("Activated", "1"), (Text("featTxt"), Text("shots2Count")));
        Engine.Press("shots2Btn", config.Shots2Toggle);
        Assert.Equal(("", "2"), (Text("featTxt"), Text("shots2Count")));
        Assert.Equal(new Color(0f, 0f, 0f, 0.5f), Script<Image>("shots2Btn").color);
        Engine.Press("shots2Btn", config.Shots2Toggle);
        helperscript.SaveFeatures();
        Engine.Press("shots2Btn", config.Shots2Toggle);
        Assert.Equal(("Double shots already activated!", "1"), (Text("featTxt"), Text("shots2Count")));
        Assert.True(helperscript.GetFeatures(false).IsShots2);

        // Each other boost also takes one from its stock of 2. The laser toggle opens the cannon's
        // laser and records Laser in the features.
        Engine.Press("lsr2Btn", config.Laser2Toggle);
        Engine.Press("missileBtn", config.MissileToggle);
        Engine.Press("fireBBtn", config.FireBToggle);
        Assert.Equal(("1", "1", "1"), (Text("lsr2Count"), Text("missileCount"), Text("fireBCount")));
        Engine.Press("lsrBtn", config.LaserToggle);
        Assert.True(Script<cannonscript>("cannon").isLaserOpen);
        Assert.True(helperscript.GetFeatures(false).Laser);

        // After the features are reset and the buttons redrawn, the laser button is expected
        // orange and fireBBtn faded with a count of 0.
        helperscript.SetFeatures(new Features());
        config.SetFeatures();
        Assert.Equal(new Color(1f, .5f, 0f, 1f), Script<Image>("lsrBtn").color);
        Assert.Equal(new Color(0f, 0f, 0f, 0.5f), Script<Image>("fireBBtn").color);
        Assert.Equal("0", Text("fireBCount"));
    }

    [Fact]
    public void BoostsWithNoneInStockSendToTheMarketAndDoubleShotsNeedASingleShot()
    {
        configscript config = Play(Stars, 0, 1);
        // Zeroing CountMissile empties that stock, so the toggle shows the red market message
        // instead of activating.
        PlayerPrefs.SetInt("CountMissile", 0);
        Engine.Press("missileBtn", config.MissileToggle);
        Assert.Equal("Get it from Market", Text("featTxt"));
        Assert.Equal(Color.red, Script<Text>("featTxt").color);

        // With shotNumber 2 the double-shot toggle is refused, so IsShots2 stays false and the
        // count stays 1.
        Script<cannonscript>("cannon").shotNumber = 2;
        Engine.Press("shots2Btn", config.Shots2Toggle);
        Assert.False(helperscript.GetFeatures(false).IsShots2);
        Assert.Equal(1, helperscript.GetFeatures(false).CountShots2);
    }

    [Fact]
    public void OptionsSwitchMusicAndEffectsAndKeepTheTurretSpeed()
    {
        Scenes.Boot(Stars, 0);
        configscript config = Script<configscript>("Main Camera");
        // The slider starts at 1. Storing 0 and reloading gives 0.1, so a zero speed does not come
        // back unchanged.
        config.SetTurretSpeedAndOthers();
        Assert.Equal(1f, Script<Slider>("Slider").value);
        config.OnValueChanged(0f);
        config.SetTurretSpeedAndOthers();
        Assert.Equal(0.1f, Script<Slider>("Slider").value);

        Engine.Press("musicBtn", config.Sound);
        Assert.Equal(("Off", 0f), (Label("musicBtn"), Script<AudioSource>("music").volume));
        Engine.Press("musicBtn", config.Sound);
        Assert.Equal("On", Label("musicBtn"));
        Assert.NotEqual(0f, Script<AudioSource>("music").volume);

        // Stopping click first means isPlaying reflects only the presses that follow.
        Script<AudioSource>("click").Stop();
        Engine.Press("effBtn", config.SoundEffect);
        Assert.Equal("Off", Label("effBtn"));
        Assert.False(Script<AudioSource>("click").isPlaying);
        Engine.Press("effBtn", config.SoundEffect);
        Assert.True(Script<AudioSource>("click").isPlaying);
        // SetSoundStatus redraws both labels from the static flags: music off gives Off while
        // effects stay On.
        helperscript.music = false;
        config.SetSoundStatus();
        Assert.Equal(("Off", "On"), (Label("musicBtn"), Label("effBtn")));
    }

    [Fact]
    public void CameraSetLetterboxesANarrowScreenAndPillarboxesAWideOne()
    {
        Scenes.Boot(Stars, 0);
        Camera camera = Script<Camera>("Main Camera");
        // 1080/1920 = 0.5625. Height 0.956 leaves 0.044 split into two bars of 0.022. At 1080/1600
        // = 0.675, width 0.871 leaves side bars of about 0.064. Both results fit one target aspect
        // near 0.588 (0.5625/0.588 ≈ 0.956, 0.588/0.675 ≈ 0.871).
        Screen.SetResolution(1080, 1920, true);
        Script<configscript>("Main Camera").CameraSet();
        Assert.Equal((0f, 1f), (camera.rect.x, camera.rect.width));
        Assert.Equal(0.022f, camera.rect.y, 0.001f);
        Assert.Equal(0.956f, camera.rect.height, 0.001f);
        Screen.SetResolution(1080, 1600, true);
        Script<configscript>("Main Camera").CameraSet();
        Assert.Equal((0f, 1f), (camera.rect.y, camera.rect.height));
        Assert.Equal(0.064f, camera.rect.x, 0.001f);
        Assert.Equal(0.871f, camera.rect.width, 0.001f);
    }

    [Fact]
    public void MenusLoadMarketAwardsAndLeaderboardOnlyWhenOnline()
    {
        Scenes.Boot(Stars, 0);
        configscript config = Script<configscript>("Main Camera");
        // Offline, LeaderBoard stays on scene 0 and shows a red message. Online it loads scene 10,
        // and the market and awards load scenes 9 and 12.
        Application.internetReachability = NetworkReachability.NotReachable;
        config.LeaderBoard();
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal("Please Connect to internet", Text("waitTimer"));
        Assert.Equal(Color.red, Script<Text>("waitTimer").color);

        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        config.LeaderBoard();
        Assert.Equal(10, Application.loadedLevel);
        config.GetFeatures();
        Assert.Equal(9, Application.loadedLevel);
        config.AwardsMedals();
        Assert.Equal(12, Application.loadedLevel);
    }

    [Fact]
    public void PauseMenuResumesWithBallsLeftAndGoesToTheMainMenuWithout()
    {
        configscript config = Play(Stars, 0, 0);
        // timeScale 0 stands for a paused game. With a ball in play, MainMenu resumes it: scene 1
        // kept, status 0, timeScale back to 1.
        Time.timeScale = 0;
        config.MainMenu();
        Assert.Equal((1, 0, 1f), (Application.loadedLevel, helperscript.GameStatus, Time.timeScale));

        // With no ball left, MainMenu counts the stage as lost (-1) and loads scene 0.
        LoseBall();
        config.MainMenu();
        Assert.Equal((0, -1), (Application.loadedLevel, helperscript.GameStatus));
    }

    [Fact]
    public void LinksOpenFacebookPrivacyAndTheStorePageOfTheBuild()
    {
        Scenes.Boot(Stars, 0);
        configscript config = Script<configscript>("Main Camera");
        // OpenURL calls are read back from what is written to Console.Out. The original writer is
        // restored before asserting so later output is not captured.
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(log);
        config.FB();
        config.PrivacyPolicy();
        config.StoreLinkManage();
        helperscript.appStore = "amazon";
        config.StoreLinkManage();
        // appStore is set to playstore again because static state carries into later tests.
        helperscript.appStore = "playstore";
        Console.SetOut(console);
        Assert.Contains("OpenURL https://www.facebook.com/ExampleStudioGames/", log.ToString());
        Assert.Contains("OpenURL http://studio.example/privacy.html", log.ToString());
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.BnB", log.ToString());
        Assert.Contains("OpenURL https://www.amazon.com/Example-Studio-Bounce-N-Bang/dp/B074HRN8R3", log.ToString());
    }

    [Fact]
    public void MusicObjectPersistsWithTitleMusicOffThePlaySceneAndGameMusicOnIt()
    {
        Scenes.Boot(Stars, 0);
        AudioSource music = Script<AudioSource>("music");
        // The title scene plays clip drm. After scene 1 loads, the same AudioSource survives and
        // switches to the game clip.
        Assert.Equal(("drm", true), (music.clip.name, music.isPlaying));
        helperscript.currentStageIndex = 3;
        helperscript.LoadLevelCustom(1);
        Assert.Same(music, Script<AudioSource>("music"));
        Assert.Equal("Bounce&Bang", music.clip.name);
        // A second object with singeltonscript is expected gone after one frame, leaving a single
        // music object.
        new GameObject("music2").AddComponent<singeltonscript>();
        Engine.Frame();
        Assert.False(Shown("music2"));

        // At stage 30, MusicIfAllowed plays jungle at volume 0.3. Muting sets the volume to 0, and
        // unmuting restores 0.3.
        helperscript.currentStageIndex = 30;
        singeltonscript.MusicIfAllowed();
        Assert.Equal(("jungle", 0.3f), (music.clip.name, music.volume));
        singeltonscript.MuteMusic();
        Assert.Equal(0f, music.volume);
        singeltonscript.UnMuteIfAllowed();
        Assert.Equal(0.3f, music.volume);
    }

    [Fact]
    public void InterstitialIsRequestedOnFirstAskAndShowingItResetsTheStageCount()
    {
        // The first readiness check requests the interstitial and returns false, and the next
        // returns true. Showing it resets adStageCount from 4 to 0 and uses it up.
        singeltonscript.InitializeAds();
        Assert.False(singeltonscript.IsInterestialReady());
        Assert.True(singeltonscript.IsInterestialReady());
        helperscript.adStageCount = 4;
        singeltonscript.ShowInt("menu");
        Assert.Equal(0, helperscript.adStageCount);
        Assert.False(singeltonscript.IsInterestialReady());
    }

    [Fact]
    public void RewardedVideoPaysOnlyWhenFinished()
    {
        Scenes.Boot(Stars, 0);
        adscript ads = Script<adscript>("music");
        int paid = 0;
        // The callback counts payouts. A finished ShowAd pays once and stores adWatched as 1.
        ads.callback = () => paid++;
        ads.InitializeAd();
        Assert.True(ads.IsReady() && ads.IsForcedAdReady());
        ads.ShowAd();
        Assert.Equal((1, 1), (paid, PlayerPrefs.GetInt("adWatched")));
        // A Skipped result must not call the callback, so paid stays at 1.
        ads.ShowForcedAd();
        ads.HandleShowResult(ShowResult.Skipped);
        Assert.Equal(1, paid);
    }

    [Fact]
    public void StageDataHoldsOnePositionForEachOfTheFirstTwentyStages()
    {
        // InitData fills 60 stages but round positions only for indices 0 to 19. The first
        // position is checked for stages 0 and 19.
        staticdatascript.InitData();
        Assert.Equal(60, helperscript.GetTotalStageCount());
        Assert.Equal(20, Array.FindAll(staticdatascript.RoundColls, stage => stage != null).Length);
        Assert.Equal((0.85f, 4.64f), (staticdatascript.RoundColls[0][0].x, staticdatascript.RoundColls[0][0].y));
        Assert.Equal((1.06f, 7.48f), (staticdatascript.RoundColls[19][0].x, staticdatascript.RoundColls[19][0].y));
    }
}
