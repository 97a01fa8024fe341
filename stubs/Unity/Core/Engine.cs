// Stand-in for Unity's player loop. UnityEngine.Engine is this stand-in's own entry point (Unity has no such class):
// a start program or a test calls Engine.Step()/Run()/RunFor()/RunUntil() to advance frames.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    /// <summary>
    /// The player loop. Each Step() is one frame of FrameDelta seconds (unscaled; Time.deltaTime = FrameDelta * Time.timeScale):
    /// posted actions (async continuations, asset-load completions) → Start for new behaviours → FixedUpdate → 2D triggers → Update →
    /// Invoke/timers → coroutines → LateUpdate → end-of-frame coroutines → queued Destroy.
    /// </summary>
    public static partial class Engine
    {
        /// <summary>Game seconds per frame (default 1/30 s), fixed so runs are repeatable.</summary>
        public static float FrameDelta { get; set; } = 1f / 30f;
        /// <summary>When true each Step sleeps so that a frame lasts at least FrameDelta of wall time (for talking to a live server).</summary>
        public static bool RealTimePacing { get; set; }
        /// <summary>Set by Application.Quit().</summary>
        public static bool QuitRequested { get; internal set; }
        /// <summary>Raised at the very end of every frame.</summary>
        public static event Action FrameEnded;
        static readonly List<Action> endOfFrameOnce = new List<Action>();
        /// <summary>Runs an action once at the end of the current frame (before queued Destroy), e.g. layout rebuilds.</summary>
        public static void FrameEndedOnce(Action a) { if (a != null) endOfFrameOnce.Add(a); }

        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly HashSet<MonoBehaviour> behaviourSet = new HashSet<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
        static readonly LoopSyncContext syncContext = new LoopSyncContext();
        static int mainThreadId = -1;
        static bool inStep;
        static Action input;

        sealed class Timer
        {
            public double at; public float repeat; public bool unscaled;
            public MonoBehaviour target; public string name; public MethodInfo method; public Action action;
        }

        /// <summary>The synchronization context the loop installs while it runs: await continuations resume on a later frame.</summary>
        public static SynchronizationContext SynchronizationContext => syncContext;

        /// <summary>Runs an action on the player loop at the start of the next frame (thread-safe).</summary>
        public static void Post(Action action) { if (action != null) posted.Enqueue(action); }

        public static bool IsMainThread => mainThreadId == -1 || Thread.CurrentThread.ManagedThreadId == mainThreadId;

        internal static void Register(MonoBehaviour b) { if (behaviourSet.Add(b)) behaviours.Add(b); }
        internal static void Unregister(MonoBehaviour b) { if (behaviourSet.Remove(b)) behaviours.Remove(b); }
        internal static void AddCoroutine(Coroutine c) => coroutines.Add(c);
        internal static void QueueDestroy(Object o) => destroyQueue.Add(o);
        internal static void Schedule(double at, bool unscaled, Action action, MonoBehaviour target) =>
            timers.Add(new Timer { at = at, repeat = -1, unscaled = unscaled, action = action, target = target });
        internal static void ScheduleInvoke(MonoBehaviour b, string name, MethodInfo mi, float delay, float repeat) =>
            timers.Add(new Timer { at = Time.timeAsDouble + Math.Max(0, delay), repeat = repeat, target = b, name = name, method = mi });
        internal static void CancelInvokes(MonoBehaviour b, string name) =>
            timers.RemoveAll(t => t.target == (object)b && t.method != null && (name == null || t.name == name));
        internal static bool IsInvoking(MonoBehaviour b, string name) =>
            timers.Any(t => t.target == (object)b && t.method != null && (name == null || t.name == name));

        /// <summary>Advances one frame whose Update phase handles the given input, as Unity's EventSystem handles a touch in its
        /// Update, first of the frame's Updates (so the frame's Update and LateUpdate follow it before the next frame starts). From inside a frame the input runs at once.</summary>
        public static void Step(Action input) { if (inStep) input(); else { Engine.input = input; Step(); } }

        /// <summary>Advances one frame.</summary>
        public static void Step()
        {
            if (inStep) throw new InvalidOperationException("Engine.Step called from inside a frame");
            inStep = true;
            var oldContext = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(syncContext);
            mainThreadId = Thread.CurrentThread.ManagedThreadId;
            var wallStart = DateTime.UtcNow;
            try
            {
                if (assembliesLoaded) RunRuntimeInitializeMethods();
                Time.frameCount++;
                Time.unscaledDeltaTime = FrameDelta;
                Time.deltaTime = FrameDelta * Time.timeScale;
                Time.unscaledTimeAsDouble += FrameDelta;
                Time.timeAsDouble += Time.deltaTime;
                int frame = Time.frameCount;

                int n = posted.Count;
                for (int i = 0; i < n && posted.TryDequeue(out var a); i++) Safe(a);

                for (int pass = 0; pass < 10; pass++)
                {
                    var pending = behaviours.Where(b => !b.started && b.isActiveAndEnabled).ToArray();
                    if (pending.Length == 0) break;
                    foreach (var b in pending)
                    {
                        if (b.started || !b.isActiveAndEnabled) continue;
                        b.started = true;
                        if (Messages.Call(b, "Start") is System.Collections.IEnumerator e && b.isActiveAndEnabled) b.StartCoroutine(e);
                    }
                }

                var snapshot = behaviours.ToArray();
                CallAll(snapshot, "FixedUpdate");
                Collider2D.Step();
                var frameInput = input; input = null; if (frameInput != null) Safe(frameInput);
                CallAll(snapshot, "Update");
                RunTimers();
                RunCoroutines(frame, false);
                CallAll(behaviours.ToArray(), "LateUpdate");
                RunCoroutines(frame, true);
                if (endOfFrameOnce.Count > 0) { var once = endOfFrameOnce.ToArray(); endOfFrameOnce.Clear(); foreach (var a in once) Safe(a); }
                FlushDestroyQueue();
                coroutines.RemoveAll(c => c.done);
                FrameEnded?.Invoke();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(oldContext);
                inStep = false;
            }
            if (RealTimePacing)
            {
                var left = TimeSpan.FromSeconds(FrameDelta) - (DateTime.UtcNow - wallStart);
                if (left > TimeSpan.Zero) Thread.Sleep(left);
            }
        }

        // Set when an assembly loads (and at first), so a Step runs the load-time methods of new assemblies.
        static volatile bool assembliesLoaded = SetOnAssemblyLoad();
        static bool SetOnAssemblyLoad() { AppDomain.CurrentDomain.AssemblyLoad += (_, _) => assembliesLoaded = true; return true; }
        static readonly HashSet<MethodInfo> runtimeInitCalled = new HashSet<MethodInfo>();
        /// <summary>
        /// Calls the static [RuntimeInitializeOnLoadMethod] methods of the loaded game assemblies once each, in Unity's order of load
        /// types (SubsystemRegistration ... BeforeSceneLoad, AfterSceneLoad). Done by a Step after assemblies were loaded; a start
        /// program may call it earlier (after its assemblies are loaded).
        /// </summary>
        public static void RunRuntimeInitializeMethods()
        {
            assembliesLoaded = false;
            var order = new[] { RuntimeInitializeLoadType.SubsystemRegistration, RuntimeInitializeLoadType.AfterAssembliesLoaded, RuntimeInitializeLoadType.BeforeSplashScreen, RuntimeInitializeLoadType.BeforeSceneLoad, RuntimeInitializeLoadType.AfterSceneLoad };
            var found = new List<(RuntimeInitializeLoadType, MethodInfo)>();
            foreach (var t in TypeIndex.AllTypes())
            {
                MethodInfo[] ms;
                try { ms = t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly); } catch { continue; }
                foreach (var m in ms)
                {
                    var a = m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>();
                    if (a != null && m.GetParameters().Length == 0 && !m.ContainsGenericParameters && runtimeInitCalled.Add(m)) found.Add((a.loadType, m));
                }
            }
            foreach (var lt in order)
                foreach (var (_, m) in found.Where(f => f.Item1 == lt).OrderBy(f => f.Item2.DeclaringType.FullName).ThenBy(f => f.Item2.Name))
                {
                    try { m.Invoke(null, null); }
                    catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
                    catch (Exception e) { Debug.LogException(e); }
                }
        }

        /// <summary>Advances the given number of frames (stops early if Application.Quit was called).</summary>
        public static void Run(int frames) { for (int i = 0; i < frames && !QuitRequested; i++) Step(); }

        /// <summary>Advances frames until the given seconds of game time (Time.time) have passed.</summary>
        public static void RunFor(float seconds)
        {
            double end = Time.timeAsDouble + seconds;
            int guard = 0;
            while (Time.timeAsDouble < end - 1e-6 && !QuitRequested)
            {
                Step();
                if (Time.timeScale == 0 && ++guard > 100000) break;
            }
        }

        /// <summary>Advances frames until condition() is true (checked before each frame) or maxSeconds of unscaled game time passed. Returns condition().</summary>
        public static bool RunUntil(Func<bool> condition, float maxSeconds = 60f)
        {
            double end = Time.unscaledTimeAsDouble + maxSeconds;
            while (!condition())
            {
                if (Time.unscaledTimeAsDouble >= end || QuitRequested) return condition();
                Step();
            }
            return true;
        }

        /// <summary>As RunUntil; with realTime true frames are paced to wall time (RealTimePacing) meanwhile, so maxSeconds is also
        /// wall time — for waiting on a live server.</summary>
        public static bool RunUntil(Func<bool> condition, float maxSeconds, bool realTime)
        {
            bool old = RealTimePacing;
            RealTimePacing = realTime || old;
            try { return RunUntil(condition, maxSeconds); }
            finally { RealTimePacing = old; }
        }

        /// <summary>Destroys every scene object (including DontDestroyOnLoad ones), drops timers and queues, resets Time. For tests.</summary>
        /// <summary>Raised by Reset before it clears the loop (plug-in stand-ins drop their running state).</summary>
        public static event Action Resetting;

        public static void Reset()
        {
            Resetting?.Invoke();
            foreach (var go in GameObject.SceneObjects().Where(g => g.transform.parent == null).ToArray()) Object.DestroyImmediate(go);
            behaviours.Clear(); behaviourSet.Clear(); coroutines.Clear(); timers.Clear(); destroyQueue.Clear();
            while (posted.TryDequeue(out _)) { }
            Time.frameCount = 0; Time.timeAsDouble = 0; Time.unscaledTimeAsDouble = 0; Time.deltaTime = 0; Time.unscaledDeltaTime = 0; Time.timeScale = 1;
            QuitRequested = false;
            // Prefs kept in memory only belong to the game that ran.
            if (PlayerPrefs.FilePath == null) PlayerPrefs.DeleteAll();
            SceneManagement.SceneManager.ResetScenes();
        }

        static void Safe(Action a)
        {
            try { a(); } catch (Exception e) { Debug.LogException(e); }
        }

        static void CallAll(MonoBehaviour[] list, string message)
        {
            foreach (var b in list)
                if (b.started && b.isActiveAndEnabled && Messages.Has(b, message)) Messages.Call(b, message);
        }

        static void RunTimers()
        {
            foreach (var t in timers.ToArray())
            {
                double now = t.unscaled ? Time.unscaledTimeAsDouble : Time.timeAsDouble;
                if (t.at > now || !timers.Contains(t)) continue;
                if (t.method != null)
                {
                    if (!Object.IsAlive(t.target)) { timers.Remove(t); continue; }
                    if (!t.target.gameObjectRef.LiveInHierarchy) { if (t.repeat < 0) timers.Remove(t); else t.at = now + t.repeat; continue; }
                    if (t.repeat < 0) timers.Remove(t); else t.at += Math.Max(t.repeat, 1e-6);
                    Messages.Call(t.target, t.name);
                }
                else
                {
                    timers.Remove(t);
                    Safe(t.action);
                }
            }
        }

        static void RunCoroutines(int frame, bool endOfFrame)
        {
            foreach (var c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (c.owner != null && (!Object.IsAlive(c.owner) || !c.owner.gameObjectRef.LiveInHierarchy)) { c.Stop(); continue; }
                if (c.IsDue(frame, endOfFrame)) c.Resume();
            }
        }

        static void FlushDestroyQueue()
        {
            for (int guard = 0; destroyQueue.Count > 0 && guard < 10; guard++)
            {
                var list = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (var o in list) { o.destroyQueued = false; Object.DestroyImmediate(o); }
            }
        }

        sealed class LoopSyncContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => posted.Enqueue(() => d(state));
            public override void Send(SendOrPostCallback d, object state)
            {
                if (IsMainThread && inStep) d(state);
                else { using var done = new ManualResetEventSlim(); posted.Enqueue(() => { try { d(state); } finally { done.Set(); } }); done.Wait(); }
            }
            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
