// Stand-in for Unity's UnityEngine.SceneManagement. Scenes are engine assets we do not have: a start program registers
// a scene by name with SceneRegistry.Register(name, build), where build is a C# action that creates the scene's root objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }
    public enum UnloadSceneOptions { None = 0, UnloadAllEmbeddedSceneObjects = 1 }

    internal sealed class SceneData
    {
        static int nextHandle = 1;
        public readonly int handle = nextHandle++;
        public string name;
        public int buildIndex = -1;
        public bool isLoaded;
    }

    /// <summary>The scenes a start program offers: name → action that builds the scene's root objects. Build index = registration order.</summary>
    public static class SceneRegistry
    {
        static readonly List<(string name, Action<Scene> build)> scenes = new List<(string, Action<Scene>)>();

        public static void Register(string name, Action build) => Register(name, _ => build?.Invoke());
        /// <summary>Registers (or replaces) a scene; build receives the scene being loaded (new objects go into it while build runs).</summary>
        public static void Register(string name, Action<Scene> build)
        {
            int i = scenes.FindIndex(s => s.name == name);
            if (i >= 0) scenes[i] = (name, build); else scenes.Add((name, build));
        }
        public static bool IsRegistered(string name) => scenes.Any(s => s.name == name);
        public static int BuildIndexOf(string name) => scenes.FindIndex(s => s.name == name);
        internal static Action<Scene> Builder(string name) => scenes.FirstOrDefault(s => s.name == name).build;
        internal static string NameAt(int buildIndex) => buildIndex >= 0 && buildIndex < scenes.Count ? scenes[buildIndex].name : null;
    }

    /// <summary>A registered scene's path by its build index ("" when none), as the build settings' scene list.</summary>
    public static class SceneUtility
    {
        /// <summary>
        /// Unity returns the path the scene really has in the build settings, in any folder; here
        /// it is always Assets/Scenes/&lt;name&gt;.unity.
        /// </summary>
        public static string GetScenePathByBuildIndex(int buildIndex) => SceneRegistry.NameAt(buildIndex) is string name ? "Assets/Scenes/" + name + ".unity" : "";
    }

    public struct Scene : IEquatable<Scene>
    {
        readonly SceneData data;
        internal Scene(SceneData d) { data = d; }
        internal SceneData Data => data;
        public int handle => data?.handle ?? 0;
        public string name { get => data?.name; set { if (data != null) data.name = value; } }
        public int buildIndex => data?.buildIndex ?? -1;
        public bool isLoaded => data != null && data.isLoaded;
        public bool IsValid() => data != null;
        public GameObject[] GetRootGameObjects()
        {
            var d = data;
            return d == null ? Array.Empty<GameObject>() : GameObject.SceneObjects().Where(g => g.transform.parent == null && g.sceneData == d).ToArray();
        }
        public bool Equals(Scene o) => data == o.data;
        public override bool Equals(object o) => o is Scene s && Equals(s);
        public override int GetHashCode() => handle;
        public static bool operator ==(Scene a, Scene b) => a.data == b.data;
        public static bool operator !=(Scene a, Scene b) => a.data != b.data;
        public override string ToString() => name ?? "(invalid scene)";
    }

    public static class SceneManager
    {
        static readonly List<SceneData> loaded = new List<SceneData>();
        static SceneData active;
        static SceneData building;
        static SceneData ddol;

        public static event UnityEngine.Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityEngine.Events.UnityAction<Scene> sceneUnloaded;
        public static event UnityEngine.Events.UnityAction<Scene, Scene> activeSceneChanged;

        static SceneManager() => ResetScenes();

        internal static void ResetScenes()
        {
            loaded.Clear();
            active = new SceneData { name = "Untitled", isLoaded = true };
            loaded.Add(active);
            ddol = new SceneData { name = "DontDestroyOnLoad", isLoaded = true };
            building = null;
        }

        internal static SceneData DontDestroyOnLoadScene => ddol;
        internal static SceneData TargetSceneForNewObjects() => building ?? active;
        public static Scene GetActiveScene() => new Scene(active);
        public static Scene GetSceneByName(string name) => new Scene(loaded.FirstOrDefault(s => s.name == name || s.name == System.IO.Path.GetFileNameWithoutExtension(name ?? "")));
        public static Scene GetSceneByBuildIndex(int buildIndex) => new Scene(loaded.FirstOrDefault(s => s.buildIndex == buildIndex));

        /// <summary>Loads a registered scene at once (used by the loaders above and by Addressables). Returns the new scene.</summary>
        internal static Scene LoadNow(string sceneName, LoadSceneMode mode)
        {
            var build = SceneRegistry.Builder(sceneName);
            if (mode == LoadSceneMode.Single)
                foreach (var s in loaded.ToArray()) UnloadNow(s, keepListed: false);
            // Unity logs an error and loads nothing for a scene not in the build settings. Here an
            // unregistered name still loads as an empty scene with build index -1, because Builder
            // gives null and BuildIndexOf gives -1.
            var d = new SceneData { name = sceneName, buildIndex = SceneRegistry.BuildIndexOf(sceneName) };
            loaded.Add(d);
            var old = active;
            if (mode == LoadSceneMode.Single) active = d;
            var prev = building; building = d;
            try { build?.Invoke(new Scene(d)); }
            catch (Exception e) { Debug.LogException(e); }
            finally { building = prev; }
            d.isLoaded = true;
            if (mode == LoadSceneMode.Single) Time.levelLoadTime = Time.timeAsDouble;
            var scene = new Scene(d);
            sceneLoaded?.Invoke(scene, mode);
            if (old != active) activeSceneChanged?.Invoke(new Scene(old), scene);
            return scene;
        }

        internal static void UnloadNow(SceneData s, bool keepListed = false)
        {
            foreach (var root in new Scene(s).GetRootGameObjects()) Object.DestroyImmediate(root);
            s.isLoaded = false;
            loaded.Remove(s);
            if (active == s) active = loaded.FirstOrDefault() ?? (active = CreateEmptyActive());
            sceneUnloaded?.Invoke(new Scene(s));
        }
        static SceneData CreateEmptyActive() { var d = new SceneData { name = "Untitled", isLoaded = true }; loaded.Add(d); return d; }
        public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex, UnloadSceneOptions options) => UnloadSceneAsync(GetSceneByBuildIndex(sceneBuildIndex), options);
        /// <summary>Returns null when the scene is not loaded or is the only loaded scene (as Unity).</summary>
        public static AsyncOperation UnloadSceneAsync(Scene scene, UnloadSceneOptions options)
        {
            if (!scene.IsValid() || !scene.isLoaded || !loaded.Contains(scene.Data) || loaded.Count <= 1) return null;
            var op = new AsyncOperation();
            Engine.Post(() => { if (loaded.Contains(scene.Data)) UnloadNow(scene.Data); op.Complete(); });
            return op;
        }
    }
}
