/*
 * Carries one inventory item together with five integers: a quality value, the previous and next
 * quality values, talent points and recipe experience. Static routines serialize, clone, compare
 * and exchange all six fields. The item is handed to PlayerInventoryItemTypeInfo from
 * InventoryModelFormatter for each of these operations. The integers go through the Int32 helpers
 * of ObjectType under node names equal to the field names.
 */
using Melvitor;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.RecipeModel
{
    [DataObject("精炼物品",
    Label2 = "XY",
    Description = "精炼物品",
    GroupName = "MiniGames")]
    public class RefineItemInfo
    {
        /// <summary>
        /// 物品
        /// </summary>
        [Element(ArrayElement = false)]
        public PlayerInventoryItem Item;

        /// <summary>
        /// 品质值
        /// </summary>
        public int QualityValue;

        /// <summary>
        /// 下一个品质经验值
        /// </summary>
        public int NextQualityValue;

        /// <summary>
        /// 上一个品质经验值
        /// </summary>
        public int LastQualityValue;

        /// <summary>
        /// 可获得的天赋点
        /// </summary>
        public int TalentPoint;

        /// <summary>
        /// 可提升的配方经验
        /// </summary>
        public int RecpicExp;

        public static object ReadRefineItemInfo(IDataReader reader)
        {
            RefineItemInfo obj = new RefineItemInfo();
            // The nested item is read by the inventory formatter, and the result is cast back to
            // PlayerInventoryItem; the integers follow in field order.
            obj.Item = (PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(reader.Node("Item"));
            obj.QualityValue = ObjectType.ReadInt32(reader.Node("QualityValue"));
            obj.NextQualityValue = ObjectType.ReadInt32(reader.Node("NextQualityValue"));
            obj.LastQualityValue = ObjectType.ReadInt32(reader.Node("LastQualityValue"));
            obj.TalentPoint = ObjectType.ReadInt32(reader.Node("TalentPoint"));
            obj.RecpicExp = ObjectType.ReadInt32(reader.Node("RecpicExp"));
            return obj;
        }

        public static void WriteRefineItemInfo(IDataWriter writer, object value)
        {
            RefineItemInfo obj = (RefineItemInfo)value;
            // A null value writes nothing, so none of the six nodes is produced.
            if (obj == null)
            {
                return;
            }
            // The item's layout under the "Item" node follows the inventory formatter rather than
            // being written inline here.
            InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(writer.Node("Item"), obj.Item);
            ObjectType.WriteInt32(writer.Node("QualityValue"), obj.QualityValue);
            ObjectType.WriteInt32(writer.Node("NextQualityValue"), obj.NextQualityValue);
            ObjectType.WriteInt32(writer.Node("LastQualityValue"), obj.LastQualityValue);
            ObjectType.WriteInt32(writer.Node("TalentPoint"), obj.TalentPoint);
            ObjectType.WriteInt32(writer.Node("RecpicExp"), obj.RecpicExp);
        }

        public static object CloneRefineItemInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // With a null source, autoNew decides between a blank object and null.
                return autoNew ? new RefineItemInfo() : null;
            }
            RefineItemInfo sourceObj = (RefineItemInfo)source;
            RefineItemInfo targetObj = target != null ? (RefineItemInfo)target : new RefineItemInfo();
            // The item is cloned with a null target, so the target's existing Item object is not
            // reused; autoNew is passed through to that nested clone.
            targetObj.Item = (PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(sourceObj.Item, null, autoNew);
            targetObj.QualityValue = sourceObj.QualityValue;
            targetObj.NextQualityValue = sourceObj.NextQualityValue;
            targetObj.LastQualityValue = sourceObj.LastQualityValue;
            targetObj.TalentPoint = sourceObj.TalentPoint;
            targetObj.RecpicExp = sourceObj.RecpicExp;
            return targetObj;
        }

        public static bool ObjectEqualsRefineItemInfo(object obj1, object obj2)
        {
            RefineItemInfo left = (RefineItemInfo)obj1;
            RefineItemInfo right = (RefineItemInfo)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // The item is compared through the formatter's own equality rather than by reference.
            // The && chain stops at the first field that differs, and the item is always checked
            // before any integer.
            return InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(left.Item, right.Item)
                && left.QualityValue == right.QualityValue
                && left.NextQualityValue == right.NextQualityValue
                && left.LastQualityValue == right.LastQualityValue
                && left.TalentPoint == right.TalentPoint
                && left.RecpicExp == right.RecpicExp;
        }

        public static void ExchangeRefineItemInfo(object obj, IExchange ex)
        {
            RefineItemInfo target = (RefineItemInfo)obj;
            if (target == null)
            {
                return;
            }
            // The item is cast, not cloned, so the target keeps whatever instance the exchanger
            // returns.
            target.Item = (PlayerInventoryItem)ex.Exchange("Item", target.Item);
            // Each integer is unboxed from the exchanger's result, and that result must be a boxed
            // int for the cast to succeed.
            target.QualityValue = (int)ex.Exchange("QualityValue", target.QualityValue);
            target.NextQualityValue = (int)ex.Exchange("NextQualityValue", target.NextQualityValue);
            target.LastQualityValue = (int)ex.Exchange("LastQualityValue", target.LastQualityValue);
            target.TalentPoint = (int)ex.Exchange("TalentPoint", target.TalentPoint);
            target.RecpicExp = (int)ex.Exchange("RecpicExp", target.RecpicExp);
        }
    }
}
