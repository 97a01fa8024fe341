/*
 * Drives a loading screen. On Start it asks DataManager which scene to load and in which mode,
 * records that choice, and loads the scene through Addressables in a coroutine. While loading, it
 * shows PercentComplete on a slider and as percentage text while three dots cycle. A Completed
 * handler then saves the SceneInstance in DataManager and unloads, through Addressables, the
 * instance stored under the name LoadScene. The index-based load and unload overloads drive the
 * same progress display, and the index unload goes through SceneManager directly.
 */
using System.Collections;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.ResourceManagement.ResourceProviders;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;

public class LoadScenePanel : ViewBehaviour
{
    /// <summary>
    /// 场景进度条
    /// </summary>
    public Slider slider;

    /// <summary>
    /// The number of DotUpdate calls between dot changes. With one call per fixed update, 60 calls
    /// advance the dots one step.
    /// </summary>
    public float speed = 60;

    /// <summary>
    /// 进度文本
    /// </summary>
    public Text barTxt;

    /// <summary>
    /// 点
    /// </summary>
    public Image dot1;

    /// <summary>
    /// 点
    /// </summary>
    public Image dot2;

    /// <summary>
    /// 点
    /// </summary>
    public Image dot3;

    /// <summary>
    /// 点击数量
    /// </summary>
    public float DoCount;

    /// <summary>
    /// 当前几个点
    /// </summary>
    public float dotNum;

    /// <summary>
    /// Holds the three dot images in order, indexed by DotUpdate.
    /// </summary>
    private Image[] imgs;

    /// <summary>
    /// Guards Init so that later Open calls do not reset the layout and dots again.
    /// </summary>
    private bool isInit = false;

    /// <summary>
    /// 场景初始化逻辑是否执行完毕
    /// </summary>
    private bool isInitComplete = false;

    /// <summary>
    /// 加载进度
    /// </summary>
    private float curProgress = 0;
    
    protected void Start()
    {
        Open();
    }

    private void Init()
    {
        if (isInit)
            return;
        // Zero offsets make the panel fill its anchors exactly.
        GetComponent<RectTransform>().offsetMax = new Vector2(0f, 0f);
        GetComponent<RectTransform>().offsetMin = new Vector2(0f, 0f);
        imgs = new Image[] { dot1, dot2, dot3 };
        dot1.gameObject.SetActive(false);
        dot2.gameObject.SetActive(false);
        dot3.gameObject.SetActive(false);
        dotNum = 0;
        DoCount = 0;
        isInitComplete = false;
        isInit = true;
    }

    public void AddListeners()
    {
        Listeners += Rexes.InitSceneComplete.AsRexListener().Subscribe(_ =>
        {
            isInitComplete = true;
        });
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        Listeners?.Dispose();
    }

    public void Open()
    {
        Init();
        AddListeners();
        DataManager _DataManager = Get<DataManager>();
        gameObject.SetActive(true);
        // The scene name and mode come from DataManager, and AddLoadScene records them before
        // loading starts.
        LoadSceneObj _loadSceneObj = _DataManager.GetLoadSceneMode();
        _DataManager.AddLoadScene(_loadSceneObj.Name, _loadSceneObj.SceneMode);
        LoadScene(_loadSceneObj.Name, false, _loadSceneObj.SceneMode);
    }

    public void LoadScene(string sceneName, bool isanyKey = false, LoadSceneMode loadSceneMode = LoadSceneMode.Single,
        bool isDestroy = false)
    {
        DataManager _DataManager = Get<DataManager>();
        if (_DataManager != null)
        {
            // GetSceneByName only searches scenes that are already loaded; for any other name it
            // returns an invalid scene whose buildIndex is -1.
            _DataManager.SceneIndex = SceneManager.GetSceneByName(sceneName).buildIndex;
            _DataManager.SceneName = sceneName;
        }
        StartCoroutine(LoadAsync(sceneName, isanyKey, loadSceneMode, isDestroy));
    }

    IEnumerator LoadAsync(string sceneName, bool isanyKey, LoadSceneMode loadSceneMode, bool isDestroy)
    {
        AsyncOperationHandle<SceneInstance> operation = Addressables.LoadSceneAsync(sceneName, loadSceneMode);

        // Polls once per physics step. Progress runs from 0 to 1, so 0.5 puts the slider halfway
        // and shows 50%; curProgress keeps the 0..100 form.
        while ( !operation.IsDone)
        {
            float progress = operation.PercentComplete;
            slider.value = progress;
            barTxt.text = (progress * 100).ToString() + "%";
            DotUpdate();
            curProgress = progress * 100;
            yield return new WaitForFixedUpdate();
        }

        // The handler stores the result under sceneName, then unloads the instance that
        // DataManager holds under LoadScene.
        operation.Completed += (Result) =>
        {
            Get<DataManager>().SaveLoadedScene(sceneName, Result.Result);
            UnloadScene("LoadScene");
        };
    }

    /// <summary>
    /// 根据场景id加载
    /// </summary>
    /// <param name="sceneBuildIndex"></param>
    /// <param name="isanyKey"></param>
    public void LoadScene(int sceneBuildIndex, bool isanyKey = false, LoadSceneMode loadSceneMode = LoadSceneMode.Single,
        bool isDestroy = false)
    {
        DataManager _DataManager = Get<DataManager>();
        // The scene name is the file name of the build path without its extension, so
        // Assets/Scenes/Town.unity gives Town.
        string sceneName = System.IO.Path.GetFileNameWithoutExtension(SceneUtility.GetScenePathByBuildIndex(sceneBuildIndex));
        if (_DataManager != null)
        {
            _DataManager.SceneIndex = sceneBuildIndex;
            _DataManager.SceneName = sceneName;
        }

        StartCoroutine(LoadAsync(sceneName, isanyKey, loadSceneMode, isDestroy));
    }

    /// <summary>
    /// 通过场景名称释放场景资源
    /// </summary>
    /// <param name="sceneName"></param>
    public void UnloadScene(string sceneName)
    {
        StartCoroutine(UnloadSceneByName(sceneName));
    }

    IEnumerator UnloadSceneByName(string Name)
    {
        // Requires a SceneInstance stored earlier by SaveLoadedScene under this name.
        SceneInstance sceneInstance = Get<DataManager>().GetLoadedScene(Name);
        AsyncOperationHandle<SceneInstance> operation = Addressables.UnloadSceneAsync(sceneInstance);
        while (!operation.IsDone)
        {
            float progress = operation.PercentComplete;
            slider.value = progress;
            barTxt.text = (progress * 100).ToString() + "%";
            DotUpdate();
            curProgress = progress * 100;
            yield return new WaitForFixedUpdate();
        }
    }
    
    /// <summary>
    /// 通过场景索引释放场景资源
    /// </summary>
    /// <param name="sceneIndex"></param>
    /// <param name="isanyKey"></param>
    public void UnloadScene(int sceneIndex, bool isanyKey = false, UnloadSceneOptions options = UnloadSceneOptions.None)
    {
        StartCoroutine(UnloadSceneByName(sceneIndex, isanyKey, options));
    }

    /// <summary>
    /// 通过场景索引释放场景资源
    /// </summary>
    /// <param name="sceneName"></param>
    /// <returns></returns>
    IEnumerator UnloadSceneByName(int index, bool isanyKey, UnloadSceneOptions options)
    {
        // SceneManager returns null when the scene cannot be unloaded, for example when it is not
        // loaded; the coroutine then ends without touching the progress display.
        AsyncOperation operation = SceneManager.UnloadSceneAsync(index, options);

        if (operation == null)
        {
            yield break;
        }

        if (isanyKey)
        {
            operation.allowSceneActivation = false;
        }
        else
        {
            operation.allowSceneActivation = true;
        }

        while (!operation.isDone)
        {
            // Unity reports async progress up to 0.9 while activation is pending, so dividing by
            // 0.9 maps the range 0..0.9 onto 0..1. For example, a raw value of 0.45 shows 50%.
            float progress = Mathf.Clamp01(operation.progress / .9f);
            slider.value = progress;
            barTxt.text = (progress * 100).ToString() + "%";
            // With isanyKey, activation is released once the scaled progress reaches 0.9.
            if (isanyKey && progress >= .9)
            {
                operation.allowSceneActivation = true;
            }

            DotUpdate();
            yield return new WaitForFixedUpdate();
        }
    }

    /// <summary>
    /// 进度条文本点更新
    /// </summary>
    private void DotUpdate()
    {
        // Example with speed 60: on the 60th call, dotNum 0 shows dot 1; the next 60 calls show
        // dots 1 and 2, then dots 1 to 3. After that dotNum wraps to 0 and the cycle repeats.
        DoCount++;
        if (DoCount >= speed)
        {
            for (int i = 0; i < 3; i++)
            {
                imgs[i].gameObject.SetActive(i <= dotNum);
            }

            dotNum++;
            DoCount = 0f;
            if (dotNum >= 3)
            {
                dotNum = 0;
            }
        }
    }
}
