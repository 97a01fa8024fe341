/*
 * Inventory display helpers: they turn recipe type codes, realm and quality levels, and item type
 * enums into display names, using fixed strings or game configuration, and clone an item with a
 * capped count.
 */
using System;
using UnityEngine;
using ZalreRen.Models;
using ZalreRen.Helpers;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.CoreModels;
using SRDebugger;

namespace ZalreRen.Features
{
    public static class ItemFeatures
    {
        /// <summary>
        /// 炼制类型，1食物，2工具，3药品
        /// </summary>
        public static string GetRecipeTypeString(int type)
        {
            // Codes other than 1, 2 and 3 give an empty label.
            switch (type)
            {
                case 1:
                    return "食物";
                case 2:
                    return "工具";
                case 3:
                    return "药品";
                default:
                    return "";
            }
        }
        /// <summary>
        /// 获取大境界
        /// </summary>
        public static string GetRealmString(int realm)
        {
            return Melvitor.Collections.ArrayHelper.GetIListItemMinMax(GameConfigInfo.Default.LvNameInfo.Main, realm);
        }
        /// <summary>
        /// 品阶描述
        /// </summary>
        /// <param name="Lv">品阶对应等级</param>
        public static string GetQualityString(int Lv)
        {
            return Melvitor.Collections.ArrayHelper.GetIListItemMinMax(GameConfigInfo.Default.QualityNameInfo, Lv);
        }
        public static string GetItemTypeString(ItemType type)
        {
            var typeInfo = EnumDataHelper.GetDataByEnumValue<InventoryItemTypeInfo>(type);
            // When no type info is registered for the enum value, an empty name is returned.
            if (typeInfo == null)
            {
                return "";
            }

            return typeInfo.Name;
        }

        /// <summary>
        /// 分割物品数量
        /// </summary>
        public static PlayerInventoryItem SplitItems(PlayerInventoryItem item, int count)
        {
            if (item == null)
            {
                return null;
            }
            // The requested count is capped at the stack size, so item.Count 5 with count 8 yields
            // a clone holding 5. The original's Count is not reduced here.
            if (count > item.Count)
            {
                count = item.Count;
            }
            PlayerInventoryItem cloneItem = Melvitor.ObjectType.Clone(item);
            cloneItem.Count = count;
            return cloneItem;
        }

    }
}
