/*
 * Drives the startup resource update screen. On Start it initialises Addressables, asks how many
 * bytes under the "Remote" label still need downloading, downloads them while updating the
 * progress bar and size texts each frame, then queues and opens the loading scene. The listeners
 * added in AddListeners update the same bar from Rexes values, and a true completion value resets
 * the texts. OnDownloadResEx is a second download path that sizes the update from the keys of a
 * ResourceLocationMap instead of a label.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Melvitor;
using Melvitor.Rex;
using Melvitor.Rex.Mapping;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.AddressableAssets.ResourceLocators;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using UnityEngine.ResourceManagement.AsyncOperations;

public class HotFixPanel : BasePanel
{
    public Image ProgressBar;
    public Text TipTx;
    public Text TipTxValu;
    public Text pTx;
    float offSet = 0.85f;



    /// <summary>
    /// Total bytes still to download, taken from the size query; it serves as both multiplier and
    /// divisor in the progress maths.
    /// </summary>
    long UpDateSize;

    protected override void Start()
    {
        pTx.text = "";
        TipTx.text = "更新资源";
        TipTxValu.text = "";
        ProgressBar.fillAmount = 0;
        // onDownloadComplete runs only if the download succeeds or nothing needs downloading.
        StartCoroutine(OnDownloadRes(onDownloadComplete));

    }
    public override void AddListeners()
    {
        base.AddListeners();
        Listeners += Rexes.HotFixProgress.AsRexListener().Subscribe(v =>
            {
                ProgressBar.fillAmount = v / 100;
            });

        // Where passes only true values, so a false completion value leaves the UI untouched.
        Listeners += Rexes.HotFixComplete.AsRexListener().Where(v => v).Subscribe(v =>
            {
                LogHelperClient.Log("c# end");
                TipTx.text = "更新资源";
                TipTxValu.text = "";
                ProgressBar.fillAmount = 0;
            });
    }
    IEnumerator OnDownloadRes(Action LoadedFinish)
    {
        // 初始化资源
        yield return Addressables.InitializeAsync(); 

        var sizeHandle = Addressables.GetDownloadSizeAsync("Remote");
        yield return sizeHandle;
        UpDateSize = sizeHandle.Result;
        // Example: 3145728 bytes gives the text "0Mb/3.00Mb".
        pTx.text = "0Mb/" + ChangeMb(UpDateSize).ToString("F2") + "Mb";
        TipTx.text = "更新资源";
        TipTxValu.text = "";
        LogHelperClient.Log("UpDateSize:" + UpDateSize);
        // 当资源有更新时
        if (UpDateSize > 0)
        {
            // 开始热更新
            var handle = Addressables.DownloadDependenciesAsync("Remote", false);

            // Polls once per frame (yield return null) until the download handle is done.
            while (!handle.IsDone)
            {
                // Multiplying and dividing by UpDateSize cancels out, so a equals PercentComplete;
                // e.g. 0.4 gives a bar filled to 0.4.
                float a = (UpDateSize * handle.PercentComplete) / UpDateSize;
                ProgressBar.fillAmount = a;
                pTx.text = ChangeMb(UpDateSize * handle.PercentComplete).ToString("F2") + "Mb/" + ChangeMb(UpDateSize).ToString("F2") + "Mb"; // Mb              
                LogHelperClient.Log("Download Percent:" + handle.PercentComplete);
                TipTx.text = "更新资源";
                TipTxValu.text = StringHelper.GetRyanTextLine(string.Format("{0:P}", (a)));
                yield return null;
            }

            // On failure the handle is released and the coroutine stops without calling
            // LoadedFinish, so the panel stays on the failure text and no scene is loaded.
            if (handle.Status != AsyncOperationStatus.Succeeded)
            {
                LogHelperClient.Log("Download failed:" + handle.OperationException);
                TipTx.text = "更新失败";
                Addressables.Release(handle);
                yield break;
            }
        }

        LoadedFinish?.Invoke();
    }
   



    IEnumerator OnDownloadResEx(Action LoadFinish)
    {
        // 初始化资源
        yield return Addressables.InitializeAsync();
        
        var keysList = new List<object>();

        foreach (var l in Addressables.ResourceLocators)
        {
            var loca = l as ResourceLocationMap;
            if (loca != null)
            {
                // Each ResourceLocationMap replaces the list, so only the keys of the last one
                // found are sized and downloaded; if none is found the list stays empty.
                keysList = loca.Keys.ToList();
            }
        }

        var sizeHandle = Addressables.GetDownloadSizeAsync(keysList);
        yield return sizeHandle;
        UpDateSize = sizeHandle.Result;
        // 当预下载资源有更新时
        if (sizeHandle.Result > 0)
        {
            // 开始热更新
            var handle = Addressables.DownloadDependenciesAsync(keysList, false);
            while (!handle.IsDone)
            {
                // percent is the remaining fraction 1 - PercentComplete, so the bar shows
                // PercentComplete; e.g. 0.25 complete gives percent 0.75 and a bar at 0.25.
                float percent = (UpDateSize - (UpDateSize * handle.PercentComplete)) / UpDateSize;

                ProgressBar.fillAmount = 1 - percent;
                pTx.text = ChangeMb(UpDateSize * handle.PercentComplete).ToString("F2") + "Mb/" + ChangeMb(UpDateSize).ToString("F2") + "Mb"; // Mb              
                LogHelperClient.Log("Download Percent:" + handle.PercentComplete);
                TipTx.text = "更新资源";
                TipTxValu.text = StringHelper.GetRyanTextLine(string.Format("{0:P}", (1 - percent)));
                yield return null;
            }
        }

        LoadFinish?.Invoke();
    }

    // byte转换为Mb
    private float ChangeMb(float bytes)
    {
        // Example: 5242880 bytes becomes 5.00.
        return bytes / 1024f / 1024f; // 2的20次方等于1048576
    }



    // 热更新完毕
    private void onDownloadComplete()
    {
        ProgressBar.fillAmount = 1;
        TipTx.text = "更新完成";
        TipTxValu.text = "100%";
        var data = RexMapper.Global.Get<DataManager>();
        // The login scene is queued before the additive load scene opens, so the load scene can
        // find it.
        // As UIManager.ChangeScene does: the load scene's own UIManagerInit takes the first entry.
        data.AddLoadScene("LoadScene", LoadSceneMode.Additive);
        data.AddLoadScene("LoginScene", LoadSceneMode.Single);
        // Loads the load scene additively, activating it on load with priority 100, and stores the
        // resulting scene instance once loading completes.
        Addressables.LoadSceneAsync("LoadScene", LoadSceneMode.Additive,true,100).Completed += Result =>
        {
            data.SaveLoadedScene("LoadScene", Result.Result);
        };

    }

}
