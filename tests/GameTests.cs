/*
 * Plays the game headlessly through the stub engine. Each test clears the saved preferences, seeds
 * only the ones it needs and rebuilds scene 0, then calls game methods directly and checks shown
 * texts, active objects and saved values. The static engine, clock and PlayerPrefs are shared, so
 * the assembly attribute turns off parallel test runs. Hunt and Shoot keep the usual order of
 * calls: pick a mode, start and let one frame run; then drag, step, release Z, step and run out
 * the clock.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test opens the example's scene 0 and plays a part of the game with the calls that the
/// example's commands make: button methods, Engine.KeyUp, Engine.Drag and Engine.Run.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Set by Open; reopening the scene creates a new manager, so it must be found again, while sm
    /// and pb read through gm and so follow it.
    /// </summary>
    GameManager gm;
    SoundManager sm => gm._SM;
    PlayerBehavour pb => gm._PB;

    /// <summary>
    /// Preferences are wiped first so that progress and coins from an earlier test don't leak in,
    /// and they are written before Engine.Open so that the scene's startup reads them.
    /// </summary>
    void Open(params (string key, int value)[] prefs)
    {
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
        Engine.Open(Scene.Build);
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    /// <summary>
    /// A label that is missing or inactive makes Find return null, so the test fails with a
    /// NullReferenceException rather than an assertion message.
    /// </summary>
    static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    /// <summary>
    /// Find skips inactive objects, so this means "shown", not "exists".
    /// </summary>
    static bool On(string name) => GameObject.Find(name) != null;

    /// <summary>
    /// The single Step lets the started hunt run one frame before anything is checked.
    /// </summary>
    void Hunt(string mode)
    {
        gm.gameModeSelect(mode);
        gm.StartGamePlay("1");
        Engine.Step();
    }

    /// <summary>Drags the aim, shoots with Z and waits out the flight and the return to normal time.</summary>
    static void Shoot(float x = 0, float y = 0, float wait = 4.5f)
    {
        // The Step between dragging and releasing Z lets the aim take the drag before the shot,
        // and the Step after the release lets the shot begin before the clock runs.
        Engine.Drag(x, y);
        Engine.Step();
        Engine.KeyUp(KeyCode.Z);
        Engine.Step();
        Engine.Run(wait);
    }

    /// <summary>
    /// Console.Out is put back in finally, so a throwing action can't leave later tests writing
    /// into this buffer.
    /// </summary>
    static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>
    /// Progress 5, 25 and 45 fall on terrains 0, 1 and 2, and each shows "6/20": the count is the
    /// progress within its terrain of 20 levels plus one (45 is 2 × 20 + 5, shown as 6).
    /// </summary>
    [Theory]
    [InlineData(5, 0)]
    [InlineData(25, 1)]
    [InlineData(45, 2)]
    public void Menu_ShowsSavedProgressOnItsTerrain(int progress, int terrain)
    {
        Open(("SeasonLevelNumber", progress), ("EventsLevelNumber", progress), ("Coins", 1234));
        Assert.Equal("1234", Text("coinsMainMenu"));
        Assert.Equal("6/20", Text("HuntingSeasonLevelNumbers" + terrain));
        Assert.Equal("6/20", Text("HuntingEventsLevelNumbers" + terrain));
        Assert.Equal(gm.SeasonEvents[progress].KillDetails, Text("HuntingSeasonMissionDetails" + terrain));
        for (int t = 0; t < 3; t++)
        {
            // Only the terrain holding the saved progress is shown, and only its buttons can be
            // pressed.
            Assert.Equal(t == terrain, On("Terrain" + t));
            Assert.Equal(t == terrain, gm.HuntingSeasonButtons[t].interactable);
            Assert.Equal(t == terrain, gm.HuntingEventsButtons[t].interactable);
        }
        // Every earlier terrain reads as finished and has no lock image left.
        for (int t = 0; t < terrain; t++)
        {
            Assert.Equal("Season Completed", Text("HuntingSeasonMissionDetails" + t));
            Assert.False(On("SeasonLockImages" + t));
            Assert.False(On("EventsLockImages" + t));
        }
    }

    [Fact]
    public void SeasonHunt_StartsTheSavedLevelAndDraws()
    {
        // Level 21 lies on terrain 1 (21 / 20 rounds down to 1), which must be shown with its
        // level 21 details and a full quiver of 3.
        Open(("SeasonLevelNumber", 21));
        Hunt("Season");
        Assert.True(On("Terrain1"));
        Assert.False(On("PreviewCamera1"));
        Assert.False(On("MainMenu"));
        Assert.Equal("3", Text("ArrowsCountText"));
        Assert.Equal(gm.SeasonEvents[21].KillDetails, Text("gamePlayHuntDetailText"));
        Assert.Equal(gm.windSpeed.ToString("0.0"), Text("WindSpeedText"));
        Assert.NotNull(GameObject.FindWithTag("Animal"));
        Assert.True(gm._CC.isZoomView);
        Assert.True(pb.leftHandArrow.gameObject.activeSelf);
    }

    [Fact]
    public void EventsHunt_StartsFromEventsProgress()
    {
        // Level 44 lies on terrain 2; Events progress is read rather than Season progress.
        Open(("EventsLevelNumber", 44));
        Hunt("Events");
        Assert.True(On("Terrain2"));
        Assert.Equal(gm.HuntingEvents[44].KillDetails, Text("pauseHuntDetails"));
        Assert.True(gm._CC.isZoomView);
    }

    [Fact]
    public void ContractHunt_HasNoRestart()
    {
        Open();
        Hunt("Contract");
        Assert.StartsWith("Contract", Text("gamePlayHuntDetailText"));
        // Exactly one of the three terrains must be active, whichever the contract picks.
        Assert.Single(Enumerable.Range(0, 3), t => On("Terrain" + t));
        Assert.False(On("resetButtonGamePlay"));
        Assert.False(On("pauseRestartButton"));
    }

    [Fact]
    public void Shot_FliesInSlowMotionToTheAimWithTheCamera()
    {
        Open();
        Hunt("Season");
        // The shot is fired through the button method rather than the Z key; right after it one
        // arrow is spent, time runs at 0.001 and the follow camera replaces the main one.
        Engine.Drag(0, -25);
        Engine.Step();
        pb.RecoilOnButtonClick();
        Assert.Equal("2", Text("ArrowsCountText"));
        Assert.Equal(0.001f, Time.timeScale);
        Assert.True(On("FollowCam"));
        Assert.False(On("Camera"));
        // After 3.1 s the arrow must have landed level with the aim (y about 0 to 2 decimals) 2.5
        // to 2.7 units across, with the follow camera trailing 2 to 2.1 units behind.
        Engine.Run(3.1f);
        Vector3 arrow = GameObject.FindWithTag("Arrow").transform.position;
        Assert.Equal(0, arrow.y, 2);
        Assert.InRange(arrow.x, 2.5f, 2.7f);
        Assert.InRange(Vector3.Distance(GameObject.Find("FollowCam").transform.position, arrow), 2, 2.1f);
    }

    [Fact]
    public void Kill_CompletesTheHuntAndSavesRewardAndNextLevel()
    {
        // A fresh save shows a 300 reward and ends at 600 coins; the coin test below shows a kill
        // adds 300 once, so 300 coins are held before the hunt.
        Open();
        Hunt("Season");
        Shoot();
        Assert.Equal("Hunt Complete", Text("GameOverStatusText"));
        Assert.Equal("300", Text("GameOverRewardText"));
        Assert.True(On("gameOverNextButton"));
        Assert.Equal(600, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("SeasonLevelNumber"));
        Assert.Equal("Body", gm._animal.HitPoint);
    }

    /// <summary>
    /// Levels 2 and 4 each want one body part: level 2 passes only when aimed 2 up, level 4 only
    /// when aimed straight. A pass ends at 600 coins, as a plain kill does, while a failed hit ends
    /// at 350, 50 over the starting 300.
    /// </summary>
    [Theory]
    [InlineData(2, 0, "Hunt Failed", 350)]
    [InlineData(2, 2, "Hunt Complete", 600)]
    [InlineData(4, 2, "Hunt Failed", 350)]
    [InlineData(4, 0, "Hunt Complete", 600)]
    public void BodyPartLevel_PassesOnlyOnItsPartAndPays50Otherwise(int progress, float aimUp, string status, int coins)
    {
        Open(("SeasonLevelNumber", progress));
        Hunt("Season");
        Shoot(0, aimUp);
        Assert.Equal(status, Text("GameOverStatusText"));
        Assert.Equal(coins, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(status == "Hunt Complete", On("gameOverNextButton"));
        Assert.Equal(status == "Hunt Failed", On("gameOverRestartButton"));
    }

    [Fact]
    public void ContractAndLastLevel_OfferNoNextLevel()
    {
        Open();
        // Wind is turned off on every contract so that the centred shot flies straight; a contract
        // ends with neither next nor restart and leaves the Season progress at 0.
        foreach (level contract in gm.ContractEvents) contract.isWindActive = false;
        Hunt("Contract");
        Shoot();
        Assert.True(On("GameOverScreen"));
        Assert.False(On("gameOverNextButton"));
        Assert.False(On("gameOverRestartButton"));
        Assert.Equal(0, PlayerPrefs.GetInt("SeasonLevelNumber"));

        // Level 59 is the last of 3 × 20 levels, so completing it offers no next level, and the
        // menu then reads 20/20 on terrain 2.
        Open(("SeasonLevelNumber", 59));
        gm.SeasonEvents[59].isWindActive = false;
        Hunt("Season");
        Shoot(0, 2);
        Assert.Equal("Hunt Complete", Text("GameOverStatusText"));
        Assert.False(On("gameOverNextButton"));
        // Loading a scene only takes effect at the end of a frame, so the Step is needed before
        // the menu can be read.
        gm.BackToMenu(true);
        Engine.Step();
        Assert.Equal("20/20", Text("HuntingSeasonLevelNumbers2"));
    }

    /// <summary>
    /// The kill at level 0 is followed by continuing in the same scene by hand (hide the results,
    /// load the next level, draw), so the miss checks run on level 1 with its reward already
    /// banked.
    /// </summary>
    [Fact]
    public void Misses_DrawTheNextArrowAndTheLastFailsTheHuntEvenAfterAKill()
    {
        Open();
        Hunt("Season");
        Shoot();
        gm.GameOverScreen.SetActive(false);
        gm.nextLevelLoad();
        pb.DrawBow();
        Engine.Step();
        Assert.Equal(gm.SeasonEvents[1].KillDetails, Text("gamePlayHuntDetailText"));
        // A wide miss shows "Missed!", returns to the zoom view and leaves 2 arrows.
        Shoot(30, 0);
        Assert.Equal("Missed!", gm.AddOrMissText.text);
        Assert.True(gm._CC.isZoomView);
        Assert.Equal("2", Text("ArrowsCountText"));
        // A shorter 3.1 s wait is enough for time to be back at normal speed, and one more frame
        // is needed before the zoom view returns.
        Shoot(-30, 3, 3.1f);
        Assert.Equal(1f, Time.timeScale);
        Engine.Step();
        Assert.True(gm._CC.isZoomView);
        // The third miss spends the last arrow and fails the hunt with no reward, while the coins
        // and the level saved by the earlier kill stay at 600 and 1.
        Shoot(0, -28);
        Assert.Equal("Hunt Failed", Text("GameOverStatusText"));
        Assert.Equal("0", Text("GameOverRewardText"));
        Assert.Equal(600, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("SeasonLevelNumber"));

        // Physics.Raycast only tests colliders of active objects, so untagging the tree and
        // deactivating the sky change what the next two shots strike; the hunt must still return
        // to normal time and the zoom view with one arrow left.
        gm.SeasonEvents[1].isWindActive = false;
        gm.RestartGame();
        Engine.Step();
        GameObject.Find("Tree").tag = "Untagged";
        Shoot(30, 25, 3.1f);
        GameObject.Find("Sky").SetActive(false);
        Shoot(-30, 3, 3.1f);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("1", Text("ArrowsCountText"));
        Engine.Step();
        Assert.True(gm._CC.isZoomView);
    }

    [Fact]
    public void HuntTimer_AlertsAndTheAnimalEscapesAlsoInARestartedHunt()
    {
        Open();
        Hunt("Season");
        // After 30 s the timer fill stands near two thirds and no alert has started; by 37 s the
        // alert plays and the animal has left its spot.
        Engine.Run(30);
        Assert.InRange(gm.HuntTimerFillImage.fillAmount, 0.66f, 0.68f);
        Assert.False(On("alertMusic"));
        Engine.Run(7);
        Assert.True(On("alertMusic"));
        Assert.NotEqual(Scene.AnimalSpot, GameObject.FindWithTag("Animal").transform.position);
        // By 43 s the hunt has failed with the status "Escaped" and the alert has stopped.
        Engine.Run(6);
        Assert.Equal("Hunt Failed", Text("GameOverStatusText"));
        Assert.Equal("Escaped", gm.GameStatus);
        Assert.False(On("alertMusic"));

        // A restart clears the results and leaves the timer animator off, yet a second run of 43 s
        // fails again, and the coins stay at 300, so escapes pay nothing.
        gm.RestartGame();
        Engine.Step();
        Assert.False(On("GameOverScreen"));
        Assert.False(gm.HuntTimerFillImage.GetComponent<Animator>().enabled);
        Engine.Run(43);
        Assert.Equal("Hunt Failed", Text("GameOverStatusText"));
        Assert.Equal(300, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void Wind_IsDrawnPerArrowWithinTheLevelAndBendsTheAim_CalmLevelsHaveNone()
    {
        // Level 1 has wind: the speed lies within ±3 and the arrow sprite follows its sign, a
        // speed of 0 counting as right.
        Open(("SeasonLevelNumber", 1));
        Hunt("Season");
        float wind = gm.windSpeed;
        Assert.InRange(wind, -3, 3);
        Assert.Equal(wind < 0 ? "WindToLeft" : "WindToRight", gm.windDirectionImage.sprite.name);
        Shoot(0, -25, 3.1f);
        Vector3 arrow = GameObject.FindWithTag("Arrow").transform.position;
        // The sideways drift is the distance travelled across × wind / 45 / cos 25°; for example,
        // 2.6 units with a wind of 2 gives 2.6 × 2 / 45 / 0.906 ≈ 0.128 in z.
        Assert.Equal((arrow.x - pb.leftHandArrow.position.x) * wind / 45 / Math.Cos(25 * Math.PI / 180), arrow.z, 2);
        // After the flight a new wind is drawn for the next arrow, while level 2, loaded from the
        // saved progress, is calm.
        Engine.Run(1.1f);
        Assert.NotEqual(wind, gm.windSpeed);

        PlayerPrefs.SetInt("SeasonLevelNumber", 2);
        gm.nextLevelLoad();
        Assert.Equal(0, gm.windSpeed);
    }

    [Fact]
    public void RestartMenuAndPause()
    {
        Open();
        Hunt("Season");
        // While paused, Z is ignored and no arrow is spent.
        gm.Pause();
        Assert.Equal(0, Time.timeScale);
        Engine.KeyUp(KeyCode.Z);
        Engine.Step();
        Assert.Equal("3", Text("ArrowsCountText"));
        gm.resumeGame();
        Assert.Equal(1, Time.timeScale);
        Shoot(0, -25);
        // A restart must return the arrows to 3 and leave one animal and no arrow in flight.
        gm.RestartGame();
        Engine.Step();
        Assert.Equal("3", Text("ArrowsCountText"));
        Assert.Single(GameObject.FindGameObjectsWithTag("Animal"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("Arrow"));
        Assert.True(gm._CC.isZoomView);

        // Going back to the menu rebuilds the scene, so another GameManager instance is found, the
        // player is gone and "menu" is saved for the return screen.
        gm.BackToMenu(true);
        Engine.Step();
        Assert.NotSame(gm, GameObject.Find("GameManager").GetComponent<GameManager>());
        Assert.True(On("MainMenu"));
        Assert.False(On("Player"));
        Assert.Equal("menu", PlayerPrefs.GetString("getbacktoscreen"));
    }

    [Fact]
    public void Sound_IsSavedAndRestoredAndEffectsPlayOnlyWhenOn()
    {
        Open();
        // Sound is turned off and the scene is opened again, so the saved 0 must bring back the
        // "off" sprite and the muted music.
        sm.soundOnOff();
        Assert.Equal(0, PlayerPrefs.GetInt("SoundStatus"));
        Engine.Open(Scene.Build);
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        Assert.Equal("SoundOff", sm.soundOnOffImage.sprite.name);
        Assert.True(sm.musicAudioSource.mute);
        // The AudioSource stub prints each sound it plays, so empty output means no click was
        // played.
        Assert.Equal("", Output(sm.OnClick));
        sm.soundOnOff();
        Assert.False(sm.musicAudioSource.mute);
        Assert.Contains("SoundManager plays Click", Output(sm.OnClick));

        // During a hunt the music plays at 0.05; two frames after a release the first ambience
        // pitch is lowered to 0.3 to 0.35, and after 4.1 s the second one plays at 1.
        Hunt("Season");
        Assert.Equal(0.05f, sm.musicAudioSource.volume);
        Engine.KeyUp(KeyCode.Z);
        Engine.Step();
        Engine.Step();
        Assert.InRange(sm.ambience[0].pitch, 0.3f, 0.35f);
        Engine.Run(4.1f);
        Assert.Equal(1, sm.ambience[1].pitch);
    }

    [Fact]
    public void Shop_BuysAtThePriceAndSelectsTheGear()
    {
        Open();
        // Arrow 1 costs 1500, more than a fresh save holds, so the first buy only shows a popup
        // and unlocks nothing; with exactly 1500 coins it leaves 0.
        sm.openShop(1);
        sm.ArrowNextPrevious(true);
        Assert.Equal("5% more damage.", Text("ArrowDetails"));
        Assert.Equal("1500", Text("ArrowPriceText"));
        sm.buyArrowOrBow(true);
        Assert.Equal("You do not have enough coins, play more hunts to earn coins.", Text("popupText"));
        Assert.Equal(0, PlayerPrefs.GetInt("ArrowLock1"));
        PlayerPrefs.SetInt("Coins", 1500);
        sm.buyArrowOrBow(true);
        Assert.Equal("item purchased, select to use in hunt.", Text("popupText"));
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
        Assert.True(On("SelectArrowButton"));
        sm.selectArrowOrBow(true);
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerArrow"));
        Assert.True(pb.ArrowsInLeftHand[1].activeSelf);
        Assert.False(pb.ArrowsInLeftHand[0].activeSelf);

        // Bow 1 costs 3700, so 4000 leaves 300; selecting it shows it both in the hand and on the
        // back.
        PlayerPrefs.SetInt("Coins", 4000);
        sm.openShop(2);
        sm.bowNextPrevious(true);
        Assert.Equal("3% more power and damage.", Text("BowDetails"));
        Assert.Equal("3700", Text("BowPriceText"));
        sm.buyArrowOrBow(false);
        Assert.Equal(300, PlayerPrefs.GetInt("Coins"));
        sm.selectArrowOrBow(false);
        Assert.True(pb.BowsInHand[1].activeSelf);
        Assert.True(pb.BackBows[1].activeSelf);
        sm.bowNextPrevious(false);
        Assert.Equal("Default", Text("BowDetails"));
    }

    [Fact]
    public void ArrowDisplay_ShowsOnlyTheChosenArrow()
    {
        Open();
        // One frame is enough for the display to follow a new saved choice, and only the chosen
        // arrow is shown.
        foreach (int chosen in new[] { 1, 2, 0 })
        {
            PlayerPrefs.SetInt("PlayerArrow", chosen);
            Engine.Step();
            for (int i = 0; i < 3; i++) Assert.Equal(i == chosen, On("DisplayArrow" + i));
        }
    }

    [Fact]
    public void Coins_GiftShowsTheNewBalanceAndIsKeptThroughAHunt()
    {
        Open();
        // The gift shows 1300, and updateCoins must show a balance written straight into the
        // preferences.
        sm.giveMeCash();
        Assert.Equal("1300", Text("coinsMainMenu"));
        PlayerPrefs.SetInt("Coins", 1342);
        sm.updateCoins();
        Assert.Equal("1342", Text("coinsMainMenu"));
        Hunt("Season");
        Shoot();
        // 1342 plus the 300 reward for the kill.
        Assert.Equal(1642, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void MoreGamesAndRateUs_OpenTheStorePages()
    {
        Open();
        // Output catches the printed "open" line, and only its start is compared.
        Assert.Contains("open https://play.google.com/store/apps/developer", Output(sm.moreGames));
        Assert.Contains("open https://play.google.com/store/apps/details", Output(sm.rateUs));
    }

    [Fact]
    public void BackKey_Quits()
    {
        Open();
        Engine.KeyUp(KeyCode.Escape);
        // The quit shows up during the next frame, not at the key press.
        Assert.Contains("quit", Output(() => Engine.Step()));
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void TargetScore_ByColliderTypeOrWheelDistancePlusDistanceFromTheGameManager()
    {
        Open();
        // Targets are placed 20 units apart in y, and each ray starts at the target's y and runs
        // along +z from z = 0, so it meets only its own target near z = 10.
        HitableObjects sphere = Target("Sphere", new Vector3(0, 0, 10)).AddComponent<HitableObjects>();
        sphere.gameObject.AddComponent<SphereCollider>();
        HitableObjects box = Target("Box", new Vector3(0, 20, 10)).AddComponent<HitableObjects>();
        box.gameObject.AddComponent<BoxCollider>();
        HitableObjects wheel = Target("Wheel", new Vector3(0, 40, 10)).AddComponent<HitableObjects>();
        wheel.gameObject.AddComponent<BoxCollider>().size = new Vector3(2, 2, 0.1f);
        wheel.isWheel = true;
        Engine.Step();
        Assert.Equal("Bullseye! +110", Score(sphere, new Vector3(0, 0, 0)));
        Assert.Equal("+72", Score(box, new Vector3(0, 20, 0)));
        Assert.Equal("+121", Score(wheel, new Vector3(0.2f, 40, 0)));
        Assert.Equal("Bullseye! +141", Score(wheel, new Vector3(0.1f, 40, 0)));
    }

    static GameObject Target(string name, Vector3 position)
    {
        GameObject target = new GameObject(name);
        target.transform.position = position;
        return target;
    }

    string Score(HitableObjects target, Vector3 from)
    {
        // Whether the ray hits is ignored; the score's own printing is swallowed, and the result
        // is read back from the notice text.
        Physics.Raycast(from, Vector3.forward, out RaycastHit hit, 100);
        Output(() => target.CalculateScore(hit));
        return gm.AddOrMissText.text;
    }

    /// <summary>
    /// The distances in the rows lie on or between band edges: 0.5 and 0.45 both score 40 and 0.43
    /// scores 50, so the score rises as the hit comes nearer the centre.
    /// </summary>
    [Theory]
    [InlineData(0.7f, 10)]
    [InlineData(0.6f, 20)]
    [InlineData(0.57f, 30)]
    [InlineData(0.5f, 40)]
    [InlineData(0.45f, 40)]
    [InlineData(0.43f, 50)]
    [InlineData(0.37f, 60)]
    [InlineData(0.31f, 70)]
    [InlineData(0.25f, 80)]
    [InlineData(0.19f, 90)]
    [InlineData(0.15f, 100)]
    public void WheelBands_AnEdgeScoresTheInnerBand(float distance, int score)
    {
        Open();
        // The score is computed straight from a distance, with no ray or collider.
        Assert.Equal(score, Target("Wheel", Vector3.zero).AddComponent<HitableObjects>().calculateScore(distance));
    }

    [Fact]
    public void CameraShake_TurnsTheCameraAndFadesOut()
    {
        Open();
        Hunt("Season");
        Transform camera = gm._CC.transform;
        Vector3 rest = camera.forward;
        camera.GetComponent<shakeRotation>().doShakeRotation();
        Engine.Run(0.5f);
        // Half a second into the shake the camera must point off its rest direction, by more than
        // 1e-4 but less than 0.1.
        Assert.InRange(Vector3.Distance(rest, camera.forward), 1e-4f, 0.1f);
        camera.GetComponent<shakeRotation>().stopShakeRotation();
        Engine.Run(1.5f);
        // 1.5 s after the stop it must be back at rest to 4 decimals.
        Assert.Equal(0, Vector3.Distance(rest, camera.forward), 4);
    }

    [Fact]
    public void SmallBehaviours_BloodGoesNoticesHideStandsTurnPreviewsLook()
    {
        Open();
        Transform stand = GameObject.Find("arrows").transform;
        Vector3 standUp = stand.rotation * Vector3.up;
        Engine.Run(1);
        // Two unit vectors set θ apart lie 2 sin(θ/2) apart, so 2 sin 7.5° ≈ 0.261 means the stand
        // has turned 15° in 1 s.
        Assert.Equal(2 * Math.Sin(7.5 * Math.PI / 180), Vector3.Distance(standUp, stand.rotation * Vector3.up), 4);
        Transform preview = GameObject.Find("PreviewCamera0").transform;
        // The menu preview camera must face the animal's spot.
        Assert.Equal(0, Vector3.Distance(preview.forward, (Scene.AnimalSpot - preview.position).normalized), 4);

        Hunt("Season");
        // The miss notice stays up past 1.9 s and is gone by 2.1 s, and a second call is gone
        // again by 2.1 s.
        gm.MissNotifier();
        Engine.Run(1.9f);
        Assert.True(gm.AddOrMissText.gameObject.activeSelf);
        Engine.Run(0.2f);
        Assert.False(gm.AddOrMissText.gameObject.activeSelf);
        gm.MissNotifier();
        Engine.Run(2.1f);
        Assert.False(gm.AddOrMissText.gameObject.activeSelf);

        // A kill leaves a blood clone that is gone 3 s later.
        Shoot();
        Assert.True(On("Blood(Clone)"));
        Engine.Run(3);
        Assert.False(On("Blood(Clone)"));
    }
}
