// Stand-in for Unity's Addressables (UnityEngine.AddressableAssets): keys resolve through the stand-in's Assets/Prefabs/
// SceneRegistry; every operation completes on the next frame; nothing is ever downloaded (download size 0).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.AddressableAssets.ResourceLocators;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.ResourceManagement.ResourceLocations;
using UnityEngine.ResourceManagement.ResourceProviders;
using UnityEngine.SceneManagement;

namespace UnityEngine.AddressableAssets
{
    public class InvalidKeyException : Exception
    {
        public object Key { get; }
        public Type Type { get; }
        public InvalidKeyException(object key, Type type) : base($"No Location found for Key={key}, Type={type}") { Key = key; Type = type; }
    }

    public static class Addressables
    {
        public enum MergeMode { None = 0, UseFirst = 0, Union = 1, Intersection = 2 }

        static readonly ResourceLocationMap locator = new ResourceLocationMap("AddressablesMainContentCatalog");
        public static IEnumerable<IResourceLocator> ResourceLocators { get { locator.Refresh(); yield return locator; } }

        public static AsyncOperationHandle<IResourceLocator> InitializeAsync() => InitializeAsync(true);
        public static AsyncOperationHandle<IResourceLocator> InitializeAsync(bool autoReleaseHandle) =>
            AsyncOperationHandle<IResourceLocator>.Run("InitializationOperation", () => { locator.Refresh(); return locator; });

        /// <summary>Loads the asset for a key (see Assets.Load); an unknown key fails with InvalidKeyException, as Unity.</summary>
        public static AsyncOperationHandle<TObject> LoadAssetAsync<TObject>(object key) =>
            AsyncOperationHandle<TObject>.Run($"LoadAssetAsync {key}", () => Resolve<TObject>(key?.ToString()));

        static TObject Resolve<TObject>(string key)
        {
            var t = typeof(TObject);
            object r = typeof(Object).IsAssignableFrom(t) ? Assets.Load(key, t) : Assets.Load(key, typeof(Object));
            if (r is TObject v) return v;
            throw new InvalidKeyException(key, t);
        }

        /// <summary>A label (Prefabs.RegisterLabel) gives its keys; another key gives itself. Each found asset goes to callback.</summary>
        public static AsyncOperationHandle<IList<TObject>> LoadAssetsAsync<TObject>(object key, Action<TObject> callback) =>
            LoadAssetsAsync(key is IEnumerable e && !(key is string) ? e : new[] { key }, callback, MergeMode.Union);
        /// <summary>
        /// The merge mode is ignored, so Intersection behaves as Union, and keys that load nothing
        /// are skipped; Unity fails the whole operation when a key has no location.
        /// </summary>
        public static AsyncOperationHandle<IList<TObject>> LoadAssetsAsync<TObject>(IEnumerable keys, Action<TObject> callback, MergeMode mode, bool releaseDependenciesOnFailure = true) =>
            AsyncOperationHandle<IList<TObject>>.Run($"LoadAssetsAsync", () =>
            {
                var list = new List<TObject>();
                foreach (var k in keys.Cast<object>().Select(o => o?.ToString()))
                {
                    var ks = Prefabs.IsLabel(k) ? Prefabs.KeysWithLabel(k) : (IEnumerable<string>)new[] { k };
                    foreach (var kk in ks)
                    {
                        object r = Assets.Load(kk, typeof(Object).IsAssignableFrom(typeof(TObject)) ? typeof(TObject) : typeof(Object));
                        if (r is TObject v) { list.Add(v); try { callback?.Invoke(v); } catch (Exception e) { Debug.LogException(e); } }
                    }
                }
                return (IList<TObject>)list;
            });

        /// <summary>Loads a scene registered with SceneRegistry (next frame).</summary>
        public static AsyncOperationHandle<SceneInstance> LoadSceneAsync(object key, LoadSceneMode loadMode = LoadSceneMode.Single, bool activateOnLoad = true, int priority = 100) =>
            AsyncOperationHandle<SceneInstance>.Run($"LoadSceneAsync {key}", () =>
            {
                var name = key?.ToString();
                if (name == null || !SceneRegistry.IsRegistered(name)) throw new InvalidKeyException(key, typeof(SceneInstance));
                return new SceneInstance { scene = SceneManager.LoadNow(name, loadMode) };
            });

        public static AsyncOperationHandle<SceneInstance> UnloadSceneAsync(SceneInstance scene, bool autoReleaseHandle = true) =>
            AsyncOperationHandle<SceneInstance>.Run("UnloadSceneAsync", () =>
            {
                if (scene.Scene.IsValid() && scene.Scene.isLoaded) SceneManager.UnloadNow(scene.Scene.Data);
                return scene;
            });
        public static AsyncOperationHandle<long> GetDownloadSizeAsync(IEnumerable keys) => AsyncOperationHandle<long>.Run("GetDownloadSizeAsync", () => 0L);
        public static AsyncOperationHandle DownloadDependenciesAsync(IEnumerable keys, MergeMode mode, bool autoReleaseHandle = false) =>
            AsyncOperationHandle<object>.Run("DownloadDependenciesAsync", () => null);
        public static AsyncOperationHandle DownloadDependenciesAsync(IEnumerable keys, bool autoReleaseHandle) => DownloadDependenciesAsync(keys, MergeMode.Union, autoReleaseHandle);

        /// <summary>
        /// Does nothing. Unity lowers the reference count and may unload the asset, while here
        /// loaded objects stay as they are.
        /// </summary>
        public static void Release<TObject>(TObject obj) { }
    }
}

namespace UnityEngine.AddressableAssets.ResourceLocators
{
    public interface IResourceLocator
    {
    }

    /// <summary>The stand-in catalog: keys are the Prefabs registry keys and the data folder's files.</summary>
    public class ResourceLocationMap : IResourceLocator
    {
        readonly List<object> keys = new List<object>();
        public ResourceLocationMap(string id) { LocatorId = id; }
        public string LocatorId { get; }
        public IEnumerable<object> Keys => keys;
        /// <summary>
        /// Keys are rebuilt on each call from the file names, without extensions, under
        /// Engine.DataFolder, whereas a Unity catalog's keys also hold addresses, labels and GUIDs.
        /// </summary>
        internal void Refresh()
        {
            keys.Clear();
            var root = Engine.DataFolder;
            if (System.IO.Directory.Exists(root))
                keys.AddRange(System.IO.Directory.EnumerateFiles(root, "*", System.IO.SearchOption.AllDirectories).Select(f => (object)System.IO.Path.GetFileNameWithoutExtension(f)));
        }
    }
}
