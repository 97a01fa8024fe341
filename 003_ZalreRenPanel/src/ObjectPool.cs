/*
 * Reuses scene objects by hiding them instead of destroying them. Inactive instances are grouped
 * by a string key, and templates are cached per key. A template comes either from the caller or
 * from an Addressables load that is cached on first use. The GetObj overloads look in the pool
 * first and instantiate only when it is empty. RecycleObj deactivates an object and parks it under
 * the pool's transform. Clear destroys every parked object and releases the templates that were
 * loaded through Addressables.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using ZalreRen.ClientHelper;

/*
 * function:对象池
 * 将已经物体池的对象临时隐藏掉,在需要时直接从缓存池获取
 * 避免不断创建和销毁,提高性能
 */
public class ObjectPool : Melvitor.UnityRex.RexSubSystem
{
    private static ObjectPool instance;
    /// <summary>
    /// Maps each key to its inactive instances, which are reused in insertion order.
    /// </summary>
    private Dictionary<string, List<GameObject>> pool; //池子
    private Dictionary<string, GameObject> prefabs;
    /// <summary>
    /// Lists only the keys whose template came from Addressables, which are the ones Clear
    /// releases.
    /// </summary>
    private List<string> prefabKeys;
    private ObjectPool()
    {
        pool = new Dictionary<string, List<GameObject>>();
        prefabs = new Dictionary<string, GameObject>();

        prefabKeys = new List<string>();
    }

    /// <summary>
    /// On first use, looks up the component on a scene object named ObjectPool, and returns null
    /// while no such object exists.
    /// </summary>
    public static ObjectPool GetInstance()
    {
        if (instance == null)
        {
            GameObject objparent = GameObject.Find("ObjectPool");
            if (objparent != null)
            {
                instance = objparent.GetComponent<ObjectPool>();
            }
        }
        return instance;
    }

    public static ObjectPool Instance
    {
        get
        {
            return GetInstance();
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Clearing the static lets a later GetInstance find a replacement pool object.
        instance = null;
    }

    /// <summary>
    /// 获取对象方法
    /// </summary>
    /// <param name="objName">对象键值</param>
    /// <param name="Completed">加载后回调</param>
    /// <param name="parent">可指定父物体</param>
    public void GetObj(string objName, System.Action<GameObject> Completed, Transform parent = null)
    {
        GameObject obj = null;

        //池子里有
        if (pool.ContainsKey(objName) && pool[objName].Count > 0)
        {
            obj = pool[objName][0];
            //将隐藏的对象拿出来用
            obj.SetActive(true);
            //从池子删除
            pool[objName].Remove(obj);
            if (parent != null)
            {
                obj.transform.SetParent(parent, false);
            }

            Completed(obj);

            return;
        }

        GameObject prefab = null;
        if (prefabs.ContainsKey(objName))
        {
            prefab = prefabs[objName];
            obj = Instantiate(prefab.gameObject) as GameObject;
            obj.name = objName;
            //加载后回到指定物体
            if (parent != null)
            {
                obj.transform.SetParent(parent, false);
            }

            Completed(obj);
            return;
        }

        //加载并添加到缓存池

        string loadKey = objName;
        AsyncOperationHandle<GameObject> handle = Addressables.LoadAssetAsync<GameObject>(objName);
        handle.Completed += (args) =>
        {
            if (args.Status == AsyncOperationStatus.Failed || args.Result == null)
            {
                Completed(null);
                return;
            }

            // Two loads of the same key can finish one after the other. Only the first result is
            // cached, but each load still instantiates its own copy.
            if (!prefabs.ContainsKey(loadKey))
            {
                prefabs.Add(loadKey, (GameObject)handle.Result);
                prefabKeys.Add(loadKey);
            }

            obj = Instantiate(args.Result) as GameObject;
            // The instance is named after its key so that the single-argument RecycleObj pools it
            // under that same key.
            obj.name = loadKey;
            if (parent != null)
            {
                obj.transform.SetParent(parent, false);
            }

            Completed(obj);
        };
    }

    public GameObject GetObj(GameObject prefab, Transform parent = null)
    {
        GameObject obj = null;
        string key = prefab.name;
        //池子里有
        if (pool.ContainsKey(key) && pool[key].Count > 0)
        {
            obj = pool[key][0];
            // A pooled entry that was destroyed compares equal to null. It is still removed from
            // the list, and a fresh instance is made below.
            if (obj != null)
            {
                obj.SetActive(true);
            }
            //从池子删除
            pool[key].Remove(obj);
        }

        //池子没有
        if (obj == null)
        {
            obj = Instantiate(prefab) as GameObject;
            obj.name = key;
        }

        // A newly instantiated object keeps the template's active state unless a parent is given.
        if (parent != null)
        {
            obj.transform.SetParent(parent, false);
            obj.gameObject.SetActive(true);
        }

        return obj;
    }

    public T GetObj<T>(GameObject prefab, Transform parent = null)
    {
        var obj = GetObj(prefab, parent);
        return obj.GetComponent<T>();
    }

    /// <summary>
    /// The pool lookup uses key, but the template cache is keyed by obj.name. The clone is neither
    /// renamed nor parented, so callers return it with the two-argument RecycleObj.
    /// </summary>
    public GameObject GetObj(string key, GameObject obj)
    {
        GameObject objclone = null;

        //池子里有
        if (pool.ContainsKey(key) && pool[key].Count > 0)
        {
            objclone = pool[key][0];
            if (objclone != null)
            {
                objclone.SetActive(true);
            }
            //从池子删除
            pool[key].Remove(objclone);

            // A destroyed pooled entry falls through to instantiation.
            if (objclone != null) return objclone;
        }

        GameObject prefab = null;
        // A template cached from a panel that has since been destroyed (UIManager disposes idle
        // panels) is replaced by the one handed in.
        if (prefabs.ContainsKey(obj.name) && prefabs[obj.name] != null)
        {
            prefab = prefabs[obj.name];
        }
        else
        {
            prefab = obj;
            prefabs[obj.name] = prefab;
        }

        objclone = Instantiate(prefab) as GameObject;

        return objclone;
    }

    /// <summary>
    /// 回收对象
    /// </summary>
    /// <param name="obj"></param>
    public void RecycleObj(GameObject obj)
    {
        // The key is obj.name, which matches only for objects named after their key, as the
        // callback and prefab GetObj overloads do for new instances.
        obj.SetActive(false);
        obj.transform.SetParent(this.transform, false);
        if (pool.ContainsKey(obj.name))
        {
            pool[obj.name].Add(obj);
        }
        else
        {
            pool.Add(obj.name, new List<GameObject> { obj });
        }
    }

    public void RecycleObj(GameObject obj, string key)
    {
        obj.SetActive(false);
        obj.transform.SetParent(this.transform, false);
        if (pool.ContainsKey(key))
        {
            pool[key].Add(obj);
        }
        else
        {
            pool.Add(key, new List<GameObject> { obj });
        }
    }

    /// <summary>
    /// Destroys every pooled instance and empties both caches. Only templates listed in prefabKeys
    /// are released through Addressables, because templates handed in by callers were not loaded by
    /// the pool.
    /// </summary>
    public void Clear()
    {
        foreach (var pair in pool)
        {
            foreach (var obj in pair.Value)
            {
                Destroy(obj);
            }
        }

        pool.Clear();

        foreach (var pair in prefabs)
        {
            if (pair.Value != null && prefabKeys.Contains(pair.Key))
            {
                LogHelperClient.Log("Clear:" + pair.Key);
                Addressables.Release(pair.Value);
            }
        }

        prefabs.Clear();
        prefabKeys.Clear();
    }
}
