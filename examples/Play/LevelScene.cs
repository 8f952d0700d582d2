// The level scenes Level01..Level80: one layout for all of them; the level's data file decides
// coins, turret caps and waves. Prefabs are built once per scene.
using UnityEngine;
using FluffyUnderware.Curvy;
using static Host;

public static partial class Scenes
{
    static void RegisterLevels()
    {
        // All 80 names map to the same builder. "D2" turns 1 into "Level01" and 80 into "Level80".
        for (int i = 1; i <= 80; i++) Engine.RegisterScene("Level" + i.ToString("D2"), Level);
    }

    /// <summary>
    /// Each point list becomes one spline with a child per point, named CP0 onward. Both paths end
    /// at (3.5, −0.5), the spot where the House is placed.
    /// </summary>
    static readonly Vector2[][] paths =
    {
        new[] { new Vector2(-5.5f, 1.5f), new Vector2(-1f, 1.5f), new Vector2(-1f, -0.5f), new Vector2(3.5f, -0.5f) },
        new[] { new Vector2(-5.5f, -2f), new Vector2(1f, -2f), new Vector2(1f, -0.5f), new Vector2(3.5f, -0.5f) },
    };

    /// <summary>
    /// Order matters here: TutorialObj positions its arrows from index 0 and treats points 1 and 2
    /// as ones not to press.
    /// </summary>
    static readonly Vector2[] buildingPoints = { new Vector2(0f, -1.2f), new Vector2(-2.2f, 0.4f), new Vector2(2f, 0.5f) };

    static void Level()
    {
        // The camera comes first, so ScreenPoint and any Camera.main lookup find it.
        MainCamera();
        GameObject ui = Obj("GameUI");
        GameUI gameUI = ui.AddComponent<GameUI>();
        // The top row of readouts all sits at y = 2.8, inside the visible band.
        gameUI.gameSpeed = Text("gameSpeed", ui.transform, "X1", 3.5f, 2.8f);
        gameUI.curWaveNumTextMesh = Text("wave", ui.transform, "", -1, 2.8f);
        gameUI.curCoins = Text("coins", ui.transform, "", -3, 2.8f);
        gameUI.curHpText = Text("hp", ui.transform, "", 1, 2.8f);
        GameObject blood = Sprite("bloodStrip", ui.transform, 1, 2.6f).gameObject;
        blood.tag = "bloodStrip";
        gameUI.bloodStrip = blood.transform;
        gameUI.newSceneUnlockSp = Sprite("newSceneUnlock", ui.transform);
        gameUI.newSceneUnlockSceneSp = Sprite("newSceneUnlockScene", gameUI.newSceneUnlockSp.transform);
        // These three button names must exist before TutorialObj runs, because it looks them up
        // with GameObject.Find.
        Button("PauseBtn", ui.transform, 4.4f, 2.8f, ui, "PressPauseBtn");
        Button("SpeedBtn", ui.transform, 3.8f, 2.8f, ui, "PressUpGameSpeed");
        Button("AheadBtn", ui.transform, -4.4f, 2.1f, ui, "PressAhead");
        Button("MoreGamesBtn", null, 4.4f, -2.8f, ui, "PressMoreGamesBtn").gameObject.tag = "MoreGamesBtn";
        // The button's own object does not exist yet when Button is called, so the target is
        // passed as null and set to that object on the next line.
        tk2dUIItem removeAds = Button("RemoveAds", null, 3.8f, -2.8f, null, "Click");
        removeAds.sendMessageTarget = removeAds.gameObject;
        removeAds.gameObject.tag = "RemoveAds";
        removeAds.gameObject.AddComponent<RemoveAdBilling>();

        gameUI.gameSoundObj = Prefab("GameSound");
        gameUI.haveNewAchieve = HaveNewAchievePrefab();
        gameUI.coinsObj = CoinsPrefab();
        gameUI.dailyBonus = DailyBonusPrefab();
        gameUI.newTurretTip01 = NewTurretTipPrefab("NewTurretTip01");
        gameUI.newTurretTip02 = NewTurretTipPrefab("NewTurretTip02");
        gameUI.ad_banner = Prefab("AdBanner");
        gameUI.ad_banner.tag = "HouseAd";
        gameUI.ui_gamePause = PausePrefab();
        // The win screen and GameUI share one HaveNewAchieve prefab, and the turret menu receives
        // the same one below.
        gameUI.ui_gameWin = WinPrefab(gameUI.haveNewAchieve);
        gameUI.ui_gameOver = LosePrefab();

        GameObject time = Obj("GameTime", null, 0, 2.8f);
        time.AddComponent<GameTime>().gameTime = Text("time", time.transform);
        // A Timer is created only when no Timer is already in the scene, so this builder never
        // adds a second one.
        if (!Object.FindObjectOfType<Timer>()) Obj("Timer").AddComponent<Timer>();

        for (int p = 0; p < paths.Length; p++)
        {
            GameObject path = Obj("Path" + (p + 1));
            path.AddComponent<CurvySpline>();
            // The control points are children of the path object, which sits at the origin, so
            // their local positions equal the listed points.
            for (int i = 0; i < paths[p].Length; i++) Obj("CP" + i, path.transform, paths[p][i].x, paths[p][i].y);
        }

        // The house sits where both paths end.
        GameObject house = Obj("House", null, 3.5f, -0.5f);
        Circle(house, 0.3f);
        EnemyEndPoint end = house.AddComponent<EnemyEndPoint>();
        end.houseSp = Sprite("house01", house.transform);
        end.hitedAniObj = Effect("houseHited");

        GameObject spawner = Obj("Test06");
        // The wave spawner prefab is stored in the Test06 component's temp field.
        spawner.AddComponent<Test06>().temp = WaveSpawnerPrefab();

        tk2dUIItem[] points = new tk2dUIItem[buildingPoints.Length];
        for (int i = 0; i < points.Length; i++)
        {
            GameObject bp = Obj("BuildingPoint" + (i + 1), null, buildingPoints[i].x, buildingPoints[i].y);
            bp.AddComponent<BuildingPoint>().pickUpCircle = Sprite("pickUpCircle", bp.transform).gameObject;
            // Button first names the object "BuildingPointBtn" and sets that sprite. The rename on
            // the next line gives each a unique name such as BuildingPoint2Btn, so Find and tap
            // can tell them apart. Each button's target is its parent building point.
            points[i] = Button("BuildingPointBtn", bp.transform, 0, 0, bp, "PressBuildingPoint");
            points[i].gameObject.name = "BuildingPoint" + (i + 1) + "Btn";
        }
        // The turret menu is built after the GameUI prefabs, because it needs the HaveNewAchieve
        // prefab made above.
        tk2dUIItem[] turretButtons = TurretMenu(gameUI.haveNewAchieve);

        // The tutorial is built only when MyGameManager already reports level 1 at the moment the
        // scene is built.
        if (MyGameManager.GetInstance().CurLevel == 1) TutorialObj(points, turretButtons, gameUI);

        foreach (GameObject go in new[] { Sprite("ship", null, -4, -2.8f).gameObject, Sprite("tree", null, 4.3f, 1.5f).gameObject })
        {
            // Sprite names each object after its sprite, so the name decides whether it gets Ship
            // or Tree.
            if (go.name == "ship") go.AddComponent<Ship>(); else go.AddComponent<Tree>();
        }
        Sprite("star", null, -3.5f, 2.3f).gameObject.AddComponent<FlashStar>();
        Dake duck = Sprite("dake", null, -1, -2.8f).gameObject.AddComponent<Dake>();
        duck.lianYi = Sprite("lianYi", duck.transform).gameObject;
    }

    static GameObject HaveNewAchievePrefab()
    {
        GameObject go = Prefab("HaveNewAchieve");
        go.AddComponent<tk2dSprite>().SetSprite("haveNewAchieve");
        go.AddComponent<HaveNewAchieve>();
        return go;
    }

    static GameObject CoinsPrefab()
    {
        GameObject go = Prefab("Coins");
        go.AddComponent<Coins>().valueText = Text("coinValue", go.transform);
        return go;
    }

    static GameObject DailyBonusPrefab()
    {
        GameObject go = Prefab("DailyBonus");
        go.AddComponent<DailyBonusCtrl>().bonusText = Text("dailyBonusText", go.transform);
        Button("GetBonusBtn", go.transform, 0, -1, go, "PressGetBtn");
        return go;
    }

    static GameObject NewTurretTipPrefab(string name)
    {
        GameObject go = Prefab(name);
        NewTurretTip tip = go.AddComponent<NewTurretTip>();
        tip.obj = Sprite(name + "Panel", go.transform).gameObject;
        tip.zuan = Sprite("zuan", tip.obj.transform).gameObject;
        // Any name other than "NewTurretTip01" gets the Turret03 text.
        Text(name + "Text", tip.obj.transform, name == "NewTurretTip01" ? "New tower: Turret02" : "New tower: Turret03");
        // The OK button targets the tip's root, where NewTurretTip lives.
        Button("OkBtn", tip.obj.transform, 0, -1, go, "PressDownMakeSureBtn");
        return go;
    }

    /// <summary>A screen prefab with the "bg" and "bgObj" children GameUI moves into view.</summary>
    static GameObject Screen(string name, out Transform bgObj)
    {
        GameObject go = Prefab(name);
        Sprite("bg", go.transform);
        bgObj = Obj("bgObj", go.transform).transform;
        return go;
    }

    static GameObject PausePrefab()
    {
        // The pause screen is not built with Screen, so it has no bg or bgObj children. Its
        // buttons and texts sit directly on the root.
        GameObject go = Prefab("UI_GamePause");
        UI_GamePause pause = go.AddComponent<UI_GamePause>();
        pause.levelIndex = Text("pauseLevel", go.transform);
        pause.bgItem = Sprite("pauseBg", go.transform).gameObject;
        pause.enemyAni = Animator(Sprite("pauseEnemy", go.transform).gameObject, "Enemy01");
        pause.moreGame01 = Obj("moreGame01", go.transform);
        pause.moreGame02 = Obj("moreGame02", go.transform);
        Button("ContinueBtn", go.transform, 0, 0.5f, go, "PressContinueBtn");
        Button("RestartBtn", go.transform, -1, -0.5f, go, "PressDownRestartBtn");
        Button("SelectLevelBtn", go.transform, 1, -0.5f, go, "PressDownSelectLevelBtn");
        return go;
    }

    static GameObject WinPrefab(GameObject haveNewAchieve)
    {
        GameObject go = Screen("UI_GameWin", out Transform bg);
        UI_GameWin win = go.AddComponent<UI_GameWin>();
        win.consumeTime = Text("winTime", bg);
        win.killsNum = Text("winKills", bg);
        win.levelIndex = Text("winLevel", bg);
        win.mark = Sprite("mark", bg);
        win.zuan = Sprite("zuan", bg).gameObject;
        // The three stars sit 0.6 apart on a row at y = 1.
        win.stars = new[] { Sprite("star1", bg, -0.6f, 1), Sprite("star2", bg, 0, 1), Sprite("star3", bg, 0.6f, 1) };
        win.ani = Animator(Sprite("winAni", bg).gameObject, "win");
        win.yanhua01 = Animator(Sprite("yanhua01", bg).gameObject, "yanhua");
        win.yanhua02 = Animator(Sprite("yanhua02", bg).gameObject, "yanhua");
        win.shieldTouch = Prefab("shieldTouch");
        win.moreGame01 = Obj("moreGame01", bg);
        win.moreGame02 = Obj("moreGame02", bg);
        win.nextBtn = Button("NextBtn", bg, 1.5f, -1.5f, go, "PressDownNextLevelBtn");
        win.leveSelectBtn = Button("SelectLevelBtn", bg, -0.5f, -1.5f, go, "PressDownSelectLevelBtn");
        win.playAgainBtn = Button("RestartBtn", bg, 0.5f, -1.5f, go, "PressDownRestartBtn");
        win.achieveBtn = Button("AchieveBtn", bg, -1.5f, -1.5f, go, "PressDownAchievementBtn");
        win.nextStepBtn = Button("NextStepBtn", bg, 0, -1.5f, go, "PressNextBtn");
        // At zero scale this button fails Visible, so Show does not list it and Tap refuses it
        // until something scales it back up.
        win.nextStepBtn.transform.localScale = Vector3.zero;
        // The rate panel and the specials panel are separate prefabs held by the win screen.
        win.rate = RatePrefab();
        win.GameWin_specials = SpecialsPrefab();
        return go;
    }

    static GameObject RatePrefab()
    {
        GameObject go = Prefab("Rate");
        Rate rate = go.AddComponent<Rate>();
        rate.bgObj = Obj("rateBg", go.transform);
        rate.icon = Sprite("rateIcon", rate.bgObj.transform).gameObject;
        rate.language = Sprite("rateText", rate.bgObj.transform).gameObject;
        Text("ratePrompt", rate.bgObj.transform, "Do you like the game? Rate it!");
        // All three answers are sent to the Rate component on the root.
        Button("RateItBtn", rate.bgObj.transform, 0, -1, go, "PressRateItBtn");
        Button("NotNowBtn", rate.bgObj.transform, -1, -1, go, "PressNotNowBtn");
        Button("NoThanksBtn", rate.bgObj.transform, 1, -1, go, "PressNoThanksBtn");
        return go;
    }

    static GameObject SpecialsPrefab()
    {
        GameObject go = Prefab("GameWin_specials");
        UI_GameWin_specials s = go.AddComponent<UI_GameWin_specials>();
        s.bgObj = Obj("specialsBg", go.transform);
        Transform bg = s.bgObj.transform;
        s.mark = Sprite("mark", bg);
        s.zuan = Sprite("zuan", bg).gameObject;
        s.ani = Animator(Sprite("specialsAni", bg).gameObject, "specials");
        s.level40Tip = Sprite("level40Tip", bg).gameObject;
        s.level80Tip = Sprite("level80Tip", bg).gameObject;
        s.playAgainBtn = Button("PlayAgainBtn", bg, -1, -1.5f, go, "PressPlayAgainBtn").gameObject;
        s.hardModeBtn = Button("HardModeBtn", bg, 0, -1.5f, go, "PressHardModeBtn").gameObject;
        s.hardModeBtn.AddComponent<ScaleTool>();
        s.backBtn = Button("BackBtn", bg, 1, -1.5f, go, "PressBackBtn").gameObject;
        // Play-again and back start at zero scale, so only the hard-mode button, the level-select
        // button and the achievement button can be seen at first.
        s.playAgainBtn.transform.localScale = Vector3.zero;
        s.backBtn.transform.localScale = Vector3.zero;
        Button("LevelSelectBtn", bg, -2, -1.5f, go, "PressLevelSelectBtn");
        Button("AchieveBtn", bg, 2, -1.5f, go, "PressAchieveBtn");
        return go;
    }

    static GameObject LosePrefab()
    {
        // The lose screen is built like the win screen, minus stars, fireworks, rate, specials and
        // the next-level buttons.
        GameObject go = Screen("UI_GameOver", out Transform bg);
        UI_GameOver lose = go.AddComponent<UI_GameOver>();
        lose.consumeTime = Text("loseTime", bg);
        lose.killsNum = Text("loseKills", bg);
        lose.levelIndex = Text("loseLevel", bg);
        lose.mark = Sprite("mark", bg);
        lose.zuan = Sprite("zuan", bg).gameObject;
        lose.ani = Animator(Sprite("loseAni", bg).gameObject, "lose");
        lose.moreGame01 = Obj("moreGame01", bg);
        lose.moreGame02 = Obj("moreGame02", bg);
        Button("RestartBtn", bg, 0, -1.5f, go, "PressDownRestartBtn");
        Button("SelectLevelBtn", bg, -1, -1.5f, go, "PressDownSelectLevelBtn");
        Button("AchieveBtn", bg, 1, -1.5f, go, "PressDownAchievementBtn");
        return go;
    }
}
