// The menu scenes: level select (normal and hard), help and achievements.
using UnityEngine;
using static Host;

public static partial class Scenes
{
    static void RegisterMenus()
    {
        // Both level-select scenes use one builder; only the mode differs.
        Engine.RegisterScene("SelectLevel", () => SelectLevel(LevelWeight.GameMode.Normal));
        Engine.RegisterScene("SelectLevel_hard", () => SelectLevel(LevelWeight.GameMode.Hard));
        Engine.RegisterScene("Help", Help);
        Engine.RegisterScene("Achieve", Achieve);
    }

    static Dots DotsRow(string name, int count)
    {
        // The row sits at y = −2.9, low on the screen but inside Visible's band.
        GameObject row = Obj(name, null, 0, -2.9f);
        Dots dots = row.AddComponent<Dots>();
        dots.dots = new tk2dSprite[count];
        // The dots are centred with a spacing of 0.3. For example, a count of 5 gives x = −0.6,
        // −0.3, 0, 0.3, 0.6, and a count of 4 gives −0.45 to 0.45. Show reads the current page
        // from whichever dot's sprite is "dot_on".
        for (int i = 0; i < count; i++) dots.dots[i] = Sprite("dot", row.transform, -0.3f * (count - 1) / 2 + 0.3f * i, 0);
        return dots;
    }

    static void SelectLevel(LevelWeight.GameMode mode)
    {
        MainCamera();
        GameObject ui = Obj("UI_SelectLevel");
        UI_SelectLevel select = ui.AddComponent<UI_SelectLevel>();
        select.gameMode = mode;
        select.bannerAd = Prefab("AdBanner");
        select.bannerAd.tag = "HouseAd";
        GameObject allGetStar = Obj("allGetStar", null, -3.5f, 2.8f);
        select.curGetAllStars = Text("allStars", allGetStar.transform);
        Button("BackBtn", ui.transform, -4.4f, -2.8f, ui, "PressUpBackBtn");
        GameObject moreGames = Button("MoreGamesBtn", null, 4.4f, -2.8f, ui, "PressMoreGamesBtn").gameObject;

        GameObject pages = Obj("LevelWeights");
        LevelWeightControl control = pages.AddComponent<LevelWeightControl>();
        control.gameMode = mode;
        control.allGetStar = allGetStar;
        control.moreGameObj = moreGames;
        bool normal = mode == LevelWeight.GameMode.Normal;
        // Four level pages are always built. In normal mode the fifth page is the HardMode panel,
        // so the page count and the dot count are 5 in normal and 4 in hard.
        control.leveWeightNum = normal ? 5 : 4;
        control.dot = DotsRow("Dots", normal ? 5 : 4);
        for (int w = 1; w <= 4; w++)
        {
            // The pages are 8 units apart, at x = 0, 8, 16 and 24. Only the page at x = 0 is on
            // screen until LevelWeights moves.
            GameObject panel = Obj("LevelWeight" + w.ToString("D2"), pages.transform, 8 * (w - 1), 0);
            LevelWeight weight = panel.AddComponent<LevelWeight>();
            weight.mode = mode;
            weight.clickError = Clip("clickError");
            weight.curWeightGainStarNum_tm = Text("panelStars", panel.transform, "", 2.8f, 2.8f);
            weight.curWrightAllStarNum_tm = Text("panelAllStars", panel.transform, "", 3.4f, 2.8f);
            weight.levelBtns = new tk2dUIItem[10];
            weight.lockObjs = new GameObject[10];
            weight.numTexts = new GameObject[10];
            for (int i = 0; i < 10; i++)
            {
                // The buttons form two rows of five, at x = −3.2, −1.6, 0, 1.6 and 3.2, with y = 1
                // for the first five and −1 for the rest. Names such as Level03 repeat on every
                // page. Tap still hits the on-screen one, because Find prefers visible buttons. No
                // message target or method is wired here.
                tk2dUIItem btn = Button("Level" + (i + 1).ToString("D2"), panel.transform, -3.2f + 1.6f * (i % 5), i < 5 ? 1 : -1, null, null);
                btn.gameObject.AddComponent<tk2dUISoundItem>().clickButtonSound = Clip("click");
                weight.levelBtns[i] = btn;
                weight.lockObjs[i] = Sprite("lock", btn.transform).gameObject;
                weight.numTexts[i] = Text("number", btn.transform).gameObject;
                LevelShowStars stars = btn.gameObject.AddComponent<LevelShowStars>();
                stars.mode = mode;
                stars.levelWeightIndex = w;
                stars.stars = new[] { Sprite("star", btn.transform, -0.3f, -0.4f).gameObject, Sprite("star", btn.transform, 0, -0.4f).gameObject, Sprite("star", btn.transform, 0.3f, -0.4f).gameObject };
            }
        }

        // At x = 32, the HardMode panel sits where a fifth page would be.
        GameObject hard = Obj("HardMode", pages.transform, 32, 0);
        SelectLevel_hardMode hardMode = normal ? hard.AddComponent<SelectLevel_hardMode>() : null;
        HardAc hardAc = normal ? null : Obj("HardAc").AddComponent<HardAc>();
        // In normal mode the hill art goes under the HardMode page. In hard mode it goes under a
        // separate HardAc object at the origin. Each later piece is placed under whichever parent
        // hill1 received.
        GameObject hill1 = Sprite("hill1", normal ? hard.transform : hardAc.transform).gameObject;
        GameObject hill2 = Sprite("hill2", hill1.transform.parent).gameObject;
        GameObject tree = Sprite("tree", hill1.transform.parent).gameObject;
        GameObject ghostEye = Sprite("ghostEye", hill1.transform.parent).gameObject;
        GameObject hardBtn = Button("HardModeBtn", hill1.transform.parent, 0, 0.5f, hard, "PressDownHardModeBtn").gameObject;
        if (normal)
        {
            control.selectLevel_hardMode = hardMode;
            hardMode.hill1 = hill1; hardMode.hill2 = hill2; hardMode.tree = tree; hardMode.ghostEye = ghostEye;
            hardMode.hardModeBtn = hardBtn;
            hardMode.hardLockTip = Prefab("hardLockTip");
            hardMode.tipText = Text("hardTip", hard.transform, "Win level 40 to open the hard mode", 0, -1.5f).gameObject;
            hardMode.tipText02 = Text("hardTip02", hard.transform, "Hard mode is open!", 0, -1.5f).gameObject;
        }
        else
        {
            hardAc.hill1 = hill1; hardAc.hill2 = hill2; hardAc.tree = tree; hardAc.ghostEye = ghostEye;
            hardAc.hardModeBtn = hardBtn;
            // In hard mode the button starts at zero scale, so it is hidden and cannot be tapped.
            hardBtn.transform.localScale = Vector3.zero;
        }
    }

    static void Help()
    {
        MainCamera();
        GameObject go = Obj("Help");
        Help help = go.AddComponent<Help>();
        // Both page sets and their dot rows are built at the same spots, overlapping, and each
        // set's dots come back through the out parameter.
        help.towerPages = HelpPages("TowerPages", HelpPageItem.ItemType.Tower, out Dots towerDots);
        help.enemyPages = HelpPages("EnemyPages", HelpPageItem.ItemType.Enemy, out Dots enemyDots);
        help.dots_tower = towerDots.gameObject;
        help.dots_enemy = enemyDots.gameObject;
        help.towerBtn = Button("TowerBtn", go.transform, -1, 2.6f, go, "PressDownTowerBtn").gameObject;
        help.enemyBtn = Button("EnemyBtn", go.transform, 1, 2.6f, go, "PressDownEnemyBtn").gameObject;
        Button("BackBtn", go.transform, -4.4f, -2.8f, go, "PressDownBack");
    }

    /// <summary>Six cards, two a page, on three pages 8 units apart.</summary>
    static GameObject HelpPages(string name, HelpPageItem.ItemType type, out Dots dots)
    {
        GameObject pages = Obj(name);
        HelpTouchMove move = pages.AddComponent<HelpTouchMove>();
        move.leveWeightNum = 3;
        dots = DotsRow(name + "Dots", 3);
        move.dot = dots;
        for (int i = 1; i <= 6; i++)
        {
            string id = i.ToString("D2");
            // Two cards go on each page, at −2 and +2 from that page's centre, with integer
            // division picking the page. For example, i = 1 gives −2, i = 2 gives 2, i = 3 gives 6
            // and i = 6 gives 18. Only cards 1 and 2 start inside Visible's range.
            GameObject card = Obj((type == HelpPageItem.ItemType.Tower ? "Turret" : "Enemy") + id, pages.transform, 8 * ((i - 1) / 2) + ((i % 2 == 1) ? -2 : 2), 0);
            HelpPageItem item = card.AddComponent<HelpPageItem>();
            item.type = type;
            item.tipSp = Sprite("cardSprite", card.transform);
            // Tower cards show their own name, such as Turret01; enemy cards start with empty
            // text.
            item.name = Text(card.name + "Name", card.transform, type == HelpPageItem.ItemType.Tower ? card.name : "", 0, 1);
            item.hpValue = Obj("hpBar", card.transform).AddComponent<tk2dUIProgressBar>();
            item.speedValue = Obj("speedBar", card.transform).AddComponent<tk2dUIProgressBar>();
            item.attackValue = Obj("attackBar", card.transform).AddComponent<tk2dUIProgressBar>();
        }
        return pages;
    }

    static void Achieve()
    {
        MainCamera();
        GameObject go = Obj("Achieve");
        go.AddComponent<UI_Achieve>();
        Button("BackBtn", go.transform, -4.4f, -2.8f, go, "PressDownBackBtn");
        Button("FaceBtn", go.transform, 3.8f, -2.8f, go, "PressFaceBtn");
        Button("TTBtn", go.transform, 4.4f, -2.8f, go, "PressTTBtn");
        ExtraInfo info = Obj("ExtraInfo", go.transform, 0, 2.3f).AddComponent<ExtraInfo>();
        info.completeness = Text("completeness", info.transform, "", -2, 0);
        info.extraCoins = Text("extraCoins", info.transform, "", 2, 0);
        info.coinsSp = Sprite("coinsSp", info.transform, 1.5f, 0).gameObject;
        PressGetAchieve getAchieve = Obj("getAchieve", go.transform, 3, 2.3f).AddComponent<PressGetAchieve>();
        getAchieve.zuan = Sprite("zuan", getAchieve.transform).gameObject;
        GameObject sparkle = Obj("starShan", getAchieve.transform, 0.3f, 0.3f);
        // This sparkle uses a plain SpriteRenderer rather than a tk2d sprite.
        sparkle.AddComponent<SpriteRenderer>();
        sparkle.AddComponent<StarShanAndZuan>();
        for (int i = 1; i <= 6; i++)
        {
            // The six columns stand one unit apart, from x = −2.5 to 2.5.
            ExtraValue_turret bar = Obj("ExtraValue_turret" + i.ToString("D2"), go.transform, -2.5f + (i - 1), 0).AddComponent<ExtraValue_turret>();
            // Show prints each of these clipped sprites' clipTopRight.x, with the column's name as
            // a prefix.
            bar.attack_old = Obj("attack_old", bar.transform).AddComponent<tk2dClippedSprite>();
            bar.attack_new = Obj("attack_new", bar.transform).AddComponent<tk2dClippedSprite>();
            bar.shootSpeed_old = Obj("shootSpeed_old", bar.transform).AddComponent<tk2dClippedSprite>();
            bar.shootSpeed_new = Obj("shootSpeed_new", bar.transform).AddComponent<tk2dClippedSprite>();
        }
    }
}
