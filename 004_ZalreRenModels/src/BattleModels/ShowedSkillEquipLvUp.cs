/*
 * Pairs two string keys, Item and Character, and resolves them to an InventoryItemInfo and a
 * CharacterInfo through DataStorage on demand. Only the keys are stored, serialized, cloned,
 * compared and exchanged. The resolved objects are looked up on each getter call and are not kept
 * on the instance.
 */
using System;
using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// Holds its references by key, so copying or comparing instances touches only the two strings.
    /// </summary>
    public class ShowedSkillEquipLvUp
    {
        /// <summary>
        /// 道具
        /// </summary>
        public String Item;

        /// <summary>
        /// 角色
        /// </summary>
        public String Character;
        public InventoryItemInfo GetItemObject()
        {
            // The as cast yields null whenever DataStorage returns something that is not an
            // InventoryItemInfo, so callers must handle null.
            return DataStorage.GetObject(Item, typeof(InventoryItemInfo)) as InventoryItemInfo;
        }
        public CharacterInfo GetCharacterObject()
        {
            // Does the same lookup for Character; a result of any other type comes back as null.
            return DataStorage.GetObject(Character, typeof(CharacterInfo)) as CharacterInfo;
        }
        #region Serializer Methods

        public static object ReadShowedSkillEquipLvUp(IDataReader reader)
        {
            ShowedSkillEquipLvUp obj = new ShowedSkillEquipLvUp();

            obj.Item = ObjectType.ReadString(reader.Node("Item"));
            obj.Character = ObjectType.ReadString(reader.Node("Character"));
            return obj;
        }

        public static void WriteShowedSkillEquipLvUp(IDataWriter writer, object value)
        {
            ShowedSkillEquipLvUp obj = (ShowedSkillEquipLvUp)value;
            // A null value writes nothing.
            if (obj == null) return;
            ObjectType.WriteString(writer.Node("Item"), obj.Item);
            ObjectType.WriteString(writer.Node("Character"), obj.Character);
        }

        public static object CloneShowedSkillEquipLvUp(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew) return new ShowedSkillEquipLvUp();
                return null;
            }

            else
            {
                ShowedSkillEquipLvUp src = (ShowedSkillEquipLvUp)source;
                // An existing target is overwritten and returned. Strings are immutable, so
                // sharing them with src never lets one object change the other's keys.
                ShowedSkillEquipLvUp dest = target != null ? (ShowedSkillEquipLvUp)target : new ShowedSkillEquipLvUp();

                dest.Item = src.Item;
                dest.Character = src.Character;
                return dest;
            }
        }

        /// <summary>
        /// 对比两个对象是否相等
        /// </summary>
        /// <param name="obj1">第一个对象</param>
        /// <param name="obj2">第二个对象</param>
        /// <returns>对比结果</returns>
        public static bool ObjectEqualsShowedSkillEquipLvUp(object obj1, object obj2)
        {
            ShowedSkillEquipLvUp src = (ShowedSkillEquipLvUp)obj1;
            ShowedSkillEquipLvUp dest = (ShowedSkillEquipLvUp)obj2;

            if (src == null && dest == null) return true;
            if (src == null || dest == null) return false;

            // Keys are compared as string values, so two distinct instances naming the same item
            // and character are equal.
            if (src.Item != dest.Item) return false;
            if (src.Character != dest.Character) return false;

            return true;
        }

        /// <summary>
        /// 交换数据
        /// </summary>
        /// <param name="obj">数据对象</param>
        /// <param name="ex">交换变量</param>
        public static void ExchangeShowedSkillEquipLvUp(object obj, IExchange ex)
        {
            ShowedSkillEquipLvUp dest = (ShowedSkillEquipLvUp)obj;
            if (dest == null) return;

            dest.Item = (String)ex.Exchange("Item", dest.Item);
            dest.Character = (String)ex.Exchange("Character", dest.Character);
        }

        #endregion
    }
}
