/*
 * Loads the game's data table once, on request. When Rexes.LoadData fires, it loads a TextAsset by
 * address through Addressables and feeds it into DataStorage, either as compressed bytes or as
 * text, then raises Rexes.LoadDataEnd. Loading is skipped when a MonitorSubSystem supplies its own
 * data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Melvitor;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using ZalreRen.ClientHelper;
using Share;

public class LoadConfig : ViewBehaviour
{
    public string LoaclResFile = "data";
    public bool BinaryResoure = true;
    private bool _resLoaded;
    protected override void Awake()
    {
        base.Awake();
        Rexes.LoadData.AddActionListener(future =>
        {
            LoadResoure();
            // LoadResoure returns once the coroutine is started, so the future is resolved apart
            // from the data arriving; that arrival is signalled through Rexes.LoadDataEnd.
            QueuedAction.Do(() => future.SetResult(EmptyResult.Empty));
        });
        
    }


    // Use this for initialization
    protected void Start()
    {
    }

    public void LoadResoure()
    {
        var monitor = Get<MonitorSubSystem>();

        if (monitor == null || !monitor.UseMonitorData)
        {
            if (_resLoaded == false)
            {
                // The flag is set before reading, so later calls do nothing even if this load
                // yields no data.
                _resLoaded = true;
                ReadEditData();
            }
        }
    }

    private void ReadEditData()
    {
        // Existing data is cleared first, and the Replace mode below overwrites conflicting
        // entries.
        DataStorage.Clear(false);

        var path = LoaclResFile;
        if (BinaryResoure)
        {
            StartCoroutine(GetBinaryResource(path,data =>
            {
                // With a null asset nothing is loaded and LoadDataEnd stays unset.
                if (data != null)
                {
                    LogHelperClient.Log("读到数据了");
                    DataExtensions.LoadCompressed(data.bytes, DataConflictMode.Replace);
                    Rexes.LoadDataEnd.Value = true;
                }
            }));
        }
        else
        {
            StartCoroutine(GetTextResource(path, data =>
                {
                    if (data != null)
                    {
                        DataStorage.Load(data.text, DataConflictMode.Replace);
                        LogHelperClient.Log("读到数据了");
                        Rexes.LoadDataEnd.Value = true;
                    }
                }));
        }
    }

    IEnumerator GetTextResource(string fileName, Action<TextAsset> call)
    {
        AsyncOperationHandle<TextAsset> handle = Addressables.LoadAssetAsync<TextAsset>(fileName);

        yield return handle;
        // The handler is added after the load has finished; Addressables still invokes Completed
        // handlers added to a finished handle.
        handle.Completed += Result =>
        {
            call?.Invoke(Result.Result);
        };
    }


    IEnumerator GetBinaryResource(string fileName, Action<TextAsset> call)
    {
        AsyncOperationHandle<TextAsset> handle = Addressables.LoadAssetAsync<TextAsset>(fileName);

        yield return handle;
        handle.Completed += Result =>
        {
            call?.Invoke(Result.Result);
        };
    }
}
