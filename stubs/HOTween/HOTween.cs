// Working replacement for the HOTween tween library (Holoville.HOTween): moves a named property or
// field of a target over time, with delay, eases, loops, unscaled updates, ids and callbacks.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Holoville.HOTween.Core;

namespace Holoville.HOTween.Core
{
    public static class TweenDelegate
    {
        public delegate void TweenCallback();
    }
}

namespace Holoville.HOTween
{
    /// <summary>
    /// This stub has only seven ease types, while the HOTween library also offers EaseIn and
    /// EaseInOut variants, among others.
    /// </summary>
    public enum EaseType { Linear, EaseOutQuad, EaseOutBack, EaseOutBounce, EaseOutCirc, EaseOutCubic, EaseOutQuint }
    public enum LoopType { Restart, Yoyo, YoyoInverse, Incremental }
    public enum UpdateType { Update, LateUpdate, FixedUpdate, TimeScaleIndependentUpdate }

    public class TweenParms
    {
        internal string prop;
        internal object value;
        internal bool relative;
        internal float delay;
        internal EaseType ease = EaseType.EaseOutQuad;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal UpdateType updateType = Holoville.HOTween.UpdateType.Update;
        internal TweenDelegate.TweenCallback onComplete;
        internal string id;

        public TweenParms Prop(string name, object endValue) { return Prop(name, endValue, false); }
        public TweenParms Prop(string name, object endValue, bool isRelative) { prop = name; value = endValue; relative = isRelative; return this; }
        public TweenParms Delay(float seconds) { delay = seconds; return this; }
        public TweenParms Ease(EaseType easeType) { ease = easeType; return this; }
        public TweenParms Loops(int count) { return Loops(count, LoopType.Restart); }
        public TweenParms Loops(int count, LoopType type) { loops = count; loopType = type; return this; }
        public TweenParms UpdateType(UpdateType type) { updateType = type; return this; }
        public TweenParms OnComplete(TweenDelegate.TweenCallback callback) { onComplete = callback; return this; }
        public TweenParms Id(string tweenId) { id = tweenId; return this; }
    }

    public class Tweener
    {
        internal object target;
        internal TweenParms p;
        internal float duration, elapsed, shakeAmplitude, shakePeriod;
        internal bool started, shake, killed;
        internal int loopsDone;
        internal object from, to;
        internal bool euler;
        MemberInfo member;

        internal bool TargetGone { get { return target is UnityEngine.Object && !(UnityEngine.Object)target; } }

        object Get()
        {
            return member is PropertyInfo ? ((PropertyInfo)member).GetValue(target) : ((FieldInfo)member).GetValue(target);
        }
        void Set(object v)
        {
            if (member is PropertyInfo) ((PropertyInfo)member).SetValue(target, v); else ((FieldInfo)member).SetValue(target, v);
        }

        void Startup()
        {
            started = true;
            Type t = target.GetType();
            member = (MemberInfo)t.GetProperty(p.prop) ?? t.GetField(p.prop);
            if (member == null) throw new ArgumentException("HOTween: " + t.Name + " has no property " + p.prop);
            object now = Get();
            euler = now is Quaternion;
            from = euler ? (object)Angles((Quaternion)now) : now;
            to = p.relative || shake ? Add(from, p.value, 1f) : p.value;
        }

        static Vector3 Angles(Quaternion q)
        {
            Vector3 e = q.eulerAngles;
            return new Vector3(Wrap(e.x), Wrap(e.y), Wrap(e.z));
        }
        static float Wrap(float a) { return a > 180f ? a - 360f : a; }

        /// <summary>
        /// In this stub only Vector3, Color and float values can be added (rotations go through
        /// their Euler angles), and any other type throws. HOTween itself also tweens types such as
        /// Vector2 and int.
        /// </summary>
        static object Add(object a, object b, float k)
        {
            if (a is Vector3) return (Vector3)a + (Vector3)b * k;
            if (a is Color) { Color x = (Color)a, y = (Color)b; return new Color(x.r + y.r * k, x.g + y.g * k, x.b + y.b * k, x.a + y.a * k); }
            if (a is float) return (float)a + Convert.ToSingle(b) * k;
            throw new ArgumentException("HOTween: can't tween a " + a.GetType().Name);
        }
        static object Lerp(object a, object b, float t)
        {
            if (a is Vector3) return Vector3.Lerp((Vector3)a, (Vector3)b, t);
            if (a is Color) return Color.Lerp((Color)a, (Color)b, t);
            return (float)a + (Convert.ToSingle(b) - (float)a) * t;
        }
        static object Diff(object a, object b)
        {
            if (a is Vector3) return (Vector3)b - (Vector3)a;
            if (a is Color) { Color x = (Color)a, y = (Color)b; return new Color(y.r - x.r, y.g - x.g, y.b - x.b, y.a - x.a); }
            return Convert.ToSingle(b) - (float)a;
        }

        void Apply(object v) { Set(euler ? (object)Quaternion.Euler((Vector3)v) : v); }

        /// <summary>Advances by dt; true once the tween has finished.</summary>
        internal bool Advance(float dt)
        {
            elapsed += dt;
            if (elapsed < p.delay) return false;
            if (!started) Startup();
            float t = elapsed - p.delay;
            int loop = duration > 0 ? (int)(t / duration) : int.MaxValue;
            bool done = p.loops >= 0 && loop >= Math.Max(p.loops, 1);
            if (shake)
            {
                if (done) { Apply(from); return true; }
                t -= loop * duration;
                float wave = (float)Math.Sin(2 * Math.PI * t / Math.Max(shakePeriod, 0.001f)) * shakeAmplitude * (1f - t / duration);
                Apply(Add(from, p.value, wave));
                return false;
            }
            if (done) loop = Math.Max(p.loops, 1) - 1;
            float u = done || duration <= 0 ? 1f : (t - loop * duration) / duration;
            bool back = (p.loopType == LoopType.Yoyo || p.loopType == LoopType.YoyoInverse) && loop % 2 == 1;
            // Going back, Yoyo replays the ease backwards in time; YoyoInverse plays the inverse ease.
            float e = !back ? Ease(p.ease, u) : p.loopType == LoopType.YoyoInverse ? 1f - Ease(p.ease, u) : Ease(p.ease, 1f - u);
            object start = from, end = to;
            if (p.loopType == LoopType.Incremental)
            {
                object step = Diff(from, to);
                start = Add(from, step, loop);
                end = Add(from, step, loop + 1);
            }
            Apply(Lerp(start, end, e));
            return done;
        }

        internal static float Ease(EaseType type, float t)
        {
            switch (type)
            {
                case EaseType.Linear: return t;
                case EaseType.EaseOutBack: { const float s = 1.70158f; float x = t - 1; return x * x * ((s + 1) * x + s) + 1; }
                case EaseType.EaseOutCirc: return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
                case EaseType.EaseOutCubic: { float x = t - 1; return x * x * x + 1; }
                case EaseType.EaseOutQuint: { float x = t - 1; return x * x * x * x * x + 1; }
                case EaseType.EaseOutBounce:
                    if (t < 1 / 2.75f) return 7.5625f * t * t;
                    if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                    if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                    t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
                default: return -t * (t - 2);
            }
        }
    }

    public static class HOTween
    {
        static List<Tweener> tweens = new List<Tweener>();

        static HOTween()
        {
            Engine.FrameHook += Update;
            Engine.ResetHook += () => tweens.Clear();
        }

        public static Tweener To(object target, float duration, TweenParms parms)
        {
            Tweener t = new Tweener { target = target, duration = duration, p = parms };
            tweens.Add(t);
            return t;
        }

        /// <summary>Shakes the property about where it was by parms' value times amplitude, once a loop, and leaves it there.</summary>
        public static Tweener Shake(object target, float duration, TweenParms parms, float amplitude, float period)
        {
            Tweener t = To(target, duration, parms);
            t.shake = true; t.shakeAmplitude = amplitude; t.shakePeriod = period;
            return t;
        }

        public static int Kill(object target)
        {
            int n = 0;
            foreach (Tweener t in tweens.ToArray())
            {
                if (target is string ? t.p.id == (string)target : ReferenceEquals(t.target, target)) { t.killed = true; tweens.Remove(t); n++; }
            }
            return n;
        }
        public static int Kill(string id) { return Kill((object)id); }

        public static bool IsTweening(object target)
        {
            return tweens.Exists(t => ReferenceEquals(t.target, target) && !t.killed);
        }

        static void Update(float scaled, float unscaled)
        {
            foreach (Tweener t in tweens.ToArray())
            {
                if (t.killed) continue;
                if (t.TargetGone) { tweens.Remove(t); continue; }
                float dt = t.p.updateType == Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate ? unscaled : scaled;
                bool done;
                try { done = t.Advance(dt); }
                catch (Exception e) { Engine.Errors.Add(e); Engine.Print("error: " + e.Message); done = true; }
                if (!done) continue;
                tweens.Remove(t);
                if (t.p.onComplete != null && !t.TargetGone)
                {
                    try { t.p.onComplete(); }
                    catch (Exception e) { Engine.Errors.Add(e); Engine.Print("error: " + e.GetType().Name + ": " + e.Message + " (tween OnComplete)"); }
                }
            }
        }
    }
}
