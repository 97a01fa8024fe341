/*
 * Shows or hides a red-dot marker on a RectTransform. The marker prefab is loaded once through
 * Addressables under the key "RedPoint" and cached in a static field; later calls either
 * instantiate it from the cache or toggle an existing RedPointImg child.
 */
using UnityEngine;
using UnityEngine.AddressableAssets;
using static UnityEngine.AddressableAssets.Addressables;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace ZalreRen.ClientHelper
{
    /// <summary>
    /// UI统一帮助类
    /// </summary>
    public static class UIHelper
    {
        /// <summary>
        /// 红点预制体
        /// </summary>
        private static GameObject RedObj;
        /// <summary>
        /// 设置按钮红点
        /// </summary>
        /// <param name="transform"></param>
        /// <param name="isRed"></param>
        /// <param name="pos"></param>
        public static void SetBtnRedPoint(this RectTransform transform, bool isRed, Vector2 pos)
        {
            if (isRed)//红点控制
            {
                if (RedObj == null)
                {
                    // If the load fails nothing is created and RedObj stays null, so the next call
                    // tries again. New markers anchor to the parent's top-right corner with a
                    // centred pivot, so pos is an offset from that corner.
                    LoadAssetAsync<GameObject>("RedPoint").Completed += (AsyncOperationHandle<GameObject> result) =>
                    {
                        if (result.Status != AsyncOperationStatus.Failed)
                        {
                            RedObj = result.Result;
                            var obj = GameObject.Instantiate(RedObj, transform, false).GetComponent<RectTransform>();
                            obj.anchorMin = Vector2.one;
                            obj.anchorMax = Vector2.one;
                            obj.pivot = Vector2.one / 2;
                            obj.anchoredPosition = pos;
                        }
                    };
                }
                else
                {
                    // Passing true also finds an inactive marker, which is shown again instead of
                    // adding a second one.
                    if (transform.GetComponentInChildren<RedPointImg>(true))
                    {
                        transform.GetComponentInChildren<RedPointImg>(true).gameObject.SetActive(isRed);
                        return;
                    }
                    var obj = GameObject.Instantiate(RedObj, transform, false).GetComponent<RectTransform>();
                    obj.anchorMin = Vector2.one;
                    obj.anchorMax = Vector2.one;
                    obj.pivot = Vector2.one / 2;
                    obj.anchoredPosition = pos;
                }
            }
            else
            {
                // Without true only active children are searched; nothing happens when there is no
                // marker.
                transform.GetComponentInChildren<RedPointImg>()?.gameObject.SetActive(isRed);
            }
        }
    }
}
