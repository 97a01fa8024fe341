/*
 * Carries two string keys, Item and Character, and the static read, write, clone, compare and
 * exchange routines for them, each typed on object. The two Get methods turn a key into the stored
 * inventory item or character through DataStorage. Every routine moves the fields in the same
 * order, Item then Character.
 */
using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.BattleModels
{
    public class LvUpXinFaEquip
    {
        public string Item;
        public string Character;

        /// <summary>
        /// Looks Item up in DataStorage; the as cast yields null instead of throwing when the
        /// stored object is not an InventoryItemInfo.
        /// </summary>
        public InventoryItemInfo GetItemObject()
        {
            return Melvitor.DataStorage.GetObject(Item, typeof(ZalreRen.Models.InventoryModels.InventoryItemInfo)) as ZalreRen.Models.InventoryModels.InventoryItemInfo;
        }
        public CharacterInfo GetCharacterObject()
        {
            return Melvitor.DataStorage.GetObject(Character, typeof(ZalreRen.Models.CoreModels.CharacterInfo)) as ZalreRen.Models.CoreModels.CharacterInfo;
        }
        /// <summary>
        /// Each field comes from the child node of the same name.
        /// </summary>
        public static object ReadLvUpXinFaEquip(Melvitor.IDataReader reader)
        {
            LvUpXinFaEquip value = new LvUpXinFaEquip();
            value.Item = Melvitor.ObjectType.ReadString(reader.Node("Item"));
            value.Character = Melvitor.ObjectType.ReadString(reader.Node("Character"));
            return value;
        }
        public static void WriteLvUpXinFaEquip(Melvitor.IDataWriter writer, object value)
        {
            LvUpXinFaEquip obj = (LvUpXinFaEquip) value;
            if (obj == null)
                return;
            Melvitor.ObjectType.WriteString(writer.Node("Item"), obj.Item);
            Melvitor.ObjectType.WriteString(writer.Node("Character"), obj.Character);
        }
        /// <summary>
        /// Copying the string references gives an independent copy because strings are immutable; a
        /// non-null target is overwritten in place and returned.
        /// </summary>
        public static object CloneLvUpXinFaEquip(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new LvUpXinFaEquip();
                else
                    return null;
            }
            LvUpXinFaEquip obj = (LvUpXinFaEquip) source;
            LvUpXinFaEquip value = target != null ? (LvUpXinFaEquip) target : new LvUpXinFaEquip();
            value.Item = obj.Item;
            value.Character = obj.Character;
            return value;
        }
        /// <summary>
        /// Both null counts as equal and exactly one null as different; otherwise the strings are
        /// compared by value, so two instances holding the same keys are equal.
        /// </summary>
        public static bool ObjectEqualsLvUpXinFaEquip(object obj1, object obj2)
        {
            LvUpXinFaEquip o1 = (LvUpXinFaEquip) obj1;
            LvUpXinFaEquip o2 = (LvUpXinFaEquip) obj2;
            if (o1 == null && o2 == null)
                return true;
            if (o1 == null || o2 == null)
                return false;
            if (o1.Item != o2.Item)
                return false;
            if (o1.Character != o2.Character)
                return false;
            return true;
        }
        /// <summary>
        /// Each field is replaced by whatever ex.Exchange returns under its name, so the exchanger
        /// can read the value, rewrite it, or both.
        /// </summary>
        public static void ExchangeLvUpXinFaEquip(object obj, Melvitor.IExchange ex)
        {
            LvUpXinFaEquip value = (LvUpXinFaEquip) obj;
            if (value == null)
                return;
            value.Item = (string) ex.Exchange("Item", value.Item);
            value.Character = (string) ex.Exchange("Character", value.Character);
        }
    }
}
