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
        public static bool defaultAutoPlay = true;
        public static LoopType defaultLoopType = LoopType.Restart;
        public static float timeScale = 1f;
        public static bool useSafeMode = true;
        public static LogBehaviour logBehaviour = LogBehaviour.ErrorsOnly;
        public static readonly string Version = "1.2 (stand-in)";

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
                if (!t.killed && t.parent == null) t.Advance((t.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime) * t.timeScale * timeScale);
        }
        public static void ManualUpdate(float deltaTime, float unscaledDeltaTime)
        {
            foreach (var t in running.ToArray()) if (!t.killed && t.parent == null) t.Advance((t.ignoreTimeScale ? unscaledDeltaTime : deltaTime) * t.timeScale * timeScale);
        }

        public static IDOTweenInit Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null) { EnsureHost(); return null; }
        public static void SetTweensCapacity(int tweenersCapacity, int sequencesCapacity) { }
        public static void Clear(bool destroy = false) { foreach (var t in running.ToArray()) t.Kill(); }

        static bool Match(Tween t, object targetOrId) => targetOrId != null && (Equals(t.id, targetOrId) || ReferenceEquals(t.target, targetOrId) || (targetOrId is string s && t.stringId == s) || (targetOrId is int i && t.intId == i));
        static IEnumerable<Tween> With(object targetOrId) => running.Where(t => !t.killed && Match(t, targetOrId)).ToArray();

        public static int Kill(object targetOrId, bool complete = false) { int n = 0; foreach (var t in With(targetOrId)) { t.Kill(complete); n++; } return n; }
        public static int KillAll(bool complete = false) { int n = running.Count; foreach (var t in running.ToArray()) t.Kill(complete); return n; }
        public static int KillAll(bool complete, params object[] idsOrTargetsToExclude) { int n = 0; foreach (var t in running.ToArray()) if (!idsOrTargetsToExclude.Any(x => Match(t, x))) { t.Kill(complete); n++; } return n; }
        public static int Complete(object targetOrId, bool withCallbacks = false) { int n = 0; foreach (var t in With(targetOrId)) { t.Complete(); n++; } return n; }
        public static int CompleteAll(bool withCallbacks = false) { int n = 0; foreach (var t in running.ToArray()) { t.Complete(); n++; } return n; }
        public static int Pause(object targetOrId) { int n = 0; foreach (var t in With(targetOrId)) { t.DoPause(); n++; } return n; }
        public static int PauseAll() { foreach (var t in running.ToArray()) t.DoPause(); return running.Count; }
        public static int Play(object targetOrId) { int n = 0; foreach (var t in With(targetOrId)) { t.DoPlay(); n++; } return n; }
        public static int PlayAll() { foreach (var t in running.ToArray()) t.DoPlay(); return running.Count; }
        public static int Restart(object targetOrId, bool includeDelay = true, float changeDelayTo = -1) { int n = 0; foreach (var t in With(targetOrId)) { t.Restart(includeDelay, changeDelayTo); n++; } return n; }
        public static int Rewind(object targetOrId, bool includeDelay = true) { int n = 0; foreach (var t in With(targetOrId)) { t.Rewind(includeDelay); n++; } return n; }
        public static bool IsTweening(object targetOrId, bool alsoCheckIfIsPlaying = false) => With(targetOrId).Any(t => !alsoCheckIfIsPlaying || t.isPlaying);
        public static int TotalPlayingTweens() => running.Count(t => t.isPlaying);
        public static List<Tween> PlayingTweens() => running.Where(t => t.isPlaying).ToList();
        public static List<Tween> TweensById(object id, bool playingOnly = false) => running.Where(t => Equals(t.id, id) && (!playingOnly || t.isPlaying)).ToList();
        public static List<Tween> TweensByTarget(object target, bool playingOnly = false) => running.Where(t => ReferenceEquals(t.target, target) && (!playingOnly || t.isPlaying)).ToList();

        public static Sequence Sequence() => Add(new Sequence());
        public static Sequence Sequence(object target) { var s = Sequence(); s.target = target; return s; }

        /// <summary>A tweener that reads its start value with getter when it starts and writes lerp(start, end, eased) with setter.</summary>
        internal static Tweener Make<T>(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp, Func<T, T, T> add = null, Func<T, T, T> sub = null)
        {
            var tw = new Tweener { duration = duration };
            T start = default, end = endValue;
            tw.capture = () => { start = getter(); if (tw.isRelative && add != null) end = add(start, endValue); };
            tw.makeFrom = () => { var s = start; start = end; end = s; setter(start); };
            tw.apply = e => setter(lerp(start, end, e));
            if (add != null && sub != null) tw.onIncrementalLoop = () => { var d = sub(end, start); start = end; end = add(end, d); };
            return Add(tw);
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) => Make(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b, (a, b) => a - b);
        public static Tweener To(DOGetter<double> getter, DOSetter<double> setter, double endValue, float duration) => Make(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b, (a, b) => a - b);
        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration) => Make(getter, setter, endValue, duration, (a, b, t) => (int)Math.Round(a + (b - a) * t), (a, b) => a + b, (a, b) => a - b);
        public static Tweener To(DOGetter<long> getter, DOSetter<long> setter, long endValue, float duration) => Make(getter, setter, endValue, duration, (a, b, t) => (long)Math.Round(a + (b - a) * (double)t), (a, b) => a + b, (a, b) => a - b);
        public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration) => Make(getter, setter, endValue, duration, Vector2.LerpUnclamped, (a, b) => a + b, (a, b) => a - b);
        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration) => Make(getter, setter, endValue, duration, Vector3.LerpUnclamped, (a, b) => a + b, (a, b) => a - b);
        public static Tweener To(DOGetter<Vector4> getter, DOSetter<Vector4> setter, Vector4 endValue, float duration) => Make(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b, (a, b) => a - b);
        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration) => Make(getter, setter, endValue, duration, Color.LerpUnclamped, (a, b) => a + b, (a, b) => a - b);
        public static Tweener To(DOGetter<Quaternion> getter, DOSetter<Quaternion> setter, Vector3 endValue, float duration)
        {
            var tw = new Tweener { duration = duration };
            Quaternion start = default, end = Quaternion.Euler(endValue);
            tw.capture = () => start = getter();
            tw.makeFrom = () => { var s = start; start = end; end = s; setter(start); };
            tw.apply = e => setter(Quaternion.SlerpUnclamped(start, end, e));
            return Add(tw);
        }
        public static Tweener To(DOGetter<string> getter, DOSetter<string> setter, string endValue, float duration)
        {
            var tw = new Tweener { duration = duration };
            string start = "";
            tw.capture = () => start = getter() ?? "";
            tw.makeFrom = () => { var s = start; start = endValue; endValue = s; setter(start); };
            tw.apply = e => setter(e >= 1 ? endValue : endValue.Substring(0, (int)(endValue.Length * Mathf.Clamp01(e))));
            return Add(tw);
        }
        public static Tweener ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration) =>
            Make(getter, setter, default, duration, (a, b, t) => new Color(a.r, a.g, a.b, a.a + (endValue - a.a) * t));
        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration) => Make(() => startValue, setter, endValue, duration, (a, b, t) => a + (b - a) * t);
        public static Tweener Punch(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 direction, float duration, int vibrato = 10, float elasticity = 1)
        {
            var tw = new Tweener { duration = duration };
            Vector3 start = default;
            tw.capture = () => start = getter();
            tw.apply = e => setter(e >= 1 ? start : start + direction * Mathf.Sin(e * Mathf.PI * vibrato) * (1 - e));
            return Add(tw);
        }
        public static Tweener Shake(DOGetter<Vector3> getter, DOSetter<Vector3> setter, float duration, float strength = 3, int vibrato = 10, float randomness = 90, bool ignoreZAxis = true, bool fadeOut = true)
            => Punch(getter, setter, new Vector3(strength, strength, ignoreZAxis ? 0 : strength) * 0.5f, duration, vibrato);
    }

    public interface IDOTweenInit { IDOTweenInit SetCapacity(int tweenersCapacity, int sequencesCapacity); }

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
        public static Tweener Float(float from, float to, float duration, TweenCallback<float> onVirtualUpdate)
        {
            float v = from;
            return DOTween.To(() => v, x => { v = x; onVirtualUpdate?.Invoke(x); }, to, duration);
        }
        public static Tweener Int(int from, int to, float duration, TweenCallback<int> onVirtualUpdate)
        {
            int v = from;
            return DOTween.To(() => v, x => { v = x; onVirtualUpdate?.Invoke(x); }, to, duration);
        }
        public static Tweener Vector3(Vector3 from, Vector3 to, float duration, TweenCallback<Vector3> onVirtualUpdate)
        {
            var v = from;
            return DOTween.To(() => v, x => { v = x; onVirtualUpdate?.Invoke(x); }, to, duration);
        }
        public static Tweener Color(Color from, Color to, float duration, TweenCallback<Color> onVirtualUpdate)
        {
            var v = from;
            return DOTween.To(() => v, x => { v = x; onVirtualUpdate?.Invoke(x); }, to, duration);
        }
        public static float EasedValue(float from, float to, float lifetimePercentage, Ease easeType) => from + (to - from) * Easing.Evaluate(easeType, null, lifetimePercentage);
    }

    public static class TweenSettingsExtensions
    {
        public static T SetAutoKill<T>(this T t) where T : Tween { if (t != null) t.autoKill = true; return t; }
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween { if (t != null) t.autoKill = autoKillOnCompletion; return t; }
        public static T SetId<T>(this T t, object objectId) where T : Tween { if (t != null) { t.id = objectId; if (objectId is string s) t.stringId = s; if (objectId is int i) t.intId = i; } return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { if (t != null) t.target = target; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { if (t != null) { t.loops = loops == 0 ? 1 : loops; if (t.parent != null) t.parent.duration = Math.Max(t.parent.duration, t.TotalTime); } return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { if (t != null) { t.loopType = loopType; t.SetLoops(loops); } return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { if (t != null) t.ease = ease; return t; }
        public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween { if (t != null) t.ease = ease; return t; }
        public static T SetEase<T>(this T t, Ease ease, float amplitude, float period) where T : Tween { if (t != null) t.ease = ease; return t; }
        public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween { if (t != null) { t.ease = Ease.INTERNAL_Custom; t.customEase = animCurve; } return t; }
        public static T SetRecyclable<T>(this T t, bool recyclable = true) where T : Tween => t;
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { if (t != null) t.ignoreTimeScale = isIndependentUpdate; return t; }
        public static T SetUpdate<T>(this T t, UpdateType updateType, bool isIndependentUpdate = false) where T : Tween { if (t != null) t.ignoreTimeScale = isIndependentUpdate; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { if (t != null) t.delay = delay; return t; }
        public static T SetDelay<T>(this T t, float delay, bool asPrependedIntervalIfSequence) where T : Tween { if (t != null) t.delay = delay; return t; }
        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween { if (t != null) t.isRelative = isRelative; return t; }
        public static T SetSpeedBased<T>(this T t, bool isSpeedBased = true) where T : Tween => t;
        public static T SetInverted<T>(this T t, bool inverted = true) where T : Tween => t;
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onStart = action; return t; }
        public static T OnPlay<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onPlay = action; return t; }
        public static T OnPause<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onPause = action; return t; }
        public static T OnRewind<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onRewind = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onUpdate = action; return t; }
        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onStepComplete = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onComplete = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onKill = action; return t; }
        public static T OnWaypointChange<T>(this T t, TweenCallback<int> action) where T : Tween { if (t != null) t.onWaypointChange = action; return t; }
        /// <summary>Plays from the given value (or from the end value back to the current one).</summary>
        public static T From<T>(this T t) where T : Tweener { if (t != null) t.isFrom = true; return t; }
        public static T From<T>(this T t, bool isRelative) where T : Tweener { if (t != null) { t.isFrom = true; t.isRelative = isRelative; } return t; }
        public static Sequence Append(this Sequence s, Tween t) => s.Append(t);
        public static Sequence Prepend(this Sequence s, Tween t) => s.Prepend(t);
        public static Sequence Join(this Sequence s, Tween t) => s.Join(t);
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) => s.Insert(atPosition, t);
        public static Sequence AppendInterval(this Sequence s, float interval) => s.AppendInterval(interval);
        public static Sequence PrependInterval(this Sequence s, float interval) => s.PrependInterval(interval);
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) => s.AppendCallback(callback);
        public static Sequence PrependCallback(this Sequence s, TweenCallback callback) => s.PrependCallback(callback);
        public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback) => s.InsertCallback(atPosition, callback);
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false) => t?.Kill(complete);
        public static void Complete(this Tween t) => t?.Complete();
        public static void Complete(this Tween t, bool withCallbacks) => t?.Complete(withCallbacks);
        public static T Pause<T>(this T t) where T : Tween { t?.DoPause(); return t; }
        public static T Play<T>(this T t) where T : Tween { t?.DoPlay(); return t; }
        public static void PlayForward(this Tween t) => t?.PlayForward();
        public static void PlayBackwards(this Tween t) => t?.PlayBackwards();
        public static void Restart(this Tween t, bool includeDelay = true, float changeDelayTo = -1) => t?.Restart(includeDelay, changeDelayTo);
        public static void Rewind(this Tween t, bool includeDelay = true) => t?.Rewind(includeDelay);
        public static void TogglePause(this Tween t) => t?.TogglePause();
        public static void Goto(this Tween t, float to, bool andPlay = false) => t?.Goto(to, andPlay);
        public static bool IsActive(this Tween t) => t != null && t.IsActive();
        public static bool IsPlaying(this Tween t) => t != null && t.IsPlaying();
        public static bool IsComplete(this Tween t) => t != null && t.IsComplete();
    }
}
