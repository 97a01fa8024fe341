// Stand-in for DOTween's static API (DOTween, DOVirtual) and its settings extensions (SetEase, SetLoops, OnComplete ...).
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public static class DOTween
    {
        public static Ease defaultEaseType = Ease.OutQuad;
        public static bool defaultAutoKill = true;
        public static bool useSafeMode = true;

        static readonly List<Tween> running = new List<Tween>();
        static GameObject host;
        static DOTween() { Engine.Resetting += () => { foreach (var t in running.ToArray()) t.killed = true; running.Clear(); }; }

        static void EnsureHost()
        {
            if (host) return;
            host = new GameObject("[DOTween]");
            UnityEngine.Object.DontDestroyOnLoad(host);
            host.AddComponent<DOTweenComponent>();
        }

        internal static T Add<T>(T t) where T : Tween { EnsureHost(); running.Add(t); return t; }
        internal static void Remove(Tween t) => running.Remove(t);

        /// <summary>Advances every running tween by this frame's delta (scaled, or unscaled for SetUpdate(true)).</summary>
        public static void UpdateAll(bool manual)
        {
            foreach (var t in running.ToArray())
                if (!t.killed && t.parent == null) t.Advance((t.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime));
        }

        static bool Match(Tween t, object targetOrId) => targetOrId != null && (Equals(t.id, targetOrId) || ReferenceEquals(t.target, targetOrId) || (targetOrId is string s && t.stringId == s) || (targetOrId is int i && t.intId == i));
        static IEnumerable<Tween> With(object targetOrId) => running.Where(t => !t.killed && Match(t, targetOrId)).ToArray();

        public static int Kill(object targetOrId, bool complete = false) { int n = 0; foreach (var t in With(targetOrId)) { t.Kill(complete); n++; } return n; }
        public static int KillAll(bool complete = false) { int n = running.Count; foreach (var t in running.ToArray()) t.Kill(complete); return n; }
        public static int Pause(object targetOrId) { int n = 0; foreach (var t in With(targetOrId)) { t.DoPause(); n++; } return n; }

        public static Sequence Sequence() => Add(new Sequence());

        /// <summary>A tweener that reads its start value with getter when it starts and writes lerp(start, end, eased) with setter.</summary>
        internal static Tweener Make<T>(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
        {
            var tw = new Tweener { duration = duration };
            T start = default, end = endValue;
            tw.capture = () => start = getter();
            tw.apply = e => setter(lerp(start, end, e));
            return Add(tw);
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) => Make(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t);
        public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration) => Make(getter, setter, endValue, duration, Vector2.LerpUnclamped);
        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration) => Make(getter, setter, endValue, duration, Vector3.LerpUnclamped);
        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration) => Make(getter, setter, endValue, duration, Color.LerpUnclamped);
        public static Tweener To(DOGetter<Quaternion> getter, DOSetter<Quaternion> setter, Vector3 endValue, float duration)
        {
            var tw = new Tweener { duration = duration };
            Quaternion start = default, end = Quaternion.Euler(endValue);
            tw.capture = () => start = getter();
            tw.apply = e => setter(Quaternion.SlerpUnclamped(start, end, e));
            return Add(tw);
        }
        public static Tweener To(DOGetter<string> getter, DOSetter<string> setter, string endValue, float duration)
        {
            var tw = new Tweener { duration = duration };
            // The getter is never called here, so the text builds up as a growing prefix of
            // endValue from empty, whereas DOTween's string tween starts from the getter's current
            // text and changes it into endValue.
            tw.apply = e => setter(e >= 1 ? endValue : endValue.Substring(0, (int)(endValue.Length * Mathf.Clamp01(e))));
            return Add(tw);
        }
        public static Tweener ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration) =>
            Make(getter, setter, default, duration, (a, b, t) => new Color(a.r, a.g, a.b, a.a + (endValue - a.a) * t));
        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration) => Make(() => startValue, setter, endValue, duration, (a, b, t) => a + (b - a) * t);
    }

    public static class DOVirtual
    {
        /// <summary>Calls callback after delay seconds (unscaled time by default, as DOTween).</summary>
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            var s = DOTween.Sequence();
            s.AppendInterval(delay).OnStepComplete(callback);
            s.ignoreTimeScale = ignoreTimeScale;
            return s;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetAutoKill<T>(this T t) where T : Tween { if (t != null) t.autoKill = true; return t; }
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween { if (t != null) t.autoKill = autoKillOnCompletion; return t; }
        public static T SetId<T>(this T t, object objectId) where T : Tween { if (t != null) { t.id = objectId; if (objectId is string s) t.stringId = s; if (objectId is int i) t.intId = i; } return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { if (t != null) t.target = target; return t; }
        /// <summary>
        /// A loop count of zero becomes one, as in DOTween, but counts below -1 are stored as
        /// given, whereas DOTween turns them into -1 (infinite loops).
        /// </summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween { if (t != null) { t.loops = loops == 0 ? 1 : loops; if (t.parent != null) t.parent.duration = Math.Max(t.parent.duration, t.TotalTime); } return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { if (t != null) { t.loopType = loopType; t.SetLoops(loops); } return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { if (t != null) t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { if (t != null) t.delay = delay; return t; }
        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onStepComplete = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onComplete = action; return t; }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false) => t?.Kill(complete);
    }
}
