/*
 * Loads sprites, animation clips and other assets through Addressables, and turns game data such
 * as item quality, element, item tag and skill type into asset keys. Most sprite getters pass a
 * key, sometimes built by a path helper, to LoadAssetAsyncSprite. That method hands the asset to a
 * callback once loading finishes, or null if loading fails. No load handle is kept; a loaded
 * sprite is released by passing it back to ReleaseAssetSprite. WaitMapDataLoad wraps a single load
 * in a yield instruction so a coroutine can wait for it.
 */
using System;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using ZalreRen.Helpers;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.ClientHelper
{
    /// <summary>
    /// 资源加载相关帮助类
    /// </summary>
    public class ResHelper
    {
        /// <summary>
        /// 获取图片资源 异步
        /// </summary>
        public static void LoadAssetAsyncSprite(string path, Action<Sprite> action)
        {
            // A null or empty key returns before loading. The callback is then never called, so
            // the caller gets neither a sprite nor null.
            if (string.IsNullOrEmpty(path))
                return;

            Addressables.LoadAssetAsync<Sprite>(path).Completed += result =>
            {
                // On failure the callback still runs with null, so callers must handle a missing
                // sprite.
                if (result.Status == AsyncOperationStatus.Failed)
                {
                    action(null);
                    return;
                }

                action(result.Result);
            };
        }

        /// <summary>
        /// 释放图片资源
        /// </summary>
        public static void ReleaseAssetSprite(Sprite sp)
        {
            // Releases by asset object rather than by handle, so sp should be a sprite obtained
            // from these loaders.
            Addressables.Release(sp);
        }

        /// <summary>
        /// 获取动画资源 异步
        /// </summary>
        public static void LoadAssetAsyncAnimationClip(string path, Action<AnimationClip> action)
        {
            // There is no empty-key check here, so a null or empty path goes straight to
            // Addressables. A failed load still reports null.
            Addressables.LoadAssetAsync<AnimationClip>(path).Completed += result =>
            {
                if (result.Status == AsyncOperationStatus.Failed)
                {
                    action(null);
                    return;
                }

                action(result.Result);
            };
        }


        /// <summary>
        /// 获取装备或掉落物资源路径
        /// </summary>
        public static string GetItemIconResPath(string path)
        {
            // Both replacements apply to every occurrence: "ui/item/sword" becomes "UI/item/sword"
            // and then "sword". Keys without these parts pass through unchanged, and a null path
            // throws.
            path = path.Replace("ui/", "UI/");
            path = path.Replace("UI/item/", "");
            return path;
        }
        public static void GetItemIconRes(string path, Action<Sprite> action)
        {
            LoadAssetAsyncSprite(GetItemIconResPath(path), action);
        }

        /// <summary>
        /// 获取物品品质底图资源路径
        /// </summary>
        public static string GetItemQualityBgResPath(int quality)
        {
            // Quality counts from 1: quality 3 gives gg_quality_2, while quality 1, 0 or any
            // negative value all give gg_quality_0.
            var index = quality - 1;
            if (index < 0)
            {
                index = 0;
            }
            return $"gg_quality_{index}";
        }

        /// <summary>
        /// 物品品质图路径
        /// </summary>
        public static string GetItemQualityMarkResPath(int quality)
        {
            // The quality is appended after a literal 0 and is not padded: 2 gives tips_pj02, and
            // 10 gives tips_pj010.
            return GetItemIconResPath("tips_pj0" + quality.ToString());
        }
        public static void GetItemQualityRes(int quality, Action<Sprite> action)
        {
            LoadAssetAsyncSprite(GetItemQualityBgResPath(quality), action);
        }
        public static void GetItemQualityIcon(int quality, Action<Sprite> action)
        {
            LoadAssetAsyncSprite(GetItemIconResPath("tips_pj0" + quality.ToString()), action);
        }
        public static void GetGongFaQualityIcon(int quality, Action<Sprite> action)
        {
            LoadAssetAsyncSprite(GetItemIconResPath("ZPXF_TB0" + quality.ToString()), action);
        }
        /// <summary>
        /// 根据物品五行类型
        /// </summary>
        public static void GetEleIconResPath(int ele, Action<Sprite> action)
        {
            // Loads the sprite keyed gg_ele_ plus the element number (3 loads gg_ele_3) and
            // returns no path.
            LoadAssetAsyncSprite(GetItemIconResPath("gg_ele_" + ele), action);
        }


        /// <summary>
        /// 获取材料资源
        /// </summary>
        public static void GetMaterial(string path, Action<Sprite> action)
        {
            LoadAssetAsyncSprite(path, action);
        }

        /// <summary>
        /// 获取怪物资源
        /// </summary>
        public static void GetMonster(string path, Action<Sprite> action)
        {
            LoadAssetAsyncSprite(path, action);
        }

        /// <summary>
        /// 获取物品类型图标
        /// </summary>
        public static string GetItemTypeIconPath(ItemType type)
        {
            // The key is the enum member's name. A value with no named member formats as its
            // number instead.
            return $"{type}";
        }

        public static void GetItemTipTypeIcon(ItemType type, Action<Sprite> action)
        {
            LoadAssetAsyncSprite($"{type}", action);
        }

        public static void GetItemTipTypeIcon(string path, Action<Sprite> action)
        {
            LoadAssetAsyncSprite(path, action);
        }

        /// <summary>
        /// 获取物品分类图标
        /// </summary>
        public static void GetItemTipClassifyIcon(ItemTag type, Action<Sprite> action)
        {
            // When no config matches the tag, the null icon makes LoadAssetAsyncSprite return
            // early, and the callback is never called.
            var config = EnumDataHelper.GetDataByEnumValue<InventoryItemTypeInfo>(type);
            LoadAssetAsyncSprite(config?.Icon, action);
        }

        /// <summary>
        /// 获得头像
        /// </summary>
        public static void GetHeadIcon(string Icon, Action<Sprite> action)
        {
            LoadAssetAsyncSprite(Icon, action);
        }

        /// <summary>
        /// 获得Buff图标
        /// </summary>
        public static void GetBuffIcon(string Icon, Action<Sprite> action)
        {
            LoadAssetAsyncSprite(Icon, action);
        }

        /// <summary>
        /// 获得技能图标
        /// </summary>
        public static void GetSkillIcon(string Icon, Action<Sprite> action)
        {
            LoadAssetAsyncSprite(Icon, action);
        }


        /// <summary>
        /// 获的属性图标
        /// </summary>
        public static void GetAttrIcon(string Icon, Action<Sprite> action)
        {
            LoadAssetAsyncSprite(Icon, action);
        }

        /// <summary>
        /// 获得招式特效图片
        /// </summary>
        public static void GetSkillEffect(string effectPath, Action<Sprite> action)
        {
            LoadAssetAsyncSprite(effectPath, action);
        }

        /// <summary>
        /// 获得招式特效路径
        /// </summary>
        public static string GetSkillEffectPath(string effect)
        {
            return $"SkillEffect/{effect}";
        }

        /// <summary>
        /// 获取战斗人物图片
        /// </summary>
        public static void GetFightRoleImg(string role, Action<Sprite> action)
        {
            LoadAssetAsyncSprite(role, action);
        }

        /// <summary>
        /// 获取半身头像资源
        /// </summary>
        public static string GetNpcHalfImg(string path)
        {
            return path;
        }

        /// <summary>
        /// 获得Ui特效路径
        /// </summary>
        public static string GetUiEffectResPath(string name)
        {
            return $"EffectUi/{name}";
        }

        /// <summary>
        /// 获取战斗飘字图片
        /// </summary>
        public static void GetFightFloatImgResPath(string name, Action<Sprite> action)
        {
            LoadAssetAsyncSprite(name, action);
        }

        /// <summary>
        /// 获得怪物头顶的标记图片
        /// </summary>
        public static void GetMonsterTipTypeIcon(string icon, Action<Sprite> action)
        {
            // A null icon becomes an empty key, which also ends in an early return with no
            // callback.
            LoadAssetAsyncSprite(icon ?? "", action);
        }
        /// <summary>
        /// Types 0 to 3 each have their own background key. Any other value, including 4, falls
        /// back to BB_kuan00.
        /// </summary>
        public static string GetSkillXinFaBg(int type)
        {
            // 0 主动 1 被动 2法宝 3上阵带领 4学习界面卡
            return type switch
            {
                0=> "ZP_JN01",
                1=> "ZP_JN02",
                2=> "ZP_JN03",
                3=> "ZP_STDK",
                _ => "BB_kuan00",
            };
        }

        /// <summary>
        /// 地图数据加载等待类
        /// </summary>
        public class WaitMapDataLoad<T> : CustomYieldInstruction
        {
            /// <summary>
            /// Set from the Addressables completion callback. Unity polls keepWaiting each frame,
            /// so the waiting coroutine resumes once this turns true.
            /// </summary>
            private bool isLoadComplete = false;
            /// <summary>
            /// 加载中
            /// </summary>
            public override bool keepWaiting
            {
                get
                {
                    return !isLoadComplete;
                }
            }
            public WaitMapDataLoad(string path, Action<T> action)
            {
                // The load starts as soon as the instruction is constructed. On failure, action is
                // skipped but waiting still ends, so the coroutine resumes without data.
                Addressables.LoadAssetAsync<T>(path).Completed += result =>
                {
                    if (result.Status == AsyncOperationStatus.Failed)
                    {
                        isLoadComplete = true;
                        return;
                    }
                    action(result.Result);
                    isLoadComplete = true;
                };
            }
        }
    }
}
