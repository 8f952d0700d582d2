// The scenes the code loads by name, built in code with blank art: the objects and fields their
// scripts read, and buttons wired to the handlers the scripts define.
using UnityEngine;
using static Host;

public static partial class Scenes
{
    /// <summary>
    /// Binds each scene name to the method that builds it. "Loading" and "Loading_ahieve" share one
    /// builder, and the flag passed decides both the Loading script's isLoadGame and whether a
    /// LoadAd mask is added.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene("GameLogo", GameLogo);
        Engine.RegisterScene("Conver", Conver);
        Engine.RegisterScene("Loading", () => Loading(true));
        Engine.RegisterScene("Loading_ahieve", () => Loading(false));
        Engine.RegisterScene("Loading_new", LoadingNew);
        RegisterLevels();
        RegisterMenus();
    }

    static void GameLogo()
    {
        MainCamera();
        GameObject logo = Obj("GameLogo");
        logo.AddComponent<LimitePlayByDate>();
        logo.AddComponent<Timer>();
    }

    static GameObject[] Dots(Transform parent, int count)
    {
        GameObject[] dots = new GameObject[count];
        // Dot i sits at x = -0.3 + 0.3 * i, y = -1 under the parent, and is named from dot1. With
        // count 3 that gives dot1 at -0.3, dot2 at 0 and dot3 at 0.3.
        for (int i = 0; i < count; i++) dots[i] = Sprite("dot" + (i + 1), parent, -0.3f + 0.3f * i, -1).gameObject;
        return dots;
    }

    static void Loading(bool isLoadGame)
    {
        MainCamera();
        GameObject go = Obj("Loading");
        Loading loading = go.AddComponent<Loading>();
        // These fields are set after AddComponent returns. In Unity the script's Awake has
        // therefore already run, and only Start and later methods see them.
        loading.isLoadGame = isLoadGame;
        loading.dots = Dots(go.transform, 3);
        loading.zhaYan = Animator(Obj("zhaYan", go.transform));
        Text("loadingText", go.transform, "Loading");
        // The mask is made with no parent, so it sits at the scene root rather than under Loading.
        if (isLoadGame) go.AddComponent<LoadAd>().sceneMask = Sprite("sceneMask", null).gameObject;
    }

    static void LoadingNew()
    {
        MainCamera();
        GameObject go = Obj("Loading_new");
        go.AddComponent<Loading_new>().dots = Dots(go.transform, 3);
        Text("loadingText", go.transform, "Loading");
    }

    static void Conver()
    {
        MainCamera();
        GameObject ui = Obj("Conver");
        ui.AddComponent<UI_Conver>();
        // Buttons given ui as their target reach the Press methods that UI_Conver, added to the
        // same object above, defines.
        Button("PlayBtn", ui.transform, 0, -0.5f, ui, "PressPlayBtn").gameObject.AddComponent<ScaleTool>();
        ShakeAc title = Sprite("title", ui.transform, 0, 1.5f).gameObject.AddComponent<ShakeAc>();
        title.shakeType = ShakeAc.ShakeType.ShakeRotation;
        title.targetVextor = new Vector3(0, 0, 10);
        Button("HelpBtn", ui.transform, -2, -2.5f, ui, "PressHelpBtn");
        Button("AchieveBtn", ui.transform, -1, -2.5f, ui, "PressAchieveBtn");
        Button("ShareBtn", ui.transform, 0, -2.5f, ui, "PressShareBtn");
        Button("FaceBtn", ui.transform, 1, -2.5f, ui, "PressFaceBtn");
        Button("TTBtn", ui.transform, 2, -2.5f, ui, "PressTTBtn");
        // BuildingPoint finds this button by its tag and slides it out of the turret menu's way.
        Button("MoreGamesBtn", ui.transform, 3, -2.5f, ui, "PressMoreGamesBtn").gameObject.tag = "MoreGamesBtn";

        tk2dUIItem removeAds = Button("RemoveAdsBtn", ui.transform, 4, 2.5f, null, "Click");
        removeAds.gameObject.tag = "RemoveAds";
        // The button is built with no target and is then pointed at its own object, so Click goes
        // to the RemoveAdBilling added there. Its "RemoveAds" tag is the other one BuildingPoint
        // looks up.
        removeAds.sendMessageTarget = removeAds.gameObject;
        removeAds.gameObject.AddComponent<RemoveAdBilling>();

        MoreGamesStrip(ui.transform);
    }

    static void MoreGamesStrip(Transform parent)
    {
        GameObject strip = Obj("MoreGames", parent, -4, 0);
        MoreGames moreGames = strip.AddComponent<MoreGames>();
        moreGames.type = global::MoreGames.SwitchType.SwitchRandom;
        moreGames.gameIconCount = 6;
        moreGames.adresses = new string[6];
        // Six addresses, game1 to game6, match gameIconCount, although only two icon buttons are
        // made below.
        for (int i = 0; i < 6; i++) moreGames.adresses[i] = "market://details?id=game" + (i + 1);
        moreGames.btns = new[] { Button("MoreGameIcon01", strip.transform, 0, 1, null, null), Button("MoreGameIcon02", strip.transform, 0, 0, null, null) };
        foreach (tk2dUIItem b in moreGames.btns) Sprite("icon", b.transform);

        GameObject strip2 = Obj("MoreGames02", parent, 4, 0);
        strip2.AddComponent<MoreGames02>();
        // i runs from 1 to 8. For example, i = 1 gives FlashAd01 at y 1.1 sending PressBtn01 to
        // strip2, and i = 8 gives FlashAd08 at y -1.7.
        for (int i = 1; i <= 8; i++) Button("FlashAd" + i.ToString("D2"), strip2.transform, 0, 1.5f - 0.4f * i, strip2, "PressBtn" + i.ToString("D2"));
    }
}
