/*
 * Starts an Addressables load of a Sprite by key and attaches the caller's handler to the
 * operation's Completed event, so the handler gets the finished handle whether the load succeeded
 * or failed.
 */
using System;
using UnityEngine;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.ResourceManagement.ResourceProviders;

namespace ZalreRen.AddressablesHelper
{
    public static class AddressablesHelper
    {
        /// <summary>
        /// 加载图片
        /// </summary>
        /// <param name="key">路径</param>
        /// <param name="Completed">加载完成回调</param>
        public static void LoadAssetSprite(string key, Action<AsyncOperationHandle<Sprite>> Completed) =>
            UnityEngine.AddressableAssets.Addressables.LoadAssetAsync<Sprite>(key).Completed += Completed;
    }
}
