// The level's prefabs that play: the wave spawner with its enemies, icons and tips, the turret
// menu, the turrets with their bullets and info panels, and the tutorial of level 1.
using UnityEngine;
using FluffyUnderware.Curvy;
using static Host;

public static partial class Scenes
{
    static GameObject WaveSpawnerPrefab()
    {
        GameObject go = Prefab("EveryWaveEnemySpawner");
        EveryWaveEnemySpawner s = go.AddComponent<EveryWaveEnemySpawner>();
        // This smaller kind-1 enemy, at scale 0.6, is never put in enemyList. It is only the
        // prefab the two split behaviours below refer to.
        GameObject little = EnemyPrefab(1, "Enemy01", 0.6f);
        s.enemyList = new GameObject[6];
        // Index i holds kind i + 1. For example, enemyList[2] is Enemy03 and enemyList[5] is
        // Enemy06.
        for (int i = 0; i < 6; i++) s.enemyList[i] = EnemyPrefab(i + 1, "Enemy" + (i + 1).ToString("D2"), 1f);
        // Each extra behaviour goes on a child of the enemy's "body". That works because
        // EnemyPrefab always creates a child with exactly that name.
        Obj("split", s.enemyList[2].transform.Find("body")).AddComponent<SplitLittleMonster>().littleMonster = little;
        Obj("split", s.enemyList[3].transform.Find("body")).AddComponent<SplitLittleMonster2dead>().littleMonster = little;
        Obj("speedUp", s.enemyList[1].transform.Find("body")).AddComponent<SuddenSpeedUp>();
        Obj("shield", s.enemyList[4].transform.Find("body")).AddComponent<Invincible>();
        // Only Enemy05 gets both the Invincible child and resistBullet.
        s.enemyList[4].transform.Find("body").GetComponent<Enemy>().resistBullet = true;
        Transform ghost = s.enemyList[5].transform.Find("body");
        // Teleport is given the animator that EnemyPrefab added to this body.
        Obj("teleport", ghost).AddComponent<Teleport>().enemyAni = ghost.GetComponent<tk2dSpriteAnimator>();

        s.enemyIcon = Prefab("EnemyIcon");
        s.enemyIcon.AddComponent<tk2dTextMesh>();
        s.enemyIcon.AddComponent<EnemyIcon>();
        Sprite("iconSprite", s.enemyIcon.transform);
        // The icon prefab's own position is (−3, 2.5).
        s.enemyIcon.transform.localPosition = new Vector3(-3, 2.5f, 0);

        s.tipBtn = Prefab("TipBtn");
        s.tipBtn.AddComponent<tk2dSprite>();
        tk2dUIItem tipItem = s.tipBtn.AddComponent<tk2dUIItem>();
        // The tip button sends its click to itself, where the TipBtn component below receives
        // PressDownTips.
        tipItem.sendMessageTarget = s.tipBtn;
        tipItem.SendMessageOnClickMethodName = "PressDownTips";
        TipBtn tipBtn = s.tipBtn.AddComponent<TipBtn>();
        tipBtn.tips = new GameObject[6];
        // The tips line up with enemyList by index, so Tip03 sits at index 2 alongside Enemy03.
        for (int i = 0; i < 6; i++) tipBtn.tips[i] = TipPrefab("Tip" + (i + 1).ToString("D2"));

        s.finalWaveTipObj = Prefab("FinalWaveTip");
        // At x = 8 the final-wave tip starts outside the area Visible accepts, so Show and Tap
        // ignore it until something moves it in.
        s.finalWaveTipObj.transform.localPosition = new Vector3(8, 0, 0);
        s.finalWaveTipObj.AddComponent<FinalWaveTip>();
        Text("finalWaveText", s.finalWaveTipObj.transform, "Final wave!");
        return go;
    }

    static GameObject EnemyPrefab(int kind, string name, float size)
    {
        GameObject root = Prefab(name);
        root.AddComponent<FollowSpline>();
        GameObject body = Obj("body", root.transform);
        // The tag, layer, collider, sprite, animator and Enemy all sit on the body. The root only
        // carries FollowSpline.
        body.tag = "Enemy";
        body.layer = LayerMask.NameToLayer("Enemy");
        // The size scales the body, so the 0.3 collider radius scales with it. For example, size
        // 0.6 gives a radius of 0.18 in world units.
        body.transform.localScale = Vector3.one * size;
        Circle(body, 0.3f);
        // "D2" pads the kind to two digits, so 1 becomes "Enemy01".
        body.AddComponent<tk2dSprite>().SetSprite("Enemy" + kind.ToString("D2"));
        Animator(body, "Enemy" + kind.ToString("D2"));
        Enemy enemy = body.AddComponent<Enemy>();
        // Each enemy prefab gets its own separate die-effect prefab.
        enemy.dieAni = Effect("dieAni");
        return root;
    }

    static GameObject TipPrefab(string name)
    {
        GameObject go = Prefab(name);
        Tip tip = go.AddComponent<Tip>();
        // The sprites, the name text and the three stat bars all hang under the tipPanel child.
        tip.tipSpObj = Obj("tipPanel", go.transform);
        Transform panel = tip.tipSpObj.transform;
        tip.tipSp = Sprite("tipSp", panel);
        tip.zuan = Sprite("zuan", panel).gameObject;
        tip.name = Text("tipName", panel);
        tip.hpValue = Obj("hpBar", panel).AddComponent<tk2dUIProgressBar>();
        tip.speedValue = Obj("speedBar", panel).AddComponent<tk2dUIProgressBar>();
        tip.attackValue = Obj("attackBar", panel).AddComponent<tk2dUIProgressBar>();
        // The confirm button targets the tip's root, where the Tip component lives, not the panel.
        Button("MakeSureBtn", panel, 0, -1.2f, go, "PressDownMakeSureBtn");
        return go;
    }

    static tk2dUIItem[] TurretMenu(GameObject haveNewAchieve)
    {
        // The menu starts at y = −6, outside Visible's |y| < 3.3. Its buttons therefore stay
        // hidden and cannot be tapped until it is moved.
        GameObject menu = Obj("TurretBtns", null, 0, -6);
        TurretBtns btns = menu.AddComponent<TurretBtns>();
        btns.haveNewAchieve = haveNewAchieve;
        btns.clickError = Clip("clickError");
        btns.turretsPrice = new tk2dTextMesh[6];
        btns.turretsLock = new tk2dSprite[6];
        btns.turretSpObjs = new tk2dSprite[6];
        btns.turretsObj = new GameObject[6];
        tk2dUIItem[] items = new tk2dUIItem[6];
        for (int i = 0; i < 6; i++)
        {
            string id = (i + 1).ToString("D2");
            // The six buttons sit 60° apart on a circle of radius 0.8. For example, i = 0 gives
            // (0, 0.8) at the top and i = 3 gives (0, −0.8) at the bottom.
            float angle = Mathf.PI * i / 3f;
            // Each button sends its own PressTurretNNBtn message to the menu object.
            items[i] = Button("Turret" + id + "Btn", menu.transform, 0.8f * Mathf.Sin(angle), 0.8f * (float)System.Math.Cos(angle), menu, "PressTurret" + id + "Btn");
            btns.turretSpObjs[i] = items[i].GetComponent<tk2dSprite>();
            btns.turretsPrice[i] = Text("Turret" + id + "Price", items[i].transform, "", 0, -0.25f);
            btns.turretsLock[i] = Sprite("lock", items[i].transform);
            // The four arrays share one index, so slot i always belongs to the turret with id i +
            // 1.
            btns.turretsObj[i] = TurretPrefab(i + 1, haveNewAchieve);
        }
        return items;
    }

    static GameObject TurretPrefab(int id, GameObject haveNewAchieve)
    {
        string name = "Turret" + id.ToString("D2");
        GameObject go = Prefab(name);
        // The turret carries both a 2D circle collider of radius 1 and a 3D box collider.
        Circle(go, 1);
        go.AddComponent<BoxCollider>();
        Turret turret = go.AddComponent<Turret>();
        turret.turretId = id;
        turret.pedestal = Sprite("pedestal01", go.transform).transform;
        turret.cannon = Sprite("turret" + id.ToString("D2") + "_1", go.transform).transform;
        turret.shootTransforms = new Transform[3];
        // The three shoot points are children of the cannon at local (0, 0.3), so they turn with
        // it.
        for (int i = 0; i < 3; i++) turret.shootTransforms[i] = Obj("shootPoint" + (i + 1), turret.cannon, 0, 0.3f).transform;
        turret.isShanDian = id == 3;
        turret.isJiGuang = id == 4;
        // Turret 4 gets a tiled laser sprite instead of a bullet. Every other id gets a bullet
        // prefab made for that id.
        if (id == 4) turret.tts = Obj("laser", turret.cannon).AddComponent<tk2dTiledSprite>();
        else turret.bullet = BulletPrefab(id);
        go.AddComponent<ShootAction>().cannon = turret.cannon;

        GameObject info = Obj("TurretInfo", go.transform);
        TurretInfo ti = info.AddComponent<TurretInfo>();
        ti.parent = go;
        ti.upLevelBtnObj = Obj("UpLevel", info.transform);
        ti.sellBtnObj = Obj("Sell", info.transform);
        ti.attackObj = Obj("attack", info.transform);
        ti.shootSpeedObj = Obj("shootSpeed", info.transform);
        // The upgrade and sell buttons send their messages to the TurretInfo object, not to the
        // turret root.
        ti.upLevelBtn = Button("UpLevelBtn", ti.upLevelBtnObj.transform, 0, 0, info, "PressUpLevelBtn");
        ti.upLevelSp = ti.upLevelBtn.GetComponent<tk2dSprite>();
        ti.curCostPriceText = Text("upLevelPrice", ti.upLevelBtnObj.transform);
        Button("SellBtn", ti.sellBtnObj.transform, 0, 0, info, "PressSellBtn");
        ti.curSellPriceText = Text("sellPrice", ti.sellBtnObj.transform);
        ti.curAttackValue = Text("curAttack", ti.attackObj.transform);
        ti.nextAttackValue = Text("nextAttack", ti.attackObj.transform);
        ti.maxAttackValue = Text("maxAttack", ti.attackObj.transform);
        ti.curShootSpeed = Text("curShootSpeed", ti.shootSpeedObj.transform);
        ti.nextShootSpeed = Text("nextShootSpeed", ti.shootSpeedObj.transform);
        ti.maxShootSpeed = Text("maxShootSpeed", ti.shootSpeedObj.transform);
        ti.arrowSp = new[] { Sprite("arrow", ti.attackObj.transform), Sprite("arrow", ti.shootSpeedObj.transform) };
        ti.upLevelArrowSp = Sprite("upLevelArrow", go.transform, 0, 0.4f);
        ti.curArea = Sprite("curArea", info.transform);
        ti.upLevelArea = Sprite("upLevelArea", info.transform);
        ti.haveNewAchieve = haveNewAchieve;
        ti.upLevelEff = Effect("TurretUpLevelEff");
        // Only turret 3 gets these three sprites and the two flash sprites.
        if (id == 3)
        {
            ti.shanDianObjs = new GameObject[3];
            for (int i = 0; i < 3; i++) ti.shanDianObjs[i] = Sprite("shanDian" + (i + 1), turret.cannon).gameObject;
            go.AddComponent<Turret03ShanDian>().shanDianAnis = new[] { Sprite("flash1", turret.cannon).gameObject, Sprite("flash2", turret.cannon).gameObject };
        }

        TurretClick click = go.AddComponent<TurretClick>();
        click.turretInfo = info;
        click.turretUpLevelBtn = ti.upLevelBtn;
        tk2dUIItem item = go.AddComponent<tk2dUIItem>();
        item.sendMessageTarget = go;
        // The turret answers on press-down, not on click. The press goes to OnPressDown on the
        // turret object itself.
        item.SendMessageOnDownMethodName = "OnPressDown";
        return go;
    }

    static GameObject BulletPrefab(int id)
    {
        GameObject go = Prefab("Bullet" + id.ToString("D2"));
        go.AddComponent<tk2dSprite>();
        Circle(go, 0.1f);
        go.AddComponent<Bullet>();
        // Ids 2, 5 and 6 get a child with a 1.2-radius ExplodeRange. Id 4 never reaches this
        // method from TurretPrefab.
        if (id == 2 || id == 5 || id == 6)
        {
            GameObject range = Obj("ExplodeRange", go.transform);
            Circle(range, 1.2f);
            range.AddComponent<ExplodeRange>();
        }
        return go;
    }

    static void TutorialObj(tk2dUIItem[] points, tk2dUIItem[] turretButtons, GameUI ui)
    {
        GameObject go = Obj("Tutorial");
        Tutorial t = go.AddComponent<Tutorial>();
        t.describe = Text("tutorialText", go.transform, "", 0, 1.8f);
        // The first building point is the one the tutorial leads to. The other two points go into
        // notPressItems.
        t.buildingPoint = points[0];
        // The tutorial finds these buttons by name, so Level must create them first. If one is
        // missing, GetComponent is called on null and throws.
        t.notPressItems = new[] { points[1], points[2], GameObject.Find("PauseBtn").GetComponent<tk2dUIItem>(),
            GameObject.Find("SpeedBtn").GetComponent<tk2dUIItem>(), GameObject.Find("AheadBtn").GetComponent<tk2dUIItem>() };
        t.arrow = new GameObject[4];
        // The offsets are relative to buildingPoints[0] = (0, −1.2). For example, arrow 1 lands at
        // (0.4, −0.8) and arrow 4 at (0.9, −0.8). Arrow 3 repeats arrow 1's spot.
        Vector2[] at = { buildingPoints[0] + new Vector2(0.4f, 0.4f), buildingPoints[0] + new Vector2(0.4f, 1.2f), buildingPoints[0] + new Vector2(0.4f, 0.4f), buildingPoints[0] + new Vector2(0.9f, 0.4f) };
        for (int i = 0; i < 4; i++) t.arrow[i] = Sprite("arrow" + (i + 1), go.transform, at[i].x, at[i].y).gameObject;
        t.tip01 = Obj("tip01", go.transform);
        t.tip02 = Obj("tip02", go.transform);
        t.tip03 = Obj("tip03", go.transform);
        t.arrowTemp01 = Sprite("arrowTemp01", t.tip02.transform);
        t.diBanTemp01 = Sprite("diBanTemp01", t.tip02.transform);
        t.introduceTextTemp01 = Text("introduceText01", t.tip02.transform, "Coins: build and upgrade with them");
        t.arrowTemp02 = Sprite("arrowTemp02", t.tip03.transform);
        t.diBanTemp02 = Sprite("diBanTemp02", t.tip03.transform);
        t.introduceTextTemp02 = Text("introduceText02", t.tip03.transform, "Lives: don't let the jellies reach the house");
    }
}
