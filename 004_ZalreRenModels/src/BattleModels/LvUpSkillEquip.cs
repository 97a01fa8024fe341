/*
 * Links an item id and a character id with an integer AddPer. When asked, it looks either id up in
 * DataStorage as an InventoryItemInfo or a CharacterInfo. The static methods let the data
 * framework read, write, clone, compare and exchange the three fields under their own node names,
 * and each method must list the same fields.
 */
using System.Linq;

namespace ZalreRen.Models.BattleModels
{
    public class LvUpSkillEquip
    {
        public string Item;
        public int AddPer;
        public string Character;

        /// <summary>
        /// 获得装备道具
        /// </summary>
        public ZalreRen.Models.InventoryModels.InventoryItemInfo GetItemObject()
        {
            // Fresh lookup on each call; the as cast gives null when the stored object is of
            // another type.
            return Melvitor.DataStorage.GetObject(Item, typeof(ZalreRen.Models.InventoryModels.InventoryItemInfo)) as ZalreRen.Models.InventoryModels.InventoryItemInfo;
        }
        
        /// <summary>
        /// 获得生效人物
        /// </summary>
        public ZalreRen.Models.CoreModels.CharacterInfo GetCharacterObject()
        {
            // Looks up the character the same way on each call, giving null when the stored object
            // is not a CharacterInfo.
            return Melvitor.DataStorage.GetObject(Character, typeof(ZalreRen.Models.CoreModels.CharacterInfo)) as ZalreRen.Models.CoreModels.CharacterInfo;
        }

        /// <summary>
        /// Reads the three fields under the node names WriteLvUpSkillEquip uses.
        /// </summary>
        public static object ReadLvUpSkillEquip(Melvitor.IDataReader reader)
        {
            var equip = new LvUpSkillEquip();
            equip.Item = Melvitor.ObjectType.ReadString(reader.Node("Item"));
            equip.AddPer = Melvitor.ObjectType.ReadInt32(reader.Node("AddPer"));
            equip.Character = Melvitor.ObjectType.ReadString(reader.Node("Character"));
            return equip;
        }

        public static void WriteLvUpSkillEquip(Melvitor.IDataWriter writer, object value)
        {
            var equip = (LvUpSkillEquip)value;
            if (equip == null) { return; }
            Melvitor.ObjectType.WriteString(writer.Node("Item"), equip.Item);
            Melvitor.ObjectType.WriteInt32(writer.Node("AddPer"), equip.AddPer);
            Melvitor.ObjectType.WriteString(writer.Node("Character"), equip.Character);
        }

        /// <summary>
        /// The two strings and AddPer are copied into the given target or a new instance. A null
        /// source gives a new empty instance or null, according to autoNew.
        /// </summary>
        public static object CloneLvUpSkillEquip(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new LvUpSkillEquip() : null;
            }
            var from = (LvUpSkillEquip)source;
            var to = target != null ? (LvUpSkillEquip)target : new LvUpSkillEquip();
            to.Item = from.Item;
            to.AddPer = from.AddPer;
            to.Character = from.Character;
            return to;
        }

        /// <summary>
        /// Two nulls are equal; one null is not. All three fields must match, with the ids compared
        /// ordinally.
        /// </summary>
        public static bool ObjectEqualsLvUpSkillEquip(object obj1, object obj2)
        {
            var left = (LvUpSkillEquip)obj1;
            var right = (LvUpSkillEquip)obj2;
            if (left == null && right == null) { return true; }
            if (left == null || right == null) { return false; }
            return left.Item == right.Item && left.AddPer == right.AddPer && left.Character == right.Character;
        }

        /// <summary>
        /// Each field is exchanged under its own name and replaced by the returned value.
        /// </summary>
        public static void ExchangeLvUpSkillEquip(object obj, Melvitor.IExchange ex)
        {
            var equip = (LvUpSkillEquip)obj;
            if (equip == null) { return; }
            equip.Item = (string)ex.Exchange("Item", equip.Item);
            equip.AddPer = (int)ex.Exchange("AddPer", equip.AddPer);
            equip.Character = (string)ex.Exchange("Character", equip.Character);
        }
    }
}
