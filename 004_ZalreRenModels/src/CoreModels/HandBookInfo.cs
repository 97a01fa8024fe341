/*
 * Holds one handbook entry from configuration data: string keys to a monster, a recipe and an
 * item, plus lists of collect places, drop rewards, rewards and icons. The three Get methods
 * resolve those keys through DataStorage. The static helpers in the Utility region read, write,
 * clone, compare and exchange an entry. They all use the same node keys, which equal the field
 * names, and they handle the fields in the same order. Renaming a field therefore means changing
 * its key in every helper, or stored data will no longer match.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.MonsterModel;


namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 图鉴信息
    /// </summary>
    public class HandBookInfo
    {
        /// <summary>
        /// 关联怪物
        /// </summary>
        public string Monster;
        /// <summary>
        /// 关联配方
        /// </summary>
        public string Recipe;
        /// <summary>
        /// 图鉴类型
        /// </summary>
        public HandBookType Type;
        /// <summary>
        /// 关联道具
        /// </summary>
        public string Inventory;
        /// <summary>
        /// 采集地点
        /// </summary>
        public List<CollectPlaceInfo> CollectPlace = new List<CollectPlaceInfo>();
        /// <summary>
        /// 介绍/获得方式
        /// </summary>
        public string Introduction;
        /// <summary>
        /// 击杀奖励
        /// </summary>
        public List<String> DropReward = new List<string>();
        /// <summary>
        /// 图集奖励
        /// </summary>
        public List<ZalreRen.Models.InventoryModels.PlayerInventoryItem> Reward = new List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>();
        /// <summary>
        /// 细分类
        /// </summary>
        public string TypeSmall;
        /// <summary>
        /// 局内展示
        /// </summary>
        public List<MonsterIconInfo> IconShow = new List<MonsterIconInfo>();
        /// <summary>
        /// 界面A标题名称
        /// </summary>
        public string TitleName;
        /// <summary>
        /// 取其他配置表数据的key
        /// </summary>
        public string ExId;
        /// <summary>
        /// 怪物图标大小
        /// </summary>
        public int MonsterScale;

        /// <summary>
        /// get相关配置MonsterInfo数据
        /// </summary>
        /// <returns></returns>
        public MonsterInfo GetMonsterObject()
        {
            // Looks up the Monster key in DataStorage; the `as` cast returns null instead of
            // throwing when the stored object is not a MonsterInfo.
            return DataStorage.GetObject(Monster, typeof(MonsterInfo)) as MonsterInfo;
        }

        /// <summary>
        /// get相关配置RecipeInfo数据
        /// </summary>
        /// <returns></returns>
        public RecipeModel.RecipeInfo GetRecipeObject()
        {
            // Same lookup keyed by Recipe; the result is null if the stored object is not a
            // RecipeInfo.
            return DataStorage.GetObject(Recipe, typeof(RecipeModel.RecipeInfo)) as RecipeModel.RecipeInfo;
        }

        /// <summary>
        /// get相关配置InventoryItemInfo数据
        /// </summary>
        /// <returns></returns>
        public InventoryModels.InventoryItemInfo GetInventoryObject()
        {
            // Same lookup keyed by Inventory; the result is null if the stored object is not an
            // InventoryItemInfo.
            return DataStorage.GetObject(Inventory, typeof(InventoryModels.InventoryItemInfo)) as InventoryModels.InventoryItemInfo;
        }

        #region Utility
        /// <summary>
        /// Builds a fresh entry from a reader node and returns it as object, so callers must cast
        /// the result back to HandBookInfo.
        /// </summary>
        public static object ReadHandBookInfo(IDataReader reader)
        {
            HandBookInfo value = new HandBookInfo();
            value.Monster = reader.Node("Monster").ReadString();
            value.Recipe = reader.Node("Recipe").ReadString();
            // ReadEnum returns an object, so it is cast to HandBookType here.
            value.Type = (HandBookType)reader.Node("Type").ReadEnum(typeof(HandBookType));
            value.Inventory = reader.Node("Inventory").ReadString();
            // Each array item is appended to the list made by the field initializer, so an empty
            // array gives an empty list rather than null.
            foreach (IDataReader itemReader in reader.Nodes("CollectPlace"))
            {
                // Nested elements are handed to the element type's own reader, which gets the
                // item's sub-reader.
                value.CollectPlace.Add((CollectPlaceInfo)CoreModelFormatter.CollectPlaceInfoTypeInfo.Read(itemReader));
            }
            value.Introduction = reader.Node("Introduction").ReadString();
            foreach (IDataReader itemReader in reader.Nodes("DropReward"))
            {
                value.DropReward.Add(itemReader.ReadString());
            }
            foreach (IDataReader itemReader in reader.Nodes("Reward"))
            {
                value.Reward.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(itemReader));
            }
            value.TypeSmall = reader.Node("TypeSmall").ReadString();
            foreach (IDataReader itemReader in reader.Nodes("IconShow"))
            {
                value.IconShow.Add((MonsterIconInfo)CoreModelFormatter.MonsterIconInfoTypeInfo.Read(itemReader));
            }
            value.TitleName = reader.Node("TitleName").ReadString();
            value.ExId = reader.Node("ExId").ReadString();
            // MonsterScale is the only numeric field and is read as a 32-bit integer.
            value.MonsterScale = reader.Node("MonsterScale").ReadInt32();
            return value;
        }

        /// <summary>
        /// Writes the fields under the same keys and in the same order that ReadHandBookInfo reads
        /// them.
        /// </summary>
        public static void WriteHandBookInfo(IDataWriter writer, object value)
        {
            HandBookInfo vl = (HandBookInfo)value;
            // A null value writes nothing at all, not even empty nodes.
            if (vl == null)
            {
                return;
            }
            writer.Node("Monster").WriteString(vl.Monster);
            writer.Node("Recipe").WriteString(vl.Recipe);
            writer.Node("Type").WriteEnum(vl.Type);
            writer.Node("Inventory").WriteString(vl.Inventory);
            if (vl.CollectPlace != null)
            {
                // The array is opened with the list's count, then one Item() is written per
                // element and Finish closes it. The count and the number of items match because
                // every element of the list is written.
                IDataArrayWriter arrayWriterad = writer.Nodes("CollectPlace", vl.CollectPlace.Count);
                foreach (CollectPlaceInfo item in vl.CollectPlace)
                {
                    CoreModelFormatter.CollectPlaceInfoTypeInfo.Write(arrayWriterad.Item(), item);
                }
                arrayWriterad.Finish();
            }
            else
            {
                // A null list is written as a zero-length array, so it reads back as an empty
                // list, just like an empty one.
                writer.Nodes("CollectPlace", 0).Finish();
            }
            writer.Node("Introduction").WriteString(vl.Introduction);
            if (vl.DropReward != null)
            {
                IDataArrayWriter arrayWriterad = writer.Nodes("DropReward", vl.DropReward.Count);
                foreach (String item in vl.DropReward)
                {
                    arrayWriterad.Item().WriteString(item);
                }
                arrayWriterad.Finish();
            }
            else
            {
                writer.Nodes("DropReward", 0).Finish();
            }
            if (vl.Reward != null)
            {
                IDataArrayWriter arrayWriterad = writer.Nodes("Reward", vl.Reward.Count);
                foreach (ZalreRen.Models.InventoryModels.PlayerInventoryItem item in vl.Reward)
                {
                    Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(arrayWriterad.Item(), item);
                }
                arrayWriterad.Finish();
            }
            else
            {
                writer.Nodes("Reward", 0).Finish();
            }
            writer.Node("TypeSmall").WriteString(vl.TypeSmall);
            if (vl.IconShow != null)
            {
                IDataArrayWriter arrayWriterad = writer.Nodes("IconShow", vl.IconShow.Count);
                foreach (MonsterIconInfo item in vl.IconShow)
                {
                    CoreModelFormatter.MonsterIconInfoTypeInfo.Write(arrayWriterad.Item(), item);
                }
                arrayWriterad.Finish();
            }
            else
            {
                writer.Nodes("IconShow", 0).Finish();
            }
            writer.Node("TitleName").WriteString(vl.TitleName);
            writer.Node("ExId").WriteString(vl.ExId);
            writer.Node("MonsterScale").WriteInt32(vl.MonsterScale);
        }

        /// <summary>
        /// Copies source into target, or into a new entry when target is null. The list fields of
        /// both entries are expected to be non-null, as the field initializers make them.
        /// </summary>
        public static object CloneHandBookInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // With a null source, autoNew picks between an empty new entry and null. A
                // supplied target is then left untouched.
                if(autoNew)
                {
                    return new HandBookInfo();
                }
                else
                {
                    return null;
                }
            }
            HandBookInfo vl = (HandBookInfo)source;
            // Reusing target keeps the caller's object identity. Every field below is overwritten,
            // so nothing from its old contents remains.
            HandBookInfo value = target != null ? (HandBookInfo)target : new HandBookInfo();
            value.Monster = vl.Monster;
            value.Recipe = vl.Recipe;
            value.Type = vl.Type;
            value.Inventory = vl.Inventory;
            // Clearing first keeps the target's old items from surviving. For example, a target
            // with 3 places cloned from a source with 1 ends up with exactly 1.
            value.CollectPlace.Clear();
            foreach (CollectPlaceInfo item in vl.CollectPlace)
            {
                // Each nested element is cloned with a null target, so target and source do not
                // share element objects.
                value.CollectPlace.Add((CollectPlaceInfo)CoreModelFormatter.CollectPlaceInfoTypeInfo.Clone(item, null, autoNew));
            }
            value.Introduction = vl.Introduction;
            value.DropReward.Clear();
            foreach (String item in vl.DropReward)
            {
                // Strings are immutable, so adding the same references is enough for an
                // independent copy.
                value.DropReward.Add(item);
            }
            value.Reward.Clear();
            foreach (ZalreRen.Models.InventoryModels.PlayerInventoryItem item in vl.Reward)
            {
                value.Reward.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item, null, autoNew));
            }
            value.TypeSmall = vl.TypeSmall;
            value.IconShow.Clear();
            foreach (MonsterIconInfo item in vl.IconShow)
            {
                value.IconShow.Add((MonsterIconInfo)CoreModelFormatter.MonsterIconInfoTypeInfo.Clone(item, null, autoNew));
            }
            value.TitleName = vl.TitleName;
            value.ExId = vl.ExId;
            value.MonsterScale = vl.MonsterScale;
            return value;
        }

        /// <summary>
        /// Two nulls are equal and one null is not. After that, the fields are compared in
        /// declaration order and the first mismatch returns false.
        /// </summary>
        public static bool ObjectEqualsHandBookInfo(object obj1, object obj2)
        {
            HandBookInfo value1 = (HandBookInfo)obj1;
            HandBookInfo value2 = (HandBookInfo)obj2;
            if(value1 == null && value2 == null)
            {
                return true;
            }
            else if (value1 == null || value2 == null)
            {
                return false;
            }
            // String operands make != an ordinal value comparison, not a reference comparison.
            if (value1.Monster != value2.Monster)
                return false;
            if (value1.Recipe != value2.Recipe)
                return false;
            if (value1.Type != value2.Type)
                return false;
            if (value1.Inventory != value2.Inventory)
                return false;
            // Lists compare by count first, then index by index, so order matters. DropReward
            // ["a","b"] versus ["b","a"] fails at index 0.
            if (value1.CollectPlace.Count != value2.CollectPlace.Count)
                return false;
            for (int i = 0; i < value1.CollectPlace.Count; i++)
            {
                if (!CoreModelFormatter.CollectPlaceInfoTypeInfo.ObjectEquals(value1.CollectPlace[i], value2.CollectPlace[i]))
                    return false;
            }
            if (value1.Introduction != value2.Introduction)
                return false;
            if (value1.DropReward.Count != value2.DropReward.Count)
                return false;
            for (int i = 0; i < value1.DropReward.Count; i++)
            {
                if (value1.DropReward[i] != value2.DropReward[i])
                    return false;
            }
            if (value1.Reward.Count != value2.Reward.Count)
                return false;
            for (int i = 0; i < value1.Reward.Count; i++)
            {
                if (!Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(value1.Reward[i], value2.Reward[i]))
                    return false;
            }
            if (value1.TypeSmall != value2.TypeSmall)
                return false;
            if (value1.IconShow.Count != value2.IconShow.Count)
                return false;
            for (int i = 0; i < value1.IconShow.Count; i++)
            {
                if (!CoreModelFormatter.MonsterIconInfoTypeInfo.ObjectEquals(value1.IconShow[i], value2.IconShow[i]))
                    return false;
            }
            if (value1.TitleName != value2.TitleName)
                return false;
            if (value1.ExId != value2.ExId)
                return false;
            if (value1.MonsterScale != value2.MonsterScale)
                return false;
            return true;
        }

        /// <summary>
        /// Passes each field through the exchange under its key name and stores whatever comes
        /// back. The returned value must match the field's type or the cast throws.
        /// </summary>
        public static void ExchangeHandBookInfo(object obj, IExchange ex)
        {
            HandBookInfo vl = (HandBookInfo)obj;
            if (vl == null)
            {
                return;
            }
            vl.Monster = (string)ex.Exchange("Monster", vl.Monster);
            vl.Recipe = (string)ex.Exchange("Recipe", vl.Recipe);
            vl.Type = (HandBookType)ex.Exchange("Type", vl.Type);
            vl.Inventory = (string)ex.Exchange("Inventory", vl.Inventory);
            // List fields take the returned reference, so the entry may end up holding a different
            // list object than before.
            vl.CollectPlace = (List<CollectPlaceInfo>)ex.Exchange("CollectPlace", vl.CollectPlace);
            vl.Introduction = (string)ex.Exchange("Introduction", vl.Introduction);
            vl.DropReward = (List<String>)ex.Exchange("DropReward", vl.DropReward);
            vl.Reward = (List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange("Reward", vl.Reward);
            vl.TypeSmall = (string)ex.Exchange("TypeSmall", vl.TypeSmall);
            vl.IconShow = (List<MonsterIconInfo>)ex.Exchange("IconShow", vl.IconShow);
            vl.TitleName = (string)ex.Exchange("TitleName", vl.TitleName);
            vl.ExId = (string)ex.Exchange("ExId", vl.ExId);
            // The result is unboxed to int, so the exchange must return a boxed int for this key.
            vl.MonsterScale = (int)ex.Exchange("MonsterScale", vl.MonsterScale);
        }
        #endregion

    }
}
