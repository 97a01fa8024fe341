/*
 * Holds one city's configuration record and the static routines that read it from and write it to
 * Melvitor data nodes, deep-clone it, compare it and pass it through an IExchange. Read and Write
 * handle the same twelve node names in declaration order, and the three list fields are stored as
 * counted arrays. Clone, ObjectEquals and Exchange visit the fields in that same order. QuestPool
 * and the shop pool cells are handled by their own formatter type infos, not here. The OpenPost
 * and OwerCharacter strings are keys that the instance helpers resolve through
 * Melvitor.DataStorage.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;

namespace ZalreRen.Models.CityModel
{
    /// <summary>
    /// 每座城市信息
    /// </summary>
    public class CityInfo
    {
        // 城市名
        public string Name;
        // 招募池类型
        public QuestPoolInfo QuestPool;
        // 城市介绍
        public string CityIntroduce;
        // 开启任务
        public string OpenPost;
        // 最大等级
        public int MaxLv;
        // 随机商店池子
        public List<CityShopPoolCell> ShopPool = new List<CityShopPoolCell>();
        // 本城随商阁三商品组
        public List<CityShopItemGroupPoolCell> CitySpecShopItemGroupPool = new List<CityShopItemGroupPoolCell>();
        // 开启切磋
        public int OpenChallenge;
        // 花语角色
        public List<string> FlowerCharacters = new List<string>();
        // 繁荣度图标
        public string CityProsperousNameIcon;
        // 城市所有者
        public string OwerCharacter;
        // 全局繁荣度3000以上提示
        public string Prosperousinfo;

        /// <summary>
        /// Resolves OpenPost as a key in Melvitor.DataStorage; the "as" cast yields null when nothing
        /// is stored under the key or the stored object is not a QuestInfo.
        /// </summary>
        public QuestInfo GetOpenPostObject()
        {
            return Melvitor.DataStorage.GetObject(OpenPost, typeof(QuestInfo)) as ZalreRen.Models.QuestModels.QuestInfo;
        }
        /// <summary>
        /// Looks up the OwerCharacter key in Melvitor.DataStorage as a CharacterInfo; the as cast
        /// gives null when the lookup returns null or an object of another type, so callers must
        /// check the result.
        /// </summary>
        public CharacterInfo GetOwerCharacterObject()
        {
            return Melvitor.DataStorage.GetObject(OwerCharacter, typeof(CharacterInfo)) as ZalreRen.Models.CoreModels.CharacterInfo;
        }
        /// <summary>
        /// Builds a fresh CityInfo by reading each field from the child node of the same name that
        /// WriteCityInfo emits; if a name changes on only one side, the other no longer finds the
        /// node and the round trip breaks.
        /// </summary>
        public static object ReadCityInfo(Melvitor.IDataReader reader)
        {
            CityInfo value = new CityInfo();
            value.Name = Melvitor.ObjectType.ReadString(reader.Node("Name"));
            // QuestPool is a nested record, so parsing is delegated to the quest model formatter's
            // type info and the result is cast back to QuestPoolInfo.
            value.QuestPool = (QuestPoolInfo)ZalreRen.Models.QuestModels.QuestModelFormatter.QuestPoolInfoTypeInfo.Read(reader.Node("QuestPool"));
            value.CityIntroduce = Melvitor.ObjectType.ReadString(reader.Node("CityIntroduce"));
            value.OpenPost = Melvitor.ObjectType.ReadString(reader.Node("OpenPost"));
            value.MaxLv = Melvitor.ObjectType.ReadInt32(reader.Node("MaxLv"));
            // Each child under ShopPool becomes one cell, appended to the list made by the field
            // initializer; when the enumeration yields no children the list stays empty rather
            // than null.
            foreach (IDataReader tempReader in reader.Nodes("ShopPool"))
            {
                value.ShopPool.Add((CityShopPoolCell)CityModelFormatter.CityShopPoolCellTypeInfo.Read(tempReader));
            }
            foreach (IDataReader tempReader in reader.Nodes("CitySpecShopItemGroupPool"))
            {
                value.CitySpecShopItemGroupPool.Add((CityShopItemGroupPoolCell)CityModelFormatter.CityShopItemGroupPoolCellTypeInfo.Read(tempReader));
            }
            value.OpenChallenge = Melvitor.ObjectType.ReadInt32(reader.Node("OpenChallenge"));
            foreach (IDataReader tempReader in reader.Nodes("FlowerCharacters"))
            {
                value.FlowerCharacters.Add(Melvitor.ObjectType.ReadString(tempReader));
            }
            value.CityProsperousNameIcon = Melvitor.ObjectType.ReadString(reader.Node("CityProsperousNameIcon"));
            value.OwerCharacter = Melvitor.ObjectType.ReadString(reader.Node("OwerCharacter"));
            value.Prosperousinfo = Melvitor.ObjectType.ReadString(reader.Node("Prosperousinfo"));
            return value;
        }
        /// <summary>
        /// Emits a CityInfo as named child nodes matching ReadCityInfo; a null value returns before
        /// anything is written to the writer.
        /// </summary>
        public static void WriteCityInfo(Melvitor.IDataWriter writer, object value)
        {
            CityInfo tempValue = (CityInfo)value;
            if (tempValue == null)
                return;
            Melvitor.ObjectType.WriteString(writer.Node("Name"), tempValue.Name);
            ZalreRen.Models.QuestModels.QuestModelFormatter.QuestPoolInfoTypeInfo.Write(writer.Node("QuestPool"), tempValue.QuestPool);
            Melvitor.ObjectType.WriteString(writer.Node("CityIntroduce"), tempValue.CityIntroduce);
            Melvitor.ObjectType.WriteString(writer.Node("OpenPost"), tempValue.OpenPost);
            Melvitor.ObjectType.WriteInt32(writer.Node("MaxLv"), tempValue.MaxLv);
            // A null list is written as an array of zero items instead of being skipped, so
            // ReadCityInfo reads back an empty list and null and empty end up the same after a
            // round trip.
            if (tempValue.ShopPool != null)
            {
                // The item count is declared before any item is written, and it comes from the
                // same list the loop then walks with one Item() per element, with Finish() closing
                // the array.
                var arrayWriter = writer.Nodes("ShopPool", tempValue.ShopPool.Count);
                foreach (CityShopPoolCell tempInfo in tempValue.ShopPool)
                {
                    CityModelFormatter.CityShopPoolCellTypeInfo.Write(arrayWriter.Item(), tempInfo);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("ShopPool", 0).Finish();
            }
            if (tempValue.CitySpecShopItemGroupPool != null)
            {
                var arrayWriter = writer.Nodes("CitySpecShopItemGroupPool", tempValue.CitySpecShopItemGroupPool.Count);
                foreach (CityShopItemGroupPoolCell tempInfo in tempValue.CitySpecShopItemGroupPool)
                {
                    CityModelFormatter.CityShopItemGroupPoolCellTypeInfo.Write(arrayWriter.Item(), tempInfo);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("CitySpecShopItemGroupPool", 0).Finish();
            }
            Melvitor.ObjectType.WriteInt32(writer.Node("OpenChallenge"), tempValue.OpenChallenge);
            if (tempValue.FlowerCharacters != null)
            {
                var arrayWriter = writer.Nodes("FlowerCharacters", tempValue.FlowerCharacters.Count);
                foreach (string tempInfo in tempValue.FlowerCharacters)
                {
                    Melvitor.ObjectType.WriteString(arrayWriter.Item(), tempInfo);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("FlowerCharacters", 0).Finish();
            }
            Melvitor.ObjectType.WriteString(writer.Node("CityProsperousNameIcon"), tempValue.CityProsperousNameIcon);
            Melvitor.ObjectType.WriteString(writer.Node("OwerCharacter"), tempValue.OwerCharacter);
            Melvitor.ObjectType.WriteString(writer.Node("Prosperousinfo"), tempValue.Prosperousinfo);
        }
        /// <summary>
        /// Deep-copies source into target, or into a new CityInfo when target is null, and returns
        /// the object it filled. A null source gives a new empty CityInfo when autoNew is true and
        /// null when it is false.
        /// </summary>
        public static object CloneCityInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new CityInfo();
                else
                    return null;
            }
            CityInfo tempSource = (CityInfo)source;
            // A supplied target is overwritten in place, so anything holding a reference to it
            // sees the copied values.
            CityInfo tempTarget = target != null ? (CityInfo)target : new CityInfo();
            tempTarget.Name = tempSource.Name;
            // Nested records are cloned with a null target, so the target's current QuestPool
            // instance is not passed to the clone call; autoNew is passed through unchanged.
            tempTarget.QuestPool = (QuestPoolInfo)ZalreRen.Models.QuestModels.QuestModelFormatter.QuestPoolInfoTypeInfo.Clone(tempSource.QuestPool, null, autoNew);
            tempTarget.CityIntroduce = tempSource.CityIntroduce;
            tempTarget.OpenPost = tempSource.OpenPost;
            tempTarget.MaxLv = tempSource.MaxLv;
            // Lists are cleared and refilled, not replaced, so the target keeps its own list
            // objects. For example, a target ShopPool of three cells and a source of one ends with
            // a single cloned cell.
            tempTarget.ShopPool.Clear();
            foreach (var tempInfo in tempSource.ShopPool)
            {
                tempTarget.ShopPool.Add((CityShopPoolCell)CityModelFormatter.CityShopPoolCellTypeInfo.Clone(tempInfo, null, autoNew));
            }
            tempTarget.CitySpecShopItemGroupPool.Clear();
            foreach (var tempInfo in tempSource.CitySpecShopItemGroupPool)
            {
                tempTarget.CitySpecShopItemGroupPool.Add((CityShopItemGroupPoolCell)CityModelFormatter.CityShopItemGroupPoolCellTypeInfo.Clone(tempInfo, null, autoNew));
            }
            tempTarget.OpenChallenge = tempSource.OpenChallenge;
            tempTarget.FlowerCharacters.Clear();
            foreach (var tempInfo in tempSource.FlowerCharacters)
            {
                // The strings are added as they are; .NET strings are immutable, so sharing them
                // does not tie the two objects together.
                tempTarget.FlowerCharacters.Add(tempInfo);
            }
            tempTarget.CityProsperousNameIcon = tempSource.CityProsperousNameIcon;
            tempTarget.OwerCharacter = tempSource.OwerCharacter;
            tempTarget.Prosperousinfo = tempSource.Prosperousinfo;
            return tempTarget;
        }
        /// <summary>
        /// Compares two CityInfo objects field by field and returns false at the first difference;
        /// two nulls count as equal and a single null does not.
        /// </summary>
        public static bool ObjectEqualsCityInfo(object obj1, object obj2)
        {
            CityInfo temp1 = (CityInfo)obj1;
            CityInfo temp2 = (CityInfo)obj2;
            if (temp1 == null && temp2 == null)
                return true;
            else if (temp1 == null || temp2 == null)
                return false;
            // String fields use the string != operator, which compares by value rather than by
            // reference.
            if (temp1.Name != temp2.Name)
                return false;
            if (!ZalreRen.Models.QuestModels.QuestModelFormatter.QuestPoolInfoTypeInfo.ObjectEquals(temp1.QuestPool, temp2.QuestPool))
                return false;
            if (temp1.CityIntroduce != temp2.CityIntroduce)
                return false;
            if (temp1.OpenPost != temp2.OpenPost)
                return false;
            if (temp1.MaxLv != temp2.MaxLv)
                return false;
            // Counts are checked before the positional loop, which also keeps every index within
            // range of temp2's list.
            if (temp1.ShopPool.Count != temp2.ShopPool.Count)
                return false;
            for (int i = 0; i < temp1.ShopPool.Count; i++)
            {
                if (!CityModelFormatter.CityShopPoolCellTypeInfo.ObjectEquals(temp1.ShopPool[i], temp2.ShopPool[i]))
                    return false;
            }
            if (temp1.CitySpecShopItemGroupPool.Count != temp2.CitySpecShopItemGroupPool.Count)
                return false;
            for (int i = 0; i < temp1.CitySpecShopItemGroupPool.Count; i++)
            {
                if (!CityModelFormatter.CityShopItemGroupPoolCellTypeInfo.ObjectEquals(temp1.CitySpecShopItemGroupPool[i], temp2.CitySpecShopItemGroupPool[i]))
                    return false;
            }
            if (temp1.OpenChallenge != temp2.OpenChallenge)
                return false;
            if (temp1.FlowerCharacters.Count != temp2.FlowerCharacters.Count)
                return false;
            // Elements are compared at the same index, so order matters: FlowerCharacters of [a,
            // b] against [b, a] fails at i = 0 and returns false.
            for (int i = 0; i < temp1.FlowerCharacters.Count; i++)
            {
                if (temp1.FlowerCharacters[i] != temp2.FlowerCharacters[i])
                    return false;
            }
            if (temp1.CityProsperousNameIcon != temp2.CityProsperousNameIcon)
                return false;
            if (temp1.OwerCharacter != temp2.OwerCharacter)
                return false;
            if (temp1.Prosperousinfo != temp2.Prosperousinfo)
                return false;
            return true;
        }
        /// <summary>
        /// Passes each field through the IExchange under its field name with its current value, and
        /// stores what comes back cast to the field's type; a null object is left alone.
        /// </summary>
        public static void ExchangeCityInfo(object obj, Melvitor.IExchange ex)
        {
            CityInfo tempObj = (CityInfo)obj;
            if (tempObj == null)
                return;
            tempObj.Name = (string)ex.Exchange("Name", tempObj.Name);
            tempObj.QuestPool = (QuestPoolInfo)ex.Exchange("QuestPool", tempObj.QuestPool);
            tempObj.CityIntroduce = (string)ex.Exchange("CityIntroduce", tempObj.CityIntroduce);
            tempObj.OpenPost = (string)ex.Exchange("OpenPost", tempObj.OpenPost);
            tempObj.MaxLv = (int)ex.Exchange("MaxLv", tempObj.MaxLv);
            // List fields take the returned object itself, so the exchange can put in a different
            // list instance rather than editing the existing one's items.
            tempObj.ShopPool = (List<CityShopPoolCell>)ex.Exchange("ShopPool", tempObj.ShopPool);
            tempObj.CitySpecShopItemGroupPool = (List<CityShopItemGroupPoolCell>)ex.Exchange("CitySpecShopItemGroupPool", tempObj.CitySpecShopItemGroupPool);
            tempObj.OpenChallenge = (int)ex.Exchange("OpenChallenge", tempObj.OpenChallenge);
            tempObj.FlowerCharacters = (List<string>)ex.Exchange("FlowerCharacters", tempObj.FlowerCharacters);
            tempObj.CityProsperousNameIcon = (string)ex.Exchange("CityProsperousNameIcon", tempObj.CityProsperousNameIcon);
            tempObj.OwerCharacter = (string)ex.Exchange("OwerCharacter", tempObj.OwerCharacter);
            tempObj.Prosperousinfo = (string)ex.Exchange("Prosperousinfo", tempObj.Prosperousinfo);
        }
    }
}
