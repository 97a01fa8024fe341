/*
 * Builds and pools Spine character GameObjects from templates loaded through Addressables under
 * the "SpineAnim" label. On system start every labelled prefab is loaded, and one inactive
 * instance of each is kept under a TemplatePool child, keyed by prefab name. IsInitComplete turns
 * true only after that, and the Get methods read that pool, so they should wait for it. A request
 * first reuses a recycled object for its exact shape; otherwise a composed template is built once
 * per part combination by copying part attachments into a base template, cached, then cloned.
 * Objects handed back through RecycleSpine wait inactive under a SpinePool child.
 */
using UnityEngine;
using Spine.Unity;
using System.Collections.Generic;
using Melvitor.UnityRex;
using ZalreRen;
using EnumsNET;
using ZalreRen.Models.CoreModels;
using ZalreRen.ClientHelper;
using System;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

/// <summary>
/// Scene component with four request paths (shape and avatar shape, each with a BM variant) that
/// share the template caches but keep separate recycle pools.
/// </summary>
public class SpineFactory : RexSubSystem
{
    /// <summary>
    /// Set on the first GetInstance call that finds the object; stays null while no GameObject
    /// named "SpineFactory" exists, so callers can get null.
    /// </summary>
    private static SpineFactory instance;

    /// <summary>
    /// Fallback prefabs cloned when no template can be built: the male ones when sex is 0, the
    /// female ones for any other value; the _BM pair serves the BM requests.
    /// </summary>
    public GameObject DefaultPrefab_Male = null;
    public GameObject DefaultPrefab_Male_BM = null;
    public GameObject DefaultPrefab_Female = null;
    public GameObject DefaultPrefab_Female_BM = null;
    /// <summary>
    /// Filled by the per-asset load callback and cleared at each init, so a reload does not keep
    /// entries from the previous load.
    /// </summary>
    public List<GameObject> TemplatePrefabs = null;
    
    /// <summary>
    /// Recycle queues per shape key, matched by the key type's own equality; a Get dequeues from
    /// here before building anything. BM objects go in their own queue so a plain request never
    /// receives a BM object.
    /// </summary>
    private Dictionary<RoleShapeInfo, Queue<GameObject>> CharacterSpinePool = new Dictionary<RoleShapeInfo, Queue<GameObject>>();
    private Dictionary<RoleShapeInfo, Queue<GameObject>> CharacterSpineBmPool = new Dictionary<RoleShapeInfo, Queue<GameObject>>();
    /// <summary>
    /// Avatar-shape counterparts of the two pools above, filled by the RecycleSpine overloads that
    /// take avatar types.
    /// </summary>
    private Dictionary<RoleShapeAvatarInfo, Queue<GameObject>> PlayerCharacterSpinePool = new Dictionary<RoleShapeAvatarInfo, Queue<GameObject>>();
    private Dictionary<RoleShapeBmAvatarInfo, Queue<GameObject>> PlayerCharacterSpineBmPool = new Dictionary<RoleShapeBmAvatarInfo, Queue<GameObject>>();

    /// <summary>
    /// Both parents are created under this object when the template load completes; before that
    /// they are null.
    /// </summary>
    private Transform TemplatePoolTransform;
    private Transform SpinePoolTransform;

    /// <summary>
    /// One inactive instance per loaded prefab, keyed by prefab name; base and part lookups both
    /// use these names. Null until the first load completes.
    /// </summary>
    private Dictionary<string, GameObject> TemplateSpinePool = null;
    /// <summary>
    /// Composed templates keyed by the part-combination string and shared by all four paths; each
    /// entry is built once and afterwards only cloned. BM keys start with Default followed by
    /// "_BM".
    /// </summary>
    private Dictionary<string, GameObject> CharacterTemplateSpinePool = null;

    private bool _isInitComplete = false;
    /// <summary>
    /// Looks the component up by GameObject name and caches it; later calls return the cached
    /// reference without searching.
    /// </summary>
    public static SpineFactory GetInstance()
    {
        if (instance == null)
        {
            var spineFactory = GameObject.Find("SpineFactory");
            if (spineFactory != null)
            {
                instance = spineFactory.GetComponent<SpineFactory>();
            }
        }
        return instance;
    }
    public static SpineFactory Instance 
    {
        get 
        {
            return GetInstance();
        }
    }

    /// <summary>
    /// True only after the Completed handler has filled the template pool; reset to false at the
    /// start of each init.
    /// </summary>
    public bool IsInitComplete => _isInitComplete;
    protected override void OnSystemStart() 
    {
        base.OnSystemStart();
        InitFactoryTemplate();
    }

    /// <summary>
    /// Clears the prefab list, starts an async load of every asset with the "SpineAnim" label and
    /// returns at once; the pools are rebuilt later in the Completed handler.
    /// </summary>
    private void InitFactoryTemplate()
    {
        if (TemplatePrefabs==null)
        {
            TemplatePrefabs = new List<GameObject>();
        }
        else
        {
            TemplatePrefabs.Clear();
        }

        _isInitComplete=false;
        // The per-asset callback runs for each loaded prefab and adds it to TemplatePrefabs; null
        // results are logged and skipped.
        UnityEngine.AddressableAssets.Addressables.LoadAssetsAsync<GameObject>("SpineAnim", delegate (GameObject result)
        {
            if (result == null)
            {
                LogHelperClient.Log("你要查找的物体丢失:" + result);
                return;
            }
            TemplatePrefabs.Add(result);
        }).Completed += delegate (AsyncOperationHandle<IList<GameObject>> result)
        {
            // Runs after the per-asset callbacks: destroys the instances from any earlier load so
            // a re-init does not leave stale templates behind, then refills the pool.
            if (TemplateSpinePool != null)
            {
                foreach (KeyValuePair<string, GameObject> item in TemplateSpinePool)
                {
                    Destroy(item.Value);
                }
                TemplateSpinePool.Clear();
            }
            else
            {
                TemplateSpinePool = new Dictionary<string, GameObject>();
            }

            if (SpinePoolTransform == null)
            {
                GameObject SpinePool = new GameObject("SpinePool");
                SpinePool.transform.SetParent(transform);
                SpinePoolTransform = SpinePool.transform;
            }
            if (TemplatePoolTransform == null)
            {
                GameObject TemplatePool = new GameObject("TemplatePool");
                TemplatePool.transform.SetParent(transform);
                TemplatePoolTransform = TemplatePool.transform;
            }


            // Instances are parented under TemplatePool without keeping world position and
            // deactivated, so templates stay hidden and do not run.
            for (int i = 0; i < TemplatePrefabs.Count; i++)
            {
                GameObject go = Instantiate(TemplatePrefabs[i], TemplatePoolTransform, false);
                go.SetActive(false);
                // Dictionary.Add throws on a duplicate key, so two loaded prefabs with the same
                // name stop the loop before _isInitComplete is set.
                TemplateSpinePool.Add(TemplatePrefabs[i].name, go);
            }
            _isInitComplete = true;
            Debug.Log("TemplateSpinePool Completed");
        }; ;
    }




    /// <summary>
    /// Returns an active character parented under parent, keeping local transform. It tries a
    /// recycled object for this shape, then a clone of a composed template, then a default prefab
    /// chosen by sex. A CharacterSpineInfo is added if missing and given the shape and template
    /// pool, or nulls for a default prefab, so later code can tell the two apart.
    /// </summary>
    public GameObject GetCharacterSpine(RoleShapeInfo shapeInfo,Transform parent, int sex = 0)
    {
        // A null shapeInfo throws here, since dictionary lookups reject null keys.
        if (CharacterSpinePool.ContainsKey(shapeInfo) && CharacterSpinePool[shapeInfo].Count > 0)
        {
            GameObject temp = CharacterSpinePool[shapeInfo].Dequeue();
            temp.transform.SetParent(parent, false);
            temp.SetActive(true);
            return temp;
        }
        // Null when no base template named by shapeInfo.Default was loaded.
        GameObject go = CreatreCharacterSpine(shapeInfo, parent);

        bool isNotNull = true;

        if (go==null)
        {
            isNotNull = false;
            go = Instantiate(sex==0?DefaultPrefab_Male: DefaultPrefab_Female, parent, false);
        }
        CharacterSpineInfo characterSpineInfo;
        if (!go.TryGetComponent<CharacterSpineInfo>(out characterSpineInfo))
        {
            characterSpineInfo = go.AddComponent<CharacterSpineInfo>();
        }
        if (isNotNull)
        {
            characterSpineInfo.SetData(shapeInfo, TemplateSpinePool, false);
            
        }
        else
        {
            characterSpineInfo.SetData(null, null, false);
        }
        return go;
    }
    /// <summary>
    /// Builds the cache key, then clones the cached template for that key, or builds and caches one
    /// first. Returns null only when the base template is missing.
    /// </summary>
    private GameObject CreatreCharacterSpine(RoleShapeInfo shapeInfo, Transform parent)
    {
        // Default followed by GetIconName for each filled location except Bodys, in enum value
        // order: Default "A" with L1 and L2 filled gives "A" plus both icon names. An empty value
        // skips its location, so shapes differing only in Bodys share one key.
        string characterTemplateKey = shapeInfo.Default;
        foreach (RoleShapeLocationType info in Enums.GetValues<RoleShapeLocationType>())
        {
            if (info != RoleShapeLocationType.Bodys && shapeInfo.GetByType(info).Length > 0)
            {
                characterTemplateKey += RoleShapeHelper.GetIconName(shapeInfo, info);
            }
        }
        if (CharacterTemplateSpinePool == null)
        {
            CharacterTemplateSpinePool = new Dictionary<string, GameObject>();
        }
        // Cached templates are inactive, so the clone is activated before returning.
        if (CharacterTemplateSpinePool.ContainsKey(characterTemplateKey))
        {
            var a = Instantiate(CharacterTemplateSpinePool[characterTemplateKey], parent, false);
            a.SetActive(true);
            return a;
        }
        else
        {
            var TemplateSpine = CreatreCharacterTemplateSpine(characterTemplateKey, shapeInfo);
            if (TemplateSpine==null)
            {
                return null;
            }
            return Instantiate(TemplateSpine, parent, false);
        }
    }
    /// <summary>
    /// Clones the base template into TemplatePool and adds SpineChangeSkin, then for each filled
    /// location whose value names a loaded part template, copies an attachment from that part into
    /// the clone. The clone is deactivated and cached under characterTemplateKey, so later requests
    /// with the same key skip this work.
    /// </summary>
    private GameObject CreatreCharacterTemplateSpine(string characterTemplateKey,RoleShapeInfo shapeInfo)
    {
        if (TemplateSpinePool.ContainsKey(shapeInfo.Default))
        {
            var roleShapeTemplate = Instantiate(TemplateSpinePool[shapeInfo.Default], TemplatePoolTransform, false);
            SpineChangeSkin spineChangeSkin = roleShapeTemplate.AddComponent<SpineChangeSkin>();
            spineChangeSkin.Init();
            // Locations whose value is not a loaded template name are skipped without a log; the
            // base keeps its own attachment there.
            foreach (RoleShapeLocationType info in Enums.GetValues<RoleShapeLocationType>())
            {
                if (info != RoleShapeLocationType.Bodys && shapeInfo.GetByType(info).Length > 0 && TemplateSpinePool.ContainsKey(shapeInfo.GetByType(info)))
                {
                    SpineSkinDate spineSkinDate = new SpineSkinDate();
                    spineSkinDate.slotName = info.ToString();
                    spineSkinDate.attachmentName = shapeInfo.Default + "_"+info.ToString();
                    spineSkinDate.spineAnim = TemplateSpinePool[shapeInfo.GetByType(info)].GetComponent<SkeletonAnimation>();
                    spineSkinDate.spineAnimAttachmentName = RoleShapeHelper.GetIconName(shapeInfo, info);
                    // The slot is looked up by the location's enum name in the part template's
                    // skeleton, so part skeletons must name their slots after the enum members.
                    var slot = spineSkinDate.spineAnim.skeleton.Data.FindSlot(spineSkinDate.slotName);
                    if (slot!=null)
                    {
                        int index = slot.Index;
                        // The attachment comes from the part's skin named "default" at that slot
                        // index, by icon name, and is set on the base under Default_location, e.g.
                        // "A_L" for Default "A" and location L.
                        var attachment = spineSkinDate.spineAnim.SkeletonDataAsset.GetSkeletonData(true).FindSkin("default").GetAttachment(index, spineSkinDate.spineAnimAttachmentName);
                        spineChangeSkin.ChangeShin(spineSkinDate.slotName, spineSkinDate.attachmentName,attachment);
                    }
                    else
                    {
                        // A missing slot only logs a warning; that location stays unchanged and
                        // building continues.
                        LogHelperClient.LogWarning("找不到:"+shapeInfo.GetByType(info) + "的" + info.ToString());
                    }
                    
                
                }
            }
            // Deactivated before caching so the stored template stays hidden; requests get clones
            // of it.
            roleShapeTemplate.SetActive(false);
            CharacterTemplateSpinePool.Add(characterTemplateKey, roleShapeTemplate);
            return roleShapeTemplate;

        }
        return null;
    }


    /// <summary>
    /// Returns a character to the plain or BM queue for its shape, deactivating it and moving it
    /// under SpinePool. A null shape cannot be a dictionary key, so such objects are destroyed at
    /// once instead of pooled. Queues have no length limit, and SpinePool exists only after init
    /// completes.
    /// </summary>
    public void RecycleSpine(RoleShapeInfo shapeInfo ,GameObject spineObj, bool isBm = false)
    {
        if (shapeInfo==null)
        {
            DestroyImmediate(spineObj);
            return;
        }

        spineObj.SetActive(false);
        spineObj.transform.SetParent(SpinePoolTransform, false);

        if (!isBm)
        {
            if (!CharacterSpinePool.ContainsKey(shapeInfo))
            {
                CharacterSpinePool.Add(shapeInfo, new Queue<GameObject>());
            }
            CharacterSpinePool[shapeInfo].Enqueue(spineObj);

        }
        else
        {
            if (!CharacterSpineBmPool.ContainsKey(shapeInfo))
            {
                CharacterSpineBmPool.Add(shapeInfo, new Queue<GameObject>());
            }
            CharacterSpineBmPool[shapeInfo].Enqueue(spineObj);
        }
    }


    /// <summary>
    /// BM twin of GetCharacterSpine: the same order of recycled, composed and default objects, but
    /// with the BM queue, BM templates and the _BM default prefabs, and true passed to SetData.
    /// </summary>
    public GameObject GetCharacterSpineBm(RoleShapeInfo shapeInfo, Transform parent, int sex = 0)
    {
        if (CharacterSpineBmPool.ContainsKey(shapeInfo) && CharacterSpineBmPool[shapeInfo].Count > 0)
        {
            GameObject temp = CharacterSpineBmPool[shapeInfo].Dequeue();
            temp.transform.SetParent(parent, false);
            temp.SetActive(true);
            return temp;
        }
        var go = CreatreCharacterSpineBm(shapeInfo, parent);

        bool isNotNull = true;
        if (go==null)
        {
            go = Instantiate(sex == 0 ? DefaultPrefab_Male_BM : DefaultPrefab_Female_BM, parent, false);
            isNotNull = false;
        }

        CharacterSpineInfo characterSpineInfo;
        if (!go.TryGetComponent<CharacterSpineInfo>(out characterSpineInfo))
        {
            characterSpineInfo = go.AddComponent<CharacterSpineInfo>();
        }

        if (isNotNull)
        {
            characterSpineInfo.SetData(shapeInfo, TemplateSpinePool, true);
        }
        else
        {
            characterSpineInfo.SetData(null, null, true);
        }
        return go;
    }

    private GameObject CreatreCharacterSpineBm(RoleShapeInfo shapeInfo, Transform parent)
    {
        // BM keys use the part value itself rather than its icon name: Default "A" with location L
        // holding "B" gives "A_BM" + "B_bm_L" = "A_BMB_bm_L".
        string characterTemplateKey = shapeInfo.Default + "_BM";
        foreach (RoleShapeLocationType info in Enums.GetValues<RoleShapeLocationType>())
        {
            if (info != RoleShapeLocationType.Bodys && shapeInfo.GetByType(info).Length > 0)
            {
                characterTemplateKey += shapeInfo.GetByType(info) + "_bm_"+ info.ToString();
            }
        }
        if (CharacterTemplateSpinePool == null)
        {
            CharacterTemplateSpinePool = new Dictionary<string, GameObject>();
        }
        if (CharacterTemplateSpinePool.ContainsKey(characterTemplateKey))
        {
            var a = Instantiate(CharacterTemplateSpinePool[characterTemplateKey], parent, false);
            a.SetActive(true);
            return a;
        }
        else
        {
            var TemplateSpine = CreatreCharacterTemplateSpineBm(characterTemplateKey, shapeInfo);
            if (TemplateSpine == null)
            {
                return null;
            }
            return Instantiate(TemplateSpine, parent, false);
        }
    }
    /// <summary>
    /// Like the plain builder, but base and part templates are looked up with "_BM" appended; a
    /// shape with no "Default_BM" template returns null.
    /// </summary>
    private GameObject CreatreCharacterTemplateSpineBm(string characterTemplateKey, RoleShapeInfo shapeInfo)
    {
        if (TemplateSpinePool.ContainsKey(shapeInfo.Default + "_BM"))
        {
            var roleShapeTemplate = Instantiate(TemplateSpinePool[shapeInfo.Default + "_BM"], TemplatePoolTransform, false);
            SpineChangeSkin spineChangeSkin = roleShapeTemplate.AddComponent<SpineChangeSkin>();
            spineChangeSkin.Init();
            foreach (RoleShapeLocationType info in Enums.GetValues<RoleShapeLocationType>())
            {
                if (info != RoleShapeLocationType.Bodys && shapeInfo.GetByType(info).Length > 0 && TemplateSpinePool.ContainsKey(shapeInfo.GetByType(info) + "_BM"))
                {
                    SpineSkinDate spineSkinDate = new SpineSkinDate();
                    spineSkinDate.slotName = info.ToString();
                    // The target attachment is named Default_BM_location and the source
                    // part_BM_location, e.g. "A_BM_L" and "B_BM_L" for Default "A" and part "B".
                    spineSkinDate.attachmentName = shapeInfo.Default + "_BM_" + info.ToString();
                    spineSkinDate.spineAnim = TemplateSpinePool[shapeInfo.GetByType(info) + "_BM"].GetComponent<SkeletonAnimation>();
                    spineSkinDate.spineAnimAttachmentName = shapeInfo.GetByType(info) + "_BM_" + info.ToString();
                    var slot = spineSkinDate.spineAnim.skeleton.Data.FindSlot(spineSkinDate.slotName);
                    if (slot!=null)
                    {
                        int index = slot.Index; 
                        var attachment = spineSkinDate.spineAnim.SkeletonDataAsset.GetSkeletonData(true).FindSkin("default").GetAttachment(index, spineSkinDate.spineAnimAttachmentName);
                        spineChangeSkin.ChangeShin(spineSkinDate.slotName, spineSkinDate.attachmentName, attachment);
                    }
                    else
                    { 
                        LogHelperClient.LogWarning("找不到:"+shapeInfo.GetByType(info) + "的" + info.ToString());
                    }

                
                }
            }
            roleShapeTemplate.SetActive(false);
            CharacterTemplateSpinePool.Add(characterTemplateKey, roleShapeTemplate);
            return roleShapeTemplate;

        }
        return null;
    }

    /// <summary>
    /// Avatar-shape version of GetCharacterSpine, using the player pool and a
    /// PlayerCharacterSpineInfo component whose SetData takes no BM flag.
    /// </summary>
    public GameObject GetCharacterSpine(RoleShapeAvatarInfo shapeInfo, Transform parent , int sex = 0)
    {
        if (PlayerCharacterSpinePool.ContainsKey(shapeInfo) && PlayerCharacterSpinePool[shapeInfo].Count > 0)
        {
            GameObject temp = PlayerCharacterSpinePool[shapeInfo].Dequeue();
            temp.transform.SetParent(parent, false);
            temp.SetActive(true);
            return temp;
        }
        GameObject go = CreatreCharacterSpine(shapeInfo, parent);

        bool isNotNull=true;
        if (go==null)
        {
            isNotNull = false;
            go = Instantiate(sex == 0 ? DefaultPrefab_Male : DefaultPrefab_Female, parent, false);
        }
        PlayerCharacterSpineInfo characterSpineInfo;
        if (!go.TryGetComponent<PlayerCharacterSpineInfo>(out characterSpineInfo))
        {
            characterSpineInfo = go.AddComponent<PlayerCharacterSpineInfo>();
        }
        if (isNotNull)
        {
            characterSpineInfo.SetData(shapeInfo, TemplateSpinePool);
            
        }
        else
        {
            characterSpineInfo.SetData(null,null);
        }
        return go;
    }
    /// <summary>
    /// Same key rule and caching as the RoleShapeInfo overload over RoleShapeAvatarLocationType;
    /// both share CharacterTemplateSpinePool, so equal keys reuse one template.
    /// </summary>
    private GameObject CreatreCharacterSpine(RoleShapeAvatarInfo shapeInfo, Transform parent)
    {
        string characterTemplateKey = shapeInfo.Default;
        foreach (RoleShapeAvatarLocationType info in Enums.GetValues<RoleShapeAvatarLocationType>())
        {
            if (info != RoleShapeAvatarLocationType.Bodys && shapeInfo.GetByType(info).Length > 0)
            {
                characterTemplateKey += RoleShapeHelper.GetIconName(shapeInfo, info);
            }
        }
        if (CharacterTemplateSpinePool == null)
        {
            CharacterTemplateSpinePool = new Dictionary<string, GameObject>();
        }
        if (CharacterTemplateSpinePool.ContainsKey(characterTemplateKey))
        {
            var a = Instantiate(CharacterTemplateSpinePool[characterTemplateKey], parent, false);
            a.SetActive(true);
            return a;
        }
        else
        {
            var TemplateSpine = CreatreCharacterTemplateSpine(characterTemplateKey, shapeInfo);
            if (TemplateSpine==null)
            {
                return null;
            }
            return Instantiate(TemplateSpine, parent, false);
        }
    }
    /// <summary>
    /// Same build steps as the RoleShapeInfo builder, with avatar location types and icon names.
    /// </summary>
    private GameObject CreatreCharacterTemplateSpine(string characterTemplateKey, RoleShapeAvatarInfo shapeInfo)
    {
        if (TemplateSpinePool.ContainsKey(shapeInfo.Default))
        {
            var roleShapeTemplate = Instantiate(TemplateSpinePool[shapeInfo.Default], TemplatePoolTransform, false);
            SpineChangeSkin spineChangeSkin = roleShapeTemplate.AddComponent<SpineChangeSkin>();
            spineChangeSkin.Init();
            foreach (RoleShapeAvatarLocationType info in Enums.GetValues<RoleShapeAvatarLocationType>())
            {
                if (info != RoleShapeAvatarLocationType.Bodys && shapeInfo.GetByType(info).Length > 0 && TemplateSpinePool.ContainsKey(shapeInfo.GetByType(info)))
                {
                    SpineSkinDate spineSkinDate = new SpineSkinDate();
                    spineSkinDate.slotName = info.ToString();
                    spineSkinDate.attachmentName = shapeInfo.Default + "_" + info.ToString();
                    spineSkinDate.spineAnim = TemplateSpinePool[shapeInfo.GetByType(info)].GetComponent<SkeletonAnimation>();
                    spineSkinDate.spineAnimAttachmentName = RoleShapeHelper.GetIconName(shapeInfo, info);
                    var slot = spineSkinDate.spineAnim.skeleton.Data.FindSlot(spineSkinDate.slotName);
                    if (slot!=null)
                    {
                        int index = slot.Index; 
                        var attachment = spineSkinDate.spineAnim.SkeletonDataAsset.GetSkeletonData(true).FindSkin("default").GetAttachment(index, spineSkinDate.spineAnimAttachmentName);
                        spineChangeSkin.ChangeShin(spineSkinDate.slotName, spineSkinDate.attachmentName, attachment);
                    }
                    else
                    {
                        LogHelperClient.LogWarning("找不到:"+shapeInfo.GetByType(info) + "的" + info.ToString());
                    }
                    
                
                }
            }
            roleShapeTemplate.SetActive(false);
            CharacterTemplateSpinePool.Add(characterTemplateKey, roleShapeTemplate);
            return roleShapeTemplate;

        }
        return null;
    }

    /// <summary>
    /// BM avatar request with the same flow, using the player BM queue and a
    /// PlayerCharacterSpineBmInfo component.
    /// </summary>
    public GameObject GetCharacterSpineBm(RoleShapeBmAvatarInfo shapeInfo, Transform parent, int sex = 0)
    {
        if (PlayerCharacterSpineBmPool.ContainsKey(shapeInfo) && PlayerCharacterSpineBmPool[shapeInfo].Count > 0)
        {
            GameObject temp = PlayerCharacterSpineBmPool[shapeInfo].Dequeue();
            temp.transform.SetParent(parent, false);
            temp.SetActive(true);
            return temp;
        }
        GameObject go = CreatreCharacterSpineBm(shapeInfo, parent);

        bool isNotNull=true;
        if (go==null)
        {
            go = Instantiate(sex == 0 ? DefaultPrefab_Male_BM : DefaultPrefab_Female_BM, parent, false);
            isNotNull = false;
        }
        PlayerCharacterSpineBmInfo characterSpineInfo;
        if (!go.TryGetComponent<PlayerCharacterSpineBmInfo>(out characterSpineInfo))
        {
            characterSpineInfo = go.AddComponent<PlayerCharacterSpineBmInfo>();
        }
        if (isNotNull)
        {
            characterSpineInfo.SetData(shapeInfo, TemplateSpinePool);
            
        }
        else
        {
            characterSpineInfo.SetData(null , null);
        }
        return go;
    }
    /// <summary>
    /// Key built like the other BM key, over RoleShapeBmAvatarLocationType.
    /// </summary>
    private GameObject CreatreCharacterSpineBm(RoleShapeBmAvatarInfo shapeInfo, Transform parent)
    {
        string characterTemplateKey = shapeInfo.Default + "_BM";
        foreach (RoleShapeBmAvatarLocationType info in Enums.GetValues<RoleShapeBmAvatarLocationType>())
        {
            if (info != RoleShapeBmAvatarLocationType.Bodys && shapeInfo.GetByType(info).Length > 0)
            {
                characterTemplateKey += shapeInfo.GetByType(info) + "_bm_" + info.ToString();
            }
        }
        if (CharacterTemplateSpinePool == null)
        {
            CharacterTemplateSpinePool = new Dictionary<string, GameObject>();
        }
        if (CharacterTemplateSpinePool.ContainsKey(characterTemplateKey))
        {
            var a = Instantiate(CharacterTemplateSpinePool[characterTemplateKey], parent, false);
            a.SetActive(true);
            return a;
        }
        else
        {
            var TemplateSpine = CreatreCharacterTemplateSpineBm(characterTemplateKey, shapeInfo);
            if (TemplateSpine==null)
            {
                return null;
            }
            return Instantiate(TemplateSpine, parent, false);
        }
    }
    /// <summary>
    /// Same BM build steps, except the attachment names below have no separator.
    /// </summary>
    private GameObject CreatreCharacterTemplateSpineBm(string characterTemplateKey, RoleShapeBmAvatarInfo shapeInfo)
    {
        if (TemplateSpinePool.ContainsKey(shapeInfo.Default + "_BM"))
        {
            var roleShapeTemplate = Instantiate(TemplateSpinePool[shapeInfo.Default + "_BM"], TemplatePoolTransform, false);
            SpineChangeSkin spineChangeSkin = roleShapeTemplate.AddComponent<SpineChangeSkin>();
            spineChangeSkin.Init();
            foreach (RoleShapeBmAvatarLocationType info in Enums.GetValues<RoleShapeBmAvatarLocationType>())
            {
                if (info != RoleShapeBmAvatarLocationType.Bodys && shapeInfo.GetByType(info).Length > 0 && TemplateSpinePool.ContainsKey(shapeInfo.GetByType(info) + "_BM"))
                {
                    SpineSkinDate spineSkinDate = new SpineSkinDate();
                    spineSkinDate.slotName = info.ToString();
                    // Names join directly: Default "A" and location L give target "AL", and part
                    // "B" gives source "BL".
                    spineSkinDate.attachmentName = shapeInfo.Default + ""+ info.ToString();
                    spineSkinDate.spineAnim = TemplateSpinePool[shapeInfo.GetByType(info) + "_BM"].GetComponent<SkeletonAnimation>();
                    spineSkinDate.spineAnimAttachmentName = shapeInfo.GetByType(info) + "" + info.ToString();
                    var slot = spineSkinDate.spineAnim.skeleton.Data.FindSlot(spineSkinDate.slotName);
                    if (slot!=null)
                    {
                        int index = slot.Index; 
                        var attachment = spineSkinDate.spineAnim.SkeletonDataAsset.GetSkeletonData(true).FindSkin("default").GetAttachment(index, spineSkinDate.spineAnimAttachmentName);
                        spineChangeSkin.ChangeShin(spineSkinDate.slotName, spineSkinDate.attachmentName, attachment);
                    }
                    else
                    {
                        LogHelperClient.LogWarning("找不到:" + shapeInfo.GetByType(info) + "的" + info.ToString());
                    }
                
                }
            }
            roleShapeTemplate.SetActive(false);
            CharacterTemplateSpinePool.Add(characterTemplateKey, roleShapeTemplate);
            return roleShapeTemplate;

        }
        return null;
    }

    /// <summary>
    /// Avatar counterpart of RecycleSpine: null shapes are destroyed, others are queued in the
    /// player pool.
    /// </summary>
    public void RecycleSpine(RoleShapeAvatarInfo shapeInfo ,GameObject spineObj)
    {
        if (shapeInfo==null)
        {
            DestroyImmediate(spineObj);
            return;
        }

        spineObj.SetActive(false);
        spineObj.transform.SetParent(SpinePoolTransform, false);

        if (!PlayerCharacterSpinePool.ContainsKey(shapeInfo))
        {
            PlayerCharacterSpinePool.Add(shapeInfo, new Queue<GameObject>());
        }
        PlayerCharacterSpinePool[shapeInfo].Enqueue(spineObj);
    }
    /// <summary>
    /// Same for BM avatars, queued in the player BM pool.
    /// </summary>
    public void RecycleSpine(RoleShapeBmAvatarInfo shapeInfo, GameObject spineObj)
    {
        if (shapeInfo==null)
        {
            DestroyImmediate(spineObj);
            return;
        }

        spineObj.SetActive(false);
        spineObj.transform.SetParent(SpinePoolTransform, false);

        if (!PlayerCharacterSpineBmPool.ContainsKey(shapeInfo))
        {
            PlayerCharacterSpineBmPool.Add(shapeInfo, new Queue<GameObject>());
        }
        PlayerCharacterSpineBmPool[shapeInfo].Enqueue(spineObj);
    }
}
