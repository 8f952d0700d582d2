// Stand-in for the Unity engine (UnityEngine): the host side. Scenes are built by builders that a
// host registers; one call to Step runs one fixed frame (Start, Update, invokes and coroutines,
// plug-in hooks, triggers, LateUpdate, then destroys and scene loads at the end of the frame).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Each Step moves time on by this fixed sixtieth of a second, unlike Unity, whose frames
        /// last as long as they take.
        /// </summary>
        public const float FrameTime = 1f / 60f;

        /// <summary>Where the stand-ins print what the game would show or do.</summary>
        public static TextWriter Out = Console.Out;
        /// <summary>Exceptions thrown by the game's messages, logged as Unity logs them.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        /// <summary>Called once a frame with scaled and unscaled seconds (tweens, sounds).</summary>
        public static event Action<float, float> FrameHook;
        /// <summary>Called by Reset, for plug-ins that keep state of their own.</summary>
        public static event Action ResetHook;
        public static bool IsQuitting { get; internal set; }

        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>(StringComparer.Ordinal);
        static List<GameObject> objects = new List<GameObject>();
        static readonly List<Component> sleeping = new List<Component>();
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        static readonly HashSet<KeyValuePair<Collider2D, Collider2D>> touching = new HashSet<KeyValuePair<Collider2D, Collider2D>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static int building;
        static string pendingScene;

        public static void Print(string line) { Out.WriteLine(line); }

        public static void RegisterScene(string name, Action builder) { builders[name] = builder; }

        /// <summary>Forgets every object, scene and plug-in state; time starts again at 0.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects) go.destroyed = true;
            objects = new List<GameObject>();
            sleeping.Clear(); doomed.Clear(); touching.Clear(); Errors.Clear();
            pendingScene = null; building = 0; IsQuitting = false;
            Time.Reset(); Input.Reset();
            Application.loadedLevelName = string.Empty;
            ResetHook?.Invoke();
        }

        /// <summary>Objects made inside Build get their Awake after the whole builder has run.</summary>
        public static void Build(Action builder)
        {
            building++;
            try { builder(); }
            finally { building--; }
            if (building == 0) WakeSleeping();
        }

        /// <summary>Makes go (and all its children) a prefab: kept out of the scene, sent no messages.</summary>
        public static GameObject AsPrefab(GameObject go)
        {
            go.isPrefab = true;
            foreach (Transform c in go.transform.children) AsPrefab(c.gameObject);
            return go;
        }

        internal static void Register(GameObject go) { objects.Add(go); }
        internal static void Reparented(GameObject go) { if (go.transform.parent && go.transform.parent.gameObject.isPrefab) AsPrefab(go); }

        public static IEnumerable<GameObject> SceneObjects()
        {
            foreach (GameObject go in objects.ToArray()) if (!go.destroyed && !go.isPrefab) yield return go;
        }

        public static void LoadScene(string name)
        {
            if (!builders.TryGetValue(name, out Action builder))
            {
                Print("error: scene '" + name + "' couldn't be loaded: it is not in the build");
                return;
            }
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.destroyed && !go.transform.root.gameObject.keepOnLoad) Kill(go);
            }
            objects.RemoveAll(g => g.destroyed);
            touching.Clear();
            IsQuitting = false;
            Application.loadedLevelName = name;
            Build(builder);
        }

        internal static void RequestScene(string name) { pendingScene = name; }

        // ---- components and messages ----

        internal static void Added(Component c)
        {
            if (c.gameObject.isPrefab) return;
            if (building > 0) sleeping.Add(c);
            else if (c.gameObject.activeInHierarchy) Awake(c);
        }

        static void WakeSleeping()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.destroyed || go.isPrefab) continue;
                foreach (Component c in go.components.ToArray()) if (!sleeping.Contains(c) && c is MonoBehaviour) sleeping.Add(c);
            }
            Component[] list = sleeping.ToArray();
            sleeping.Clear();
            foreach (Component c in list) if (c && c.gameObject.activeInHierarchy) Awake(c);
        }

        static void Awake(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || mb.awoken) return;
            mb.awoken = true;
            // Only Awake is called here, while Unity calls OnEnable on an enabled behaviour right
            // after its Awake.
            Call(mb, "Awake", null);
        }

        internal static void WakeUp(GameObject go)
        {
            if (go.isPrefab || building > 0) return;
            foreach (Component c in go.components.ToArray()) if (c.gameObject.activeInHierarchy) Awake(c);
            foreach (Transform t in go.transform.children.ToArray()) WakeUp(t.gameObject);
        }

        internal static void SendToHierarchy(GameObject go, string message)
        {
            Send(go, message, null);
            foreach (Transform t in go.transform.children.ToArray()) SendToHierarchy(t.gameObject, message);
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + "." + name;
            if (methods.TryGetValue(key, out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
            {
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (mi.Name == name && mi.GetParameters().Length <= 1) { m = mi; break; }
                }
            }
            methods[key] = m;
            return m;
        }

        /// <summary>Calls a message on one component; exceptions are logged as Unity logs them.</summary>
        internal static void Call(Component c, string name, object value)
        {
            MethodInfo m = FindMethod(c.GetType(), name);
            if (m == null) return;
            try
            {
                m.Invoke(c, m.GetParameters().Length == 1 ? new[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                Errors.Add(e.InnerException);
                Print("error: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + c.GetType().Name + "." + name + ")");
            }
        }

        internal static void Send(GameObject go, string name, object value)
        {
            if (go.isPrefab) return;
            foreach (Component c in go.components.ToArray())
            {
                if (c && c is MonoBehaviour) Call(c, name, value);
            }
        }

        // ---- cloning ----

        internal static Object Clone(Object original, Action<Transform> place)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            building++;
            GameObject copy;
            try
            {
                copy = CopyObject(source, map);
                copy.name = source.name + "(Clone)";
                foreach (KeyValuePair<Object, Object> pair in map)
                {
                    if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
                }
                place?.Invoke(copy.transform);
            }
            finally { building--; }
            if (building == 0)
            {
                List<Component> wake = new List<Component>();
                foreach (Object o in map.Values) if (o is MonoBehaviour) { wake.Add((Component)o); sleeping.Remove((Component)o); }
                foreach (Component c in wake) if (c && c.gameObject.activeInHierarchy) Awake(c);
            }
            else
            {
                foreach (Object o in map.Values) if (o is MonoBehaviour && !sleeping.Contains((Component)o)) sleeping.Add((Component)o);
            }
            return original is GameObject ? copy : map[original];
        }

        static GameObject CopyObject(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag; copy.layer = source.layer; copy.activeSelfValue = source.activeSelfValue;
            map[source] = copy;
            Transform st = source.transform, ct = copy.transform;
            map[st] = ct;
            ct.localPosition = st.localPosition; ct.localRotation = st.localRotation; ct.localScale = st.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform || !c) continue;
                map[c] = copy.AddComponentInternal(c.GetType());
            }
            foreach (Transform child in st.children)
            {
                if (child.destroyed) continue;
                GameObject cc = CopyObject(child.gameObject, map);
                cc.transform.SetParentKeepLocal(ct);
            }
            return copy;
        }

        static bool Serialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
            return f.IsPublic ? f.GetCustomAttribute<NonSerializedAttribute>() == null : f.GetCustomAttribute<SerializeField>() != null;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
            {
                if (t == typeof(Transform)) return;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (Serialized(f)) f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
            }
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object)
            {
                return map.TryGetValue((Object)value, out Object mapped) ? mapped : value;
            }
            if (value is Array)
            {
                Array a = (Array)((Array)value).Clone();
                for (int i = 0; i < a.Length; i++) a.SetValue(CopyValue(a.GetValue(i), map), i);
                return a;
            }
            if (value is IList && value.GetType().IsGenericType)
            {
                IList list = (IList)Activator.CreateInstance(value.GetType());
                foreach (object o in (IList)value) list.Add(CopyValue(o, map));
                return list;
            }
            if (value != null && !value.GetType().IsValueType && Attribute.IsDefined(value.GetType(), typeof(SerializableAttribute)) && !(value is string))
            {
                // MemberwiseClone copies such an object shallowly, so the lists or objects inside
                // it stay shared between original and copy, unlike Unity's Instantiate, which
                // copies serializable classes field by field all the way down.
                return value.GetType().GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
            }
            return value;
        }

        // ---- destroying ----

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        static void Kill(GameObject go)
        {
            if (go.destroyed) return;
            foreach (Transform t in go.transform.children.ToArray()) Kill(t.gameObject);
            // Only OnDisable is sent here, while Unity also sends OnDestroy to the scripts of a
            // destroyed object.
            if (go.activeInHierarchy) Send(go, "OnDisable", null);
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
        }

        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                if (go.transform.parent) go.transform.parent.children.Remove(go.transform);
                Kill(go);
            }
            else if (obj is Transform) DestroyNow(((Transform)obj).gameObject);
            else if (obj is Component c)
            {
                // A component destroyed on its own gets neither OnDisable nor OnDestroy here,
                // unlike Unity, which sends both to an enabled MonoBehaviour.
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        // ---- invokes and coroutines ----

        internal sealed class Timer { public string method; public float due, repeat; }
        internal sealed class Routine { public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public float wakeAt; }

        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
        {
            mb.invokes.Add(new Timer { method = method, due = Time.time + time, repeat = repeat });
        }

        internal static void StartRoutine(MonoBehaviour mb, IEnumerator routine)
        {
            Routine r = new Routine();
            r.stack.Push(routine);
            mb.routines.Add(r);
            if (!Advance(r)) mb.routines.Remove(r);
        }

        /// <summary>Runs a coroutine to its next wait; false once it has ended.</summary>
        static bool Advance(Routine r)
        {
            while (r.stack.Count > 0)
            {
                IEnumerator top = r.stack.Peek();
                if (!top.MoveNext()) { r.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator) { r.stack.Push((IEnumerator)y); continue; }
                // Any other yield, such as null or WaitForEndOfFrame, resumes at the next
                // RunTimers pass, while Unity resumes WaitForEndOfFrame only at the end of the
                // frame.
                r.wakeAt = y is WaitForSeconds ? Time.time + ((WaitForSeconds)y).seconds : -1f;
                return true;
            }
            return false;
        }

        static void RunTimers(MonoBehaviour mb)
        {
            foreach (Timer t in mb.invokes.ToArray())
            {
                if (!mb || !mb.invokes.Contains(t) || Time.time < t.due) continue;
                if (t.repeat >= 0) t.due += Math.Max(t.repeat, FrameTime); else mb.invokes.Remove(t);
                Call(mb, t.method, null);
            }
            foreach (Routine r in mb.routines.ToArray())
            {
                if (!mb || r.wakeAt > Time.time) continue;
                if (!Advance(r)) mb.routines.Remove(r);
            }
        }

        // ---- the frame ----

        static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
            {
                if (go.destroyed || go.isPrefab || !go.activeInHierarchy) continue;
                foreach (Component c in go.components) if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) list.Add((MonoBehaviour)c);
            }
            return list;
        }

        public static void Step()
        {
            if (IsQuitting) return;
            Time.Advance(FrameTime);
            List<MonoBehaviour> live = Live();
            foreach (MonoBehaviour mb in live)
            {
                if (mb && mb.enabled && !mb.started && mb.gameObject.activeInHierarchy) { mb.started = true; Call(mb, "Start", null); }
            }
            foreach (MonoBehaviour mb in live)
            {
                if (mb && mb.enabled && mb.started && mb.gameObject.activeInHierarchy) Call(mb, "Update", null);
            }
            foreach (MonoBehaviour mb in live) if (mb && mb.gameObject.activeInHierarchy) RunTimers(mb);
            FrameHook?.Invoke(Time.deltaTime, Time.unscaledDeltaTime);
            // Triggers are checked here, after Update, invokes and coroutines, while Unity runs
            // its physics step, and so its trigger messages, before Update.
            Physics2D.Triggers(touching);
            foreach (MonoBehaviour mb in live)
            {
                if (mb && mb.enabled && mb.started && mb.gameObject.activeInHierarchy) Call(mb, "LateUpdate", null);
            }
            foreach (KeyValuePair<Object, float> d in doomed.ToArray())
            {
                if (d.Value <= Time.time) { doomed.Remove(d); DestroyNow(d.Key); }
            }
            objects.RemoveAll(g => g.destroyed);
            Input.EndFrame();
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadScene(name);
            }
        }

        /// <summary>Runs frames for that many seconds of real (unscaled) time, or until Quit.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames && !IsQuitting; i++) Step();
        }
    }
}
