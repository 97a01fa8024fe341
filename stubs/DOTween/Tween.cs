// Stand-in for DOTween (DG.Tweening): Tween, Tweener, Sequence, Ease, LoopType. Tweens run on the stand-in player loop
// (a hidden "[DOTween]" object's Update), eased over their duration after their delay, loop, end at their target value and
// fire OnStepComplete/OnComplete.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// This stub defines only Restart and Yoyo, while DOTween also has LoopType.Incremental.
    /// </summary>
    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }
    public enum ScrambleMode { None, All, Uppercase, Lowercase, Numerals, Custom }

    public abstract class Tween
    {
        public object id;
        public string stringId;
        public int intId = -999;
        public object target;
        public TweenCallback onStepComplete, onComplete;
        internal float duration, delay, elapsedDelay, elapsed;
        internal int loops = 1, completedLoops;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease = DOTween.defaultEaseType;
        internal bool autoKill = DOTween.defaultAutoKill, isPlaying = true, started, complete, killed, ignoreTimeScale;
        internal Sequence parent;
        public bool IsPlaying() => !killed && isPlaying && !complete;

        internal float position;     // seconds since the tween began playing, delay included

        /// <summary>Advances by dt seconds.</summary>
        internal void Advance(float dt)
        {
            if (killed || !isPlaying || complete) return;
            if (target is UnityEngine.Object uo && !uo) { Kill(); return; }          // safe mode: target destroyed
            SetPosition(position + dt);
        }

        internal float TotalTime => loops < 0 ? float.PositiveInfinity : delay + duration * loops;

        internal void SetPosition(float p)
        {
            if (killed || complete) return;
            position = p; elapsedDelay = Math.Min(p, delay);
            if (p < delay) return;
            if (!started) { started = true; Startup(); }
            float local = p - delay;
            float total = loops < 0 ? float.PositiveInfinity : duration * loops;
            if (duration <= 0 || local >= total) { Finish(); return; }
            int newLoops = (int)(local / duration);
            while (completedLoops < newLoops) { completedLoops++; OnLoop(); Safe(onStepComplete); if (killed) return; }
            elapsed = local - completedLoops * duration;
            Render();
        }

        void Render()
        {
            float t = duration <= 0 ? 1 : elapsed / duration;
            bool backwards = loopType == LoopType.Yoyo && completedLoops % 2 == 1;
            if (backwards) t = 1 - t;
            ApplyNormalized(Easing.Evaluate(ease, t), t);
        }

        void Finish()
        {
            completedLoops = loops < 0 ? completedLoops : loops; elapsed = duration;
            bool endAtStart = loopType == LoopType.Yoyo && loops > 0 && loops % 2 == 0;
            float t = endAtStart ? 0 : 1;
            ApplyNormalized(Easing.Evaluate(ease, t), t);
            complete = true;
            Safe(onStepComplete);
            Safe(onComplete);
            if (autoKill && parent == null) Kill();
        }

        internal virtual void Startup() { }
        internal virtual void OnLoop() { }
        internal abstract void ApplyNormalized(float eased, float linear);

        internal static void Safe(TweenCallback cb)
        {
            if (cb == null) return;
            // Safe mode: an error inside a callback is caught and logged as a warning, as DOTween does.
            try { cb(); } catch (Exception e) { if (DOTween.useSafeMode) Debug.LogWarning("DOTween safe mode: an error inside a tween callback was caught (" + e.Message + ")"); else Debug.LogException(e); }
        }

        // ---- control (DOTween's TweenExtensions) ----
        internal void Kill(bool complete = false)   // callers outside use the null-safe extension, as in DOTween
        {
            if (killed) return;
            if (complete && !this.complete) { Complete(); if (killed) return; }
            killed = true;
            DOTween.Remove(this);
            if (this is Sequence sq) sq.KillChildren();
        }
        public void Complete() => Complete(false);
        /// <summary>
        /// This stub ignores withCallbacks, and Finish always runs onStepComplete and onComplete.
        /// In DOTween the flag decides whether a Sequence's internal callbacks fire.
        /// </summary>
        public void Complete(bool withCallbacks)
        {
            if (killed || complete) return;
            // In this stub, a tween with infinite loops is completed by ending it after its
            // current loop. In DOTween, Complete has no effect on tweens with infinite loops.
            if (loops < 0) loops = completedLoops + 1;
            if (!started) { started = true; Startup(); }
            Finish();
        }
        internal void DoPause() => isPlaying = false;
    }

    public class Tweener : Tween
    {
        internal Action capture;             // reads the start value when the tween starts
        internal Action<float> apply;        // writes the value for an eased position
        internal override void Startup() => capture?.Invoke();
        internal override void ApplyNormalized(float eased, float linear)
        {
            // Safe mode: a setter that throws (its objects destroyed) kills the tween with a warning.
            try { apply?.Invoke(eased); }
            catch (Exception e) { if (DOTween.useSafeMode) Debug.LogWarning("DOTween safe mode: tween killed, target or field is missing/null (" + e.Message + ")"); else Debug.LogException(e); Kill(); }
        }
    }

    public sealed class Sequence : Tween
    {
        sealed class Item { public float at; public Tween tween; public TweenCallback callback; public bool fired; }
        readonly List<Item> items = new List<Item>();
        float lastAppendAt;

        static float Span(Tween t) => t.loops < 0 ? t.delay + t.duration : t.TotalTime;

        internal void Add(Tween t, float at)
        {
            if (t == null) return;
            DOTween.Remove(t);          // the sequence drives it now
            t.parent = this; t.isPlaying = true;
            if (t.loops < 0) t.loops = 1;   // infinite loops are not allowed inside sequences
            items.Add(new Item { at = at, tween = t });
            duration = Math.Max(duration, at + Span(t));
        }
        public Sequence Append(Tween t) { lastAppendAt = duration; Add(t, duration); return this; }
        public Sequence Join(Tween t) { Add(t, lastAppendAt); return this; }
        public Sequence AppendInterval(float interval) { lastAppendAt = duration; duration += interval; return this; }
        public Sequence AppendCallback(TweenCallback callback) { items.Add(new Item { at = duration, callback = callback }); return this; }

        internal override void OnLoop()
        {
            foreach (var i in items)
            {
                i.fired = false;
                if (i.tween != null) { i.tween.complete = false; i.tween.elapsed = 0; i.tween.completedLoops = 0; i.tween.position = i.tween.elapsedDelay = 0; }
            }
        }

        internal override void ApplyNormalized(float eased, float linear)
        {
            float time = linear * duration;
            foreach (var i in items.ToArray())
            {
                if (killed) return;
                if (time < i.at) continue;
                if (i.callback != null) { if (!i.fired) { i.fired = true; Safe(i.callback); } continue; }
                var t = i.tween;
                if (t.killed || t.complete) continue;
                t.SetPosition(Math.Min(time - i.at, Span(t)));
            }
        }

        internal void KillChildren() { foreach (var i in items) if (i.tween != null) i.tween.killed = true; }
    }

    /// <summary>Updates the tweens each frame (DOTween's own component on its hidden object).</summary>
    public sealed class DOTweenComponent : MonoBehaviour
    {
        void Update() => DOTween.UpdateAll(false);
    }
}
