// The example host: does Unity's part. It builds the objects each scene holds (blank art), wires
// the buttons to the handlers the scripts define, and runs the commands a player types.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host
{
    // ---- building ----

    public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0)
    {
        // The parent is attached only when one is given, because Unity objects test false when
        // null. The position is set after parenting, so x and y are relative to that parent, and z
        // is always 0.
        GameObject go = new GameObject(name);
        if (parent) go.transform.SetParent(parent);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>
    /// Reparenting keeps the object's local position rather than its world position, then resets
    /// local scale to one and rotation to identity. For example, a child at local (1, 2) sits at
    /// (1, 2) under its new parent, whatever the old parent's transform was.
    /// </summary>
    public static void SetParent(this Transform t, Transform parent)
    {
        Vector3 p = t.localPosition;
        t.parent = parent;
        t.localPosition = p;
        t.localScale = Vector3.one;
        t.localRotation = Quaternion.identity;
    }

    public static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

    public static tk2dSprite Sprite(string name, Transform parent, float x = 0, float y = 0)
    {
        // The sprite name is also the object's name. Show, Find and Tap report and match objects
        // by that shared name.
        tk2dSprite sp = Obj(name, parent, x, y).AddComponent<tk2dSprite>();
        sp.SetSprite(name);
        return sp;
    }

    public static tk2dTextMesh Text(string name, Transform parent, string text = "", float x = 0, float y = 0)
    {
        tk2dTextMesh tm = Obj(name, parent, x, y).AddComponent<tk2dTextMesh>();
        tm.text = text;
        return tm;
    }

    /// <summary>A button that sends onClick (and onDown) to target, as the scene wired it.</summary>
    public static tk2dUIItem Button(string name, Transform parent, float x, float y, GameObject target, string onClick, string onDown = null)
    {
        // A null onDown or onClick becomes an empty method name. Level buttons pass null for both,
        // so they send nothing through these fields.
        GameObject go = Obj(name, parent, x, y);
        go.AddComponent<tk2dSprite>().SetSprite(name);
        tk2dUIItem item = go.AddComponent<tk2dUIItem>();
        item.sendMessageTarget = target;
        item.SendMessageOnClickMethodName = onClick ?? "";
        item.SendMessageOnDownMethodName = onDown ?? "";
        return item;
    }

    /// <summary>
    /// The fresh object is passed to Engine.AsPrefab and its result is returned. Callers then add
    /// components and children to that returned object.
    /// </summary>
    public static GameObject Prefab(string name) { return Engine.AsPrefab(new GameObject(name)); }

    public static CircleCollider2D Circle(GameObject go, float radius)
    {
        CircleCollider2D c = go.AddComponent<CircleCollider2D>();
        c.radius = radius;
        return c;
    }

    public static tk2dSpriteAnimator Animator(GameObject go, params string[] loopingClips)
    {
        tk2dSpriteAnimator ani = go.AddComponent<tk2dSpriteAnimator>();
        // Every listed clip is named and set to loop. Passing no names gives an empty clip array.
        ani.clips = loopingClips.Select(c => new tk2dSpriteAnimationClip { name = c, loop = true }).ToArray();
        return ani;
    }

    /// <summary>A one-shot animation prefab that plays at once and is gone when its clip ends.</summary>
    public static GameObject Effect(string name)
    {
        GameObject go = Prefab(name);
        tk2dSpriteAnimator ani = go.AddComponent<tk2dSpriteAnimator>();
        // The effect has one clip named after the prefab, 0.5 long and not set to loop. It starts
        // playing by itself, and TurretUpLevelEff is handed its animator.
        ani.clips = new[] { new tk2dSpriteAnimationClip { name = name, length = 0.5f } };
        ani.playAutomatically = true;
        go.AddComponent<TurretUpLevelEff>().ani = ani;
        return go;
    }

    public static AudioClip Clip(string name) { return new AudioClip { name = name }; }

    public static void MainCamera()
    {
        GameObject cam = Obj("Main Camera");
        // The tag is what lets Camera.main find this camera. Without it, ScreenPoint would return
        // the zero vector for every button.
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<tk2dCamera>();
    }

    // ---- finding ----

    static IEnumerable<GameObject> All()
    {
        // Find, Show and the Visible checks all walk this same list of scene objects from the
        // engine.
        return Engine.SceneObjects();
    }

    static bool Under(GameObject go, string ancestor)
    {
        // The walk starts at the direct parent and climbs to the root, so the object's own name
        // never counts. A matching ancestor at any depth satisfies the test.
        for (Transform t = go.transform.parent; t; t = t.parent) if (t.gameObject.name == ancestor) return true;
        return false;
    }

    /// <summary>The active object called name, or "Parent/Name" where names repeat.</summary>
    public static GameObject Find(string path, Func<GameObject, bool> wanted = null)
    {
        // Only the last segment must equal the object's name. Each earlier segment only has to be
        // an ancestor somewhere above it, in any order. For example, "Tip01/MakeSureBtn" matches a
        // MakeSureBtn with Tip01 at any height above it.
        string[] parts = path.Split('/');
        string name = parts[parts.Length - 1];
        List<GameObject> found = All().Where(g => g.activeInHierarchy && g.name == name
            && parts.Take(parts.Length - 1).All(a => Under(g, a))).ToList();
        // The first match that passes wanted is preferred. If none passes, the first match is
        // returned anyway, so Tap can say why it failed. If nothing matches at all, the result is
        // null.
        return found.FirstOrDefault(g => wanted == null || wanted(g)) ?? found.FirstOrDefault();
    }

    public static bool Visible(GameObject go)
    {
        if (!go.activeInHierarchy) return false;
        Vector3 s = go.transform.lossyScale, p = go.transform.position;
        // An object counts as hidden when its world scale is zero on x or y, which is how buttons
        // scaled to zero stay hidden. It must also lie inside |x| < 4.6 and |y| < 3.3 in world
        // units. For example, a page at x = 8 fails this test.
        return s.x != 0 && s.y != 0 && Mathf.Abs(p.x) < 4.6f && Mathf.Abs(p.y) < 3.3f;
    }

    // ---- commands ----

    static Vector3 ScreenPoint(GameObject go)
    {
        Camera cam = Camera.main;
        return cam ? cam.WorldToScreenPoint(go.transform.position) : Vector3.zero;
    }

    /// <summary>Taps the button: presses and clicks it, then runs the frame the tap lands in.</summary>
    public static bool Tap(string path)
    {
        // Among repeated names, the predicate picks an enabled, on-screen button. The checks below
        // then run on whatever came back, so each failure prints its own reason: no button, off
        // screen, then disabled, in that order.
        GameObject go = Find(path, g => g.GetComponent<tk2dUIItem>() && g.GetComponent<tk2dUIItem>().enabled && Visible(g));
        tk2dUIItem item = go ? go.GetComponent<tk2dUIItem>() : null;
        if (!item)
        {
            Engine.Print("no button " + path);
            return false;
        }
        if (!Visible(go))
        {
            Engine.Print("button " + path + " is not on screen");
            return false;
        }
        if (!item.enabled)
        {
            Engine.Print("button " + path + " is disabled");
            return false;
        }
        // The button is pressed and tapped in one frame and released in the next. This gives the
        // press and the release separate frames.
        Vector3 at = ScreenPoint(go);
        Input.SetMouse(at, true);
        item.Tap(at);
        Engine.Step();
        Input.SetMouse(at, false);
        Engine.Step();
        return true;
    }

    /// <summary>Drags the mouse across the screen over a few frames.</summary>
    public static void Swipe(bool left)
    {
        // A left swipe runs from x 700 to 260 at a fixed y of 320; a right swipe runs the other
        // way. There are seven held positions, one per frame. For example, at i = 3 going left, x
        // = 700 + (260 − 700) × 3 / 6 = 480. The mouse is then released at the end point and one
        // more frame runs.
        float from = left ? 700 : 260, to = left ? 260 : 700;
        for (int i = 0; i <= 6; i++)
        {
            Input.SetMouse(new Vector3(from + (to - from) * i / 6f, 320, 0), true);
            Engine.Step();
        }
        Input.SetMouse(new Vector3(to, 320, 0), false);
        Engine.Step();
    }

    public static void Show()
    {
        Engine.Print("scene: " + Application.loadedLevelName);
        foreach (GameObject go in All())
        {
            tk2dTextMesh tm = go.GetComponent<tk2dTextMesh>();
            // A text line is printed only when the mesh is enabled, on screen, not fully
            // transparent and not empty.
            if (tm && tm.enabled && Visible(go) && tm.color.a > 0 && tm.text != "") Engine.Print("  " + go.name + ": " + tm.text);
        }
        foreach (GameObject go in All())
        {
            tk2dUIProgressBar bar = go.GetComponent<tk2dUIProgressBar>();
            tk2dClippedSprite clip = go.GetComponent<tk2dClippedSprite>();
            string parent = go.transform.parent ? go.transform.parent.gameObject.name + "/" : "";
            // Bars and clipped sprites are prefixed with their parent's name, because their own
            // names repeat, such as hpBar or attack_old. Values use two decimals in the invariant
            // culture.
            if (bar && Visible(go)) Engine.Print("  " + parent + go.name + ": " + bar.Value.ToString("0.00", CultureInfo.InvariantCulture));
            if (clip && Visible(go)) Engine.Print("  " + parent + go.name + ": " + clip.clipTopRight.x.ToString("0.00", CultureInfo.InvariantCulture));
        }
        // The button list uses the same tests Tap applies, so every name listed here can be
        // tapped.
        List<string> buttons = All().Where(g => Visible(g) && g.GetComponent<tk2dUIItem>() && g.GetComponent<tk2dUIItem>().enabled)
            .Select(g => g.name).ToList();
        Engine.Print("  buttons: " + string.Join(", ", buttons));
        foreach (GameObject go in All())
        {
            Dots dots = go.GetComponent<Dots>();
            if (dots && Visible(go))
            {
                // The page is the position of the first dot whose sprite is "dot_on", plus one. If
                // no dot is on, FindIndex gives −1, so the page prints as 0.
                int page = Array.FindIndex(dots.dots, d => d.CurrentSpriteName == "dot_on") + 1;
                Engine.Print("  " + go.name + ": page " + page + " of " + dots.dots.Length);
            }
        }
        MyGameManager m = MyGameManager.GetInstance();
        // The status line is printed only while a GameUI instance exists. In the scenes shown
        // here, only the level builder creates one.
        if (GameUI.GetInstance())
        {
            Engine.Print(string.Format(CultureInfo.InvariantCulture, "  coins: {0}, hp: {1}, wave: {2}, enemies left: {3}", m.CurCoins, m.CurPlayerHP, m.CurWaveNum, m.CurLevelEnemyNum));
        }
        Engine.Print("  timeScale: " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
    }

    /// <summary>Runs one command line; false for a line it does not know.</summary>
    public static bool Command(string line)
    {
        // The line splits at most once, so "tap Foo Bar" gives the argument "Foo Bar". A blank
        // line splits into nothing and is accepted as doing nothing.
        string[] w = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return true;
        string arg = w.Length > 1 ? w[1].Trim() : "";
        // Command words are case-sensitive. A known command returns true even when its action
        // fails, for example a tap that prints "no button".
        switch (w[0])
        {
            // One frame is stepped right after loading the new scene.
            case "scene": Engine.LoadScene(arg); Engine.Step(); return true;
            case "tap": Tap(arg); return true;
            // Any argument other than "left", including an empty one, swipes right.
            case "swipe": Swipe(arg == "left"); return true;
            // The number is parsed with the invariant culture, so a dot is the decimal mark. Text
            // that is not a number throws a FormatException.
            case "wait": Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture)); return true;
            case "show": Show(); return true;
        }
        Engine.Print("unknown command: " + line + " (scene NAME, tap NAME, swipe left|right, wait SECONDS, show)");
        return false;
    }
}
