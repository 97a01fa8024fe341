/*
 * Holds an equipment item's effect key, location, base attributes and base collect level. Its
 * overrides map the attribute Get/Add pair to BaseAttr and the integer Get/Add pair to
 * BaseCollectLv. So merging two effects with the same ExId in EffectProperties.Add passes the new
 * BaseAttr to BaseAttr.Add and sums the levels. The Sugar routines serialize, clone, compare and
 * exchange all four fields.
 */
using Melvitor;
using Melvitor.Rex;
using Melvitor.Synchonizing; 
using ZalreRen.Models.AttributeModel; 

namespace ZalreRen.Models.RefineEffectModel
{	
	/// <summary>
	/// 装备道具
	/// </summary>
	public class EquipmentInventoryExInfo : EffectExInfo
	{
        /// <summary>
        /// Serialized under the lower-case key "effect", matching the field name.
        /// </summary>
        public string effect;
        /// <summary>
        /// 对应部位
        /// </summary>
        public EquipModels.EquipLocation Pos;
        /// <summary>
        /// 原始属性
        /// </summary>
        public AllAttrValue BaseAttr;
        /// <summary>
        /// 采集等级
        /// </summary>
        public int BaseCollectLv;

        /// <summary>
        /// Returns the live BaseAttr, not a copy.
        /// </summary>
        public override AllAttrValue GetAttr()
        {
            return BaseAttr;
        }

        public override void AddAttr(AllAttrValue attr)
        {
            // BaseAttr must be non-null, since Add is called on it.
            BaseAttr.Add(attr);
        }

        public override int GetValue()
        {
            return BaseCollectLv;
        }

        /// <summary>
        /// Adds rather than replaces, so a level of 3 given 2 becomes 5. In the default unchecked
        /// context, an int sum past its maximum wraps silently.
        /// </summary>
        public override void AddValue(int v)
        {
            BaseCollectLv += v;
        }
		#region Sugar
		public static object ReadEquipmentInventoryExInfo(IDataReader reader)
		{
			EquipmentInventoryExInfo obj = new EquipmentInventoryExInfo();
			obj.effect = ObjectType.ReadString(reader.Node("effect"));
			obj.Pos = (EquipModels.EquipLocation)ObjectType.ReadEnum(reader.Node("Pos"), typeof(EquipModels.EquipLocation));
			obj.BaseAttr = (AllAttrValue)AttributeModelFormatter.AllAttrValueTypeInfo.Read(reader.Node("BaseAttr"));
			obj.BaseCollectLv = ObjectType.ReadInt32(reader.Node("BaseCollectLv"));
			return obj;
		}

		public static void WriteEquipmentInventoryExInfo(IDataWriter writer, object value)
		{
			EquipmentInventoryExInfo obj = (EquipmentInventoryExInfo)value;
			if(obj == null) return;
			ObjectType.WriteString(writer.Node("effect"), obj.effect);
			ObjectType.WriteEnum(writer.Node("Pos"), obj.Pos);
			AttributeModelFormatter.AllAttrValueTypeInfo.Write(writer.Node("BaseAttr"), obj.BaseAttr);
			ObjectType.WriteInt32(writer.Node("BaseCollectLv"), obj.BaseCollectLv);
		}

		public static object CloneEquipmentInventoryExInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				return autoNew ? new EquipmentInventoryExInfo() : null;
			}
		
			EquipmentInventoryExInfo src = (EquipmentInventoryExInfo)source; 
			EquipmentInventoryExInfo tag = (target != null) ? (EquipmentInventoryExInfo)target : new EquipmentInventoryExInfo(); 
			tag.effect = src.effect;
			tag.Pos = src.Pos;
			// BaseAttr is cloned with a null target, so the clone does not share it with the
			// source.
			tag.BaseAttr = (AllAttrValue)AttributeModelFormatter.AllAttrValueTypeInfo.Clone(src.BaseAttr, null, autoNew);
			tag.BaseCollectLv = src.BaseCollectLv;
			return tag;
		}

		public static bool ObjectEqualsEquipmentInventoryExInfo(object obj1, object obj2)
		{
			EquipmentInventoryExInfo a = (EquipmentInventoryExInfo)obj1;
			EquipmentInventoryExInfo b = (EquipmentInventoryExInfo)obj2;
			if (a == null && b == null) return true;
			if (a == null || b == null) return false;
			// String inequality compares contents.
			if (a.effect != b.effect) return false;
			if (a.Pos != b.Pos) return false;
			if (!AttributeModelFormatter.AllAttrValueTypeInfo.ObjectEquals(a.BaseAttr, b.BaseAttr)) return false;
			if (a.BaseCollectLv != b.BaseCollectLv) return false;
			return true;
		}

		public static void ExchangeEquipmentInventoryExInfo(object obj, IExchange ex)
		{
			EquipmentInventoryExInfo val = (EquipmentInventoryExInfo)obj;
			if(val == null) return;
			val.effect = (string)ex.Exchange("effect", val.effect);
			val.Pos = (EquipModels.EquipLocation)ex.Exchange("Pos", val.Pos);
			val.BaseAttr = (AllAttrValue)ex.Exchange("BaseAttr", val.BaseAttr);
			val.BaseCollectLv = (int)ex.Exchange("BaseCollectLv", val.BaseCollectLv);
		}
		#endregion Sugar
    }
}
