// Scene 0 as the Unity editor would hold it: makes the objects that the scripts' fields and look-ups
// need, named after the fields, and joins the game's own classes; nothing here plays a script's part.
using System.Collections.Generic;
using System.Linq;
using EZCameraShake;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    public static readonly Vector3 AnimalSpot = new Vector3(20, 0, 0);

    public static void Build()
    {
        GameManager gm = Add<GameManager>("GameManager");
        gm.gameObject.AddComponent<backPressExit>();
        SoundManager sm = Add<SoundManager>("SoundManager");
        sm.gameObject.AddComponent<AudioSource>();
        gm._SM = sm;
        sm._GM = gm;
        sm.arrowRelease = Clips("ArrowRelease1", "ArrowRelease2");
        sm.arrowHitSandBag = Clips("ArrowHitFlesh");
        sm.arrowHitWood = Clips("ArrowHitWood");
        sm.slowMotionSoundEffect = Clips("SlowMotion");
        sm.LevelSuccessedSound = Clips("LevelSuccessed")[0];
        sm.LevelFailedSound = Clips("LevelFailed")[0];
        sm.achievementSound = Clips("Achievement")[0];
        sm.clickSound = Clips("Click")[0];
        sm.musicAudioSource = Add<AudioSource>("musicAudioSource", sm.transform);
        sm.musicAudioSource.clip = Clips("MenuMusic")[0];
        sm.alertMusic = Add<AudioSource>("alertMusic", sm.transform, false);
        sm.alertMusic.clip = Clips("AlertMusic")[0];
        sm.ambience = new[] { Add<AudioSource>("ambience0", sm.transform), Add<AudioSource>("ambience1", sm.transform) };

        Transform menu = Add<MainMenu>("MainMenu").transform;
        gm.MainMenuObjects = new[] { menu.gameObject };
        gm.coinsMainMenu = Add<Text>("coinsMainMenu", menu);
        gm.HuntingSeasonButtons = Row<Button>("HuntingSeasonButtons", 3, menu);
        gm.HuntingSeasonLevelNumbers = Row<Text>("HuntingSeasonLevelNumbers", 3, menu);
        gm.HuntingSeasonMissionDetails = Row<Text>("HuntingSeasonMissionDetails", 3, menu);
        gm.SeasonLockImages = Row("SeasonLockImages", 2, menu);
        gm.HuntingEventsButtons = Row<Button>("HuntingEventsButtons", 3, menu);
        gm.HuntingEventsLevelNumbers = Row<Text>("HuntingEventsLevelNumbers", 3, menu);
        gm.HuntingEventsMissionDetails = Row<Text>("HuntingEventsMissionDetails", 3, menu);
        gm.EventsLockImages = Row("EventsLockImages", 2, menu);
        gm.LoadingScreen = New("LoadingScreen", null, false);
        sm.soundOnOffImage = Add<Image>("soundOnOffImage", menu);
        sm.soundOnOffSprites = Sprites("SoundOff", "SoundOn");
        rotateAround stand = Add<rotateAround>("arrows", menu);
        stand.rotatingObject = stand.transform;
        sm.arrows = Row("ShopArrow", 3, stand.transform, false);
        sm.bows = Row("ShopBow", 3, New("bows", menu).transform, false);
        sm.BuyOrSelectArrowButtons = new[] { New("BuyArrowButton", menu), New("SelectArrowButton", menu) };
        sm.BuyOrSellBowButtons = new[] { New("BuyBowButton", menu), New("SelectBowButton", menu) };
        sm.ArrowAndBowBuyButtonText = new[] { Add<Text>("ArrowPriceText", menu), Add<Text>("BowPriceText", menu) };
        sm.ArrowDetails = Add<Text>("ArrowDetails", menu);
        sm.BowDetails = Add<Text>("BowDetails", menu);
        sm.popup = New("popup", menu, false);
        sm.popupText = Add<Text>("popupText", sm.popup.transform);
        arrowcontroller display = Add<arrowcontroller>("ArrowDisplay", menu);
        display.arrows = Row("DisplayArrow", 3, display.transform);

        Transform hud = New("HUD", null, false).transform;
        gm.ArrowsCountText = Add<Text>("ArrowsCountText", hud);
        gm.WindSpeedText = Add<Text>("WindSpeedText", hud);
        gm.WindSpeedText.gameObject.AddComponent<Animator>();
        gm.windDirectionImage = Add<Image>("windDirectionImage", hud);
        gm.windDirectionSprites = Sprites("WindToLeft", "WindToRight");
        gm.HuntTimerFillImage = Add<Image>("HuntTimerFillImage", hud);
        gm.HuntTimerFillImage.fillAmount = 0;
        gm.HuntTimerFillImage.gameObject.AddComponent<Animator>().enabled = false;
        gm.gamePlayHuntDetailText = Add<Text>("gamePlayHuntDetailText", hud);
        gm.AddOrMissText = Add<Text>("AddOrMissText", hud, false);
        gm.AddOrMissText.gameObject.AddComponent<autoDisable>();
        gm.resetButtonGamePlay = New("resetButtonGamePlay", hud);
        gm.pauseMenu = New("pauseMenu", hud);
        gm.pauseHuntDetails = Add<Text>("pauseHuntDetails", gm.pauseMenu.transform);
        gm.pauseRestartButton = New("pauseRestartButton", gm.pauseMenu.transform);

        gm.GameOverScreen = New("GameOverScreen", null, false);
        Transform over = gm.GameOverScreen.transform;
        gm.GameOverInfoText = Add<Text>("GameOverInfoText", over);
        gm.GameOverStatusText = Add<Text>("GameOverStatusText", over);
        gm.GameOverRewardText = Add<Text>("GameOverRewardText", over);
        gm.gameOverNextButton = New("gameOverNextButton", over);
        gm.gameOverRestartButton = gm.gameOverRestarButton = New("gameOverRestartButton", over);
        gm.gameOverMenuButton = New("gameOverMenuButton", over);

        Transform prefabs = New("Prefabs", null, false).transform;
        AnimalBehavour deer = Add<AnimalBehavour>("Deer", prefabs);
        deer.tag = "Animal";
        Part(Add<SphereCollider>("Head", deer.transform), new Vector3(-1.2f, 1.8f, 0), "Head").radius = 0.35f;
        Part(Add<BoxCollider>("Body", deer.transform), new Vector3(0, 1, 0), "Body").size = new Vector3(2, 1, 0.8f);
        GameObject blood = Add<autoDestroy>("Blood", prefabs).gameObject;

        Transform levels = New("Levels", null, false).transform;
        gm.SeasonEvents = Levels("Season", 60, levels, deer.gameObject);
        gm.HuntingEvents = Levels("Events", 60, levels, deer.gameObject);
        gm.ContractEvents = Levels("Contract", 3, levels, deer.gameObject);

        gm.terrains = new GameObject[3];
        for (int t = 0; t < 3; t++)
        {
            gm.terrains[t] = New("Terrain" + t);
            TerrainsData data = Add<TerrainsData>("TerrainsData" + t, gm.terrains[t].transform);
            PreviewCamera preview = Add<PreviewCamera>("PreviewCamera" + t, data.transform);
            preview.transform.localPosition = new Vector3(-10, 6, -15);
            preview.targetObject = gm.terrains[t].transform;
            data.PreviewCamera = preview.gameObject;
            data.EscapePoints1 = Route(data.transform, "EscapePoints1", 1);
            data.EscapePoints2 = Route(data.transform, "EscapePoints2", -1);
            gm.terrains[t].transform.position = AnimalSpot;
        }
        Box("Ground", "Terrain", new Vector3(0, -0.5f, 0), new Vector3(180, 1, 180));
        Box("Tree", "Wood", new Vector3(10.9f, 2.5f, -6.3f), new Vector3(1, 5, 1));
        SphereCollider sky = Add<SphereCollider>("Sky");
        sky.radius = 90;
        sky.tag = "MissTrigger";

        gm.gamePlayCameras = New("gamePlayCameras", null, false);
        FollowCamera follow = Add<FollowCamera>("FollowCam", gm.gamePlayCameras.transform, false);
        // The camera comes first so that a drag turns the player before the player aims in a frame.
        CameraControll cc = Add<CameraControll>("Camera");
        PlayerBehavour pb = Add<PlayerBehavour>("Player", null, false);
        Transform player = pb.transform;
        cc.transform.parent = player;
        Animator animator = pb.gameObject.AddComponent<Animator>();
        animator.defaultState = "DrawBow";
        animator.events["DrawBow"] = new[] { "disableBackBow", "showArrowInHand", "changeArrowParent" };
        animator.events["DrawArrow"] = new[] { "showArrowInHand", "changeArrowParent" };
        gm._PB = sm._PB = pb;
        pb._GM = gm;
        pb._SM = sm;
        pb.FollowCam = follow;
        pb.bloodPrefab = blood;
        pb.pauseButton = New("pauseButton", hud);
        cc.transform.localPosition = new Vector3(0, 0.3f, -1.5f);
        cc.gameObject.AddComponent<CameraShaker>();
        cc.gameObject.AddComponent<shakeRotation>();
        gm._CC = pb._CC = cc;
        pb.zoomCamPosition = New("zoomCamPosition", player).transform;
        pb.zoomCamPosition.localPosition = new Vector3(0, 0.1f, -0.3f);
        pb.BowOnBack = New("BowOnBack", player).transform;
        pb.BackBows = Row("BackBows", 3, pb.BowOnBack);
        pb.BowInHand = New("BowInHand", player, false).transform;
        pb.BowsInHand = Row("BowsInHand", 3, pb.BowInHand);
        pb.ArrowInHand = New("ArrowInHand", player, false).transform;
        pb.ArrowsToShow = Row("ArrowsToShow", 3, pb.ArrowInHand);
        pb.leftHandArrow = New("leftHandArrow", player, false).transform;
        pb.leftHandArrow.localPosition = new Vector3(0, 0, 0.5f);
        // Child 0 of the arrow in the left hand is its model, which spins in flight.
        pb.ArrowsInLeftHand = Row("ArrowsInLeftHand", 3, pb.leftHandArrow);
        gm.GamePlayStartObjects = new[] { pb.gameObject, hud.gameObject };
        // Children were placed in the player's frame; now the player stands and faces the animal.
        player.position = new Vector3(0, 1.2f, 0);
        player.rotation = Quaternion.Euler(0, 90, 0);
    }

    static GameObject New(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component =>
        New(name, parent, active).AddComponent<T>();

    static GameObject[] Row(string name, int count, Transform parent, bool active = true) =>
        Enumerable.Range(0, count).Select(i => New(name + i, parent, active)).ToArray();

    static T[] Row<T>(string name, int count, Transform parent, bool active = true) where T : Component =>
        Enumerable.Range(0, count).Select(i => Add<T>(name + i, parent, active)).ToArray();

    static void Box(string name, string tag, Vector3 position, Vector3 size)
    {
        BoxCollider box = Add<BoxCollider>(name);
        box.transform.position = position;
        box.size = size;
        box.tag = tag;
    }

    static AudioClip[] Clips(params string[] names) => names.Select(n => new AudioClip { name = n }).ToArray();

    static Sprite[] Sprites(params string[] names) => names.Select(n => new Sprite { name = n }).ToArray();

    static T Part<T>(T collider, Vector3 position, string hitPoint) where T : Collider
    {
        collider.transform.localPosition = position;
        collider.tag = "Hitable";
        collider.gameObject.AddComponent<AnimalGotHit>().HitPoint = hitPoint;
        return collider;
    }

    /// <summary>Kill types cycle K, Body, Head; odd levels are windy.</summary>
    static level[] Levels(string mode, int count, Transform parent, GameObject animal)
    {
        string[] details = { "Kill the deer", "Shoot the deer in the body", "Shoot the deer in the head" };
        return Enumerable.Range(0, count).Select(i =>
        {
            level l = Add<level>(mode + "Level" + i, parent);
            l.transform.position = AnimalSpot;
            l.TargetObjects = animal;
            l.NumberOfArrows = 3;
            l.KillType = new[] { "K", "Body", "Head" }[i % 3];
            l.isBodyHit = i % 3 != 0;
            l.KillDetails = $"{mode} {i % 20 + 1}: {details[i % 3]}";
            l.isWindActive = i % 2 == 1;
            l.windSpeed = 3;
            return l;
        }).ToArray();
    }

    static Transform[] Route(Transform parent, string name, int side) =>
        Enumerable.Range(1, 3).Select(i =>
        {
            GameObject point = New(name + i, parent, false);
            point.transform.localPosition = new Vector3(8 * i, 0, 12 * i * side);
            return point.transform;
        }).ToArray();
}
