/*
 * Downloads HotFix.dll and HotFix.pdb, loads them into a shared ILRuntime AppDomain and starts the
 * hot-update code, then passes Unity's frame callbacks on to delegates that code can set. On awake
 * LoadILRuntime runs as a coroutine: files come from StreamingAssets locally, or from the
 * configured host and port in release builds, with download progress published through
 * Rexes.HotFixProgress. Only when both files arrive are delegates and adaptors registered and the
 * finish callback run, which registers the subsystem, flags completion and calls
 * HotFix.HotfixLaunch.Init. The memory streams stay open for the domain and are released by the
 * static Dispose.
 */
using ILRuntime.Mono.Cecil.Pdb;
using ILRuntime.Runtime.Enviorment;
using Melvitor.UnityRex;
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;
using ZalreRen.ClientHelper;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;
using Object = UnityEngine.Object;

namespace ZalreRen.System
{
    /// <summary>
    /// 热更新子系统
    /// </summary>
    public class HotFixSubSystem : RexSubSystem
    {
        /// <summary>
        /// Static, so the one loaded domain is shared by every caller.
        /// </summary>
        public static AppDomain appdomain;
        private static MemoryStream m_hotfixDllMemoryStream;
        private static MemoryStream m_hotfixPdbMemoryStream;


        /// <summary>
        /// Invoked from the matching Unity callbacks below each frame when set; when unset, nothing
        /// runs.
        /// </summary>
        public static Action OnUpdate { get; set; }
        public static Action OnLateUpdate { get; set; }
        public static Action OnFixedUpdate { get; set; }


        public static Action OnApplicationQuitAction { get; set; }

        /// <summary>
        /// 加载 ILRuntime
        /// </summary>
        /// <param name="LoadedFinish"></param>
        /// <returns></returns>
        public IEnumerator LoadILRuntime(Action LoadedFinish)
        {
            NetworkSubSystem netSubSystem = Get<NetworkSubSystem>();
            string Url = "file:///" + Application.streamingAssetsPath;
            if (netSubSystem.Release)
            {
                // In release builds the address is built from the host and port alone, with no
                // scheme added here.
                Url = netSubSystem.HotFixIP + ":" + netSubSystem.HotFixPort + "/StreamingAssets";
            }
            LogHelperClient.Log("HotFixC#Url:" + Url);


            appdomain = new AppDomain();
            {
                UnityWebRequest webRequest = UnityWebRequest.Get(Url + "/HotFix.dll");
                // 发送请求等待响应
                yield return webRequest.SendWebRequest();

                byte[] dll = null;//dll二进制数据
                while (!webRequest.isDone)
                {
                    //下载到90% 的进度
                    float value = Mathf.Clamp01(webRequest.downloadProgress / 0.9f);
                    // A downloadProgress of 0.18 clamps to 0.2 and is shown as 40.
                    Rexes.HotFixProgress.Value = value * 100 / 0.5f;
                    yield return null;
                }
                // On error the progress is forced to 50 and dll stays null.
                if (!string.IsNullOrEmpty(webRequest.error))
                {
                    //错误时 进度条记满100% 其他按正常下载走
                    Rexes.HotFixProgress.Value = 50f;
                    LogHelperClient.Log("Download Error:" + webRequest.error);
                }
                else
                {
                    dll = webRequest.downloadHandler.data;
                }

                webRequest.Dispose();
                webRequest = UnityWebRequest.Get(Url + "/HotFix.pdb");
                // 发送请求等待响应
                yield return webRequest.SendWebRequest();

                byte[] pdb = null;//pdb二进制数据
                while (!webRequest.isDone)
                {
                    //下载到90% 的进度
                    float value = Mathf.Clamp01(webRequest.downloadProgress / 0.9f);
                    //显示的进度值是在 50% 基础上再 加50%
                    Rexes.HotFixProgress.Value = 50f + value * 100 / 0.5f;
                    yield return null;
                }
                if (!string.IsNullOrEmpty(webRequest.error))
                {
                    //错误时 进度条记满100% 其他按正常下载走
                    Rexes.HotFixProgress.Value = 100f;
                    LogHelperClient.Log("Download Error:" + webRequest.error);
                }
                else
                {
                    pdb = webRequest.downloadHandler.data;
                }

                // The assembly is loaded only when both files arrived; the streams are kept in
                // static fields and stay open after loading.
                if (dll != null && pdb != null)
                {
                    m_hotfixDllMemoryStream = new MemoryStream(dll);
                    m_hotfixPdbMemoryStream = new MemoryStream(pdb);

                    appdomain.LoadAssembly(m_hotfixDllMemoryStream, m_hotfixPdbMemoryStream, new PdbReaderProvider());
                }

                webRequest.Dispose();

                // If either file is missing the coroutine ends here, so LoadedFinish never runs,
                // HotFixComplete stays unset and Init is never called.
                if (dll == null || pdb == null)
                    yield break;
            }

            // Delegates and cross-binding adaptors are registered before the finish callback
            // invokes any hot-update code.
            ILRuntimeDelegateHelp.RegisterDelegate(appdomain);
            ILRuntimeAdapterHelp.RegisterCrossBindingAdaptor(appdomain);

            // The debug service on port 56000 starts only in the editor.
            if (Application.isEditor)
                appdomain.DebugService.StartDebugService(56000);

            LoadedFinish?.Invoke();
        }
        public static void Dispose()
        {
            // Calling this before anything has loaded does nothing, since both fields are still
            // null.
            m_hotfixDllMemoryStream?.Dispose();
            m_hotfixPdbMemoryStream?.Dispose();
        }

        protected override void OnSystemAwake()
        {
            base.OnSystemAwake();

            StartCoroutine(LoadILRuntime(OnILRuntimeInitialized));
        }

        private void OnILRuntimeInitialized()
        {
            // The subsystem is registered only after loading succeeded.
            Provide<HotFixSubSystem>(this);
            Rexes.HotFixComplete.Value = true;
            // Calls the static Init of HotFix.HotfixLaunch with no instance and no arguments.
            appdomain.Invoke("HotFix.HotfixLaunch", "Init", null, null);
        }
        void Update()
        {
            OnUpdate?.Invoke();
        }
        void LateUpdate()
        {
            OnLateUpdate?.Invoke();
        }
        void FixedUpdate()
        {
            OnFixedUpdate?.Invoke();
        }

        void OnApplicationQuit()
        {
            OnApplicationQuitAction?.Invoke();
            // A full collection is forced right after the hot-code quit hook runs.
            GC.Collect();
        }
    }
}
