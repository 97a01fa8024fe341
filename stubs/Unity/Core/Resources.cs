// Stand-in for Unity's UnityEngine.Resources and asset loading: text assets are files in the data folder
// (Engine.DataFolder), prefabs come from Prefabs, sprites/textures/audio are blank placeholders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static partial class Engine
    {
        static string dataFolder;
        /// <summary>
        /// Folder that text assets (Resources.Load&lt;TextAsset&gt;, Addressables.LoadAssetAsync&lt;TextAsset&gt;) are read from.
        /// Default: a "Data" folder next to the running program, else the first "Data" folder found walking up from the
        /// current directory (so running inside the repo finds the repo's Data folder), else ./Data. Settable.
        /// </summary>
        public static string DataFolder
        {
            get => dataFolder ??= FindDataFolder();
            set { dataFolder = value; Assets.ClearCache(); }
        }

        static string FindDataFolder()
        {
            var env = Environment.GetEnvironmentVariable("ZALREREN_DATA");
            if (!string.IsNullOrEmpty(env) && Directory.Exists(env)) return Path.GetFullPath(env);
            var nextToProgram = Path.Combine(AppContext.BaseDirectory, "Data");
            if (Directory.Exists(nextToProgram)) return nextToProgram;
            for (var d = new DirectoryInfo(Directory.GetCurrentDirectory()); d != null; d = d.Parent)
            {
                var p = Path.Combine(d.FullName, "Data");
                if (Directory.Exists(p)) return p;
                if (Directory.Exists(Path.Combine(d.FullName, ".git")) || File.Exists(Path.Combine(d.FullName, ".git"))) break;
            }
            return Path.Combine(Directory.GetCurrentDirectory(), "Data");
        }
    }

    /// <summary>The stand-in's asset loader shared by Resources and Addressables: key + type → asset (cached per key and type).</summary>
    public static class Assets
    {
        static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();
        static readonly string[] TextExtensions = { "", ".txt", ".json", ".bytes", ".csv", ".xml", ".yaml", ".yml", ".html", ".htm", ".md", ".data" };

        static readonly Dictionary<string, Func<Object>> builders = new Dictionary<string, Func<Object>>();

        internal static void ClearCache() => cache.Clear();

        /// <summary>key → an asset built by the start (a data asset made in the editor, e.g. map tile data); asked before the
        /// rules of Load.</summary>
        public static void Register(string key, Func<Object> build) { builders[key] = build; cache.Clear(); }

        /// <summary>Path of the data file for a key ("data", "Config/items.json", "Assets/Res/data.bytes"), or null.</summary>
        public static string FindTextFile(string key)
        {
            if (string.IsNullOrEmpty(key)) return null;
            var root = Engine.DataFolder;
            if (!Directory.Exists(root)) return null;
            var k = key.Replace('\\', '/').TrimStart('/');
            foreach (var ext in TextExtensions)
            {
                var p = Path.Combine(root, k + ext);
                if (File.Exists(p)) return p;
            }
            var bare = Path.GetFileName(k);
            var bareNoExt = Path.GetFileNameWithoutExtension(k);
            foreach (var f in Directory.EnumerateFiles(root, "*", SearchOption.AllDirectories).OrderBy(f => f.Length))
            {
                var n = Path.GetFileName(f);
                if (n == bare || Path.GetFileNameWithoutExtension(f) == bareNoExt && TextExtensions.Contains(Path.GetExtension(f))) return f;
            }
            return null;
        }

        /// <summary>Loads an asset: GameObject/Component → Prefabs; TextAsset → data file; Sprite, Texture, AudioClip, Material,
        /// AnimationClip, Font → blank placeholder named key; ScriptableObject → a new default instance; Object → text file, else prefab.</summary>
        public static Object Load(string key, Type type)
        {
            if (key == null) return null;
            type ??= typeof(Object);
            if (cache.TryGetValue((key, type), out var hit) && Object.IsAlive(hit)) return hit;
            Object r = null;
            var bare = Path.GetFileNameWithoutExtension(key.Replace('\\', '/'));
            var built = builders.TryGetValue(key, out var build) ? build() : null;
            if (type.IsInstanceOfType(built)) r = built;
            else if (type == typeof(GameObject)) r = Prefabs.Load(key);
            else if (typeof(Component).IsAssignableFrom(type)) r = Prefabs.Load(key)?.GetComponent(type);
            else if (type == typeof(TextAsset)) r = LoadText(key);
            else if (type == typeof(Sprite)) r = Sprite.Blank(bare);
            else if (typeof(Texture).IsAssignableFrom(type)) r = new Texture2D(4, 4) { name = bare };
            else if (type == typeof(AudioClip)) r = AudioClip.Create(bare, 44100, 1, 44100, false);
            else if (type == typeof(Material)) r = new Material((Shader)null) { name = bare };
            else if (type == typeof(AnimationClip)) r = new AnimationClip { name = bare };
            else if (type == typeof(RuntimeAnimatorController) || type == typeof(AnimatorOverrideController)) r = new AnimatorOverrideController { name = bare };
            else if (type == typeof(Font)) r = new Font(bare);
            else if (typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract) { r = ScriptableObject.CreateInstance(type); r.name = bare; }
            else if (type == typeof(Object)) r = (Object)LoadText(key) ?? Prefabs.Load(key);
            if (r != null) cache[(key, type)] = r;
            return r;
        }
        public static T Load<T>(string key) where T : Object => Load(key, typeof(T)) as T;

        static TextAsset LoadText(string key)
        {
            var f = FindTextFile(key);
            return f == null ? null : new TextAsset(Path.GetFileNameWithoutExtension(f), File.ReadAllBytes(f));
        }
    }

    public static class Resources
    {
        public static Object Load(string path) => Assets.Load(path, typeof(Object));
        public static Object Load(string path, Type systemTypeInstance) => Assets.Load(path, systemTypeInstance);
        public static T Load<T>(string path) where T : Object => Assets.Load<T>(path);
    }
}
