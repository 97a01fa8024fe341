/*
 * Pairs a counter with a string key, Attr. GetAttrObject resolves that key through DataStorage
 * into a CharacterDynamicAttr. The static serializer functions read, write, copy, compare and
 * exchange both fields by name.
 */
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
	public class PartnerDynamicInfo
	{
		public int Counter = 0;
		public string Attr = null;
		public CharacterDynamicAttr GetAttrObject()
		{
			// The as cast yields null when the stored object is missing or is not a
			// CharacterDynamicAttr.
			return DataStorage.GetObject(Attr, typeof(CharacterDynamicAttr)) as CharacterDynamicAttr;
		}

		public static object ReadPartnerDynamicInfo(IDataReader reader)
		{
			var target_ = new PartnerDynamicInfo();
			target_.Counter = ObjectType.ReadInt32(reader.Node("Counter"));
			target_.Attr = ObjectType.ReadString(reader.Node("Attr"));

			return target_;
		}
		public static void WritePartnerDynamicInfo(IDataWriter writer, object value)
		{
			var val_ = (PartnerDynamicInfo)value;
			// A null value writes neither node.
			if (val_ == null)
			{
				return;
			}

			ObjectType.WriteInt32(writer.Node("Counter"), val_.Counter);
			ObjectType.WriteString(writer.Node("Attr"), val_.Attr);
		}

		public static object ClonePartnerDynamicInfo(object source, object target, bool autoNew)
		{
			if (source == null) 
				return autoNew ? new PartnerDynamicInfo() : null;

			var source_ = (PartnerDynamicInfo)source;
			// Copying Attr copies only the key; the resolved attribute object is looked up again
			// on each GetAttrObject call.
			var target_ = target != null ? (PartnerDynamicInfo)target : new PartnerDynamicInfo();

			target_.Counter = source_.Counter;
			target_.Attr = source_.Attr;

			return target_;
		}
		public static bool ObjectEqualsPartnerDynamicInfo(object obj1, object obj2)
		{
			PartnerDynamicInfo val1_ = (PartnerDynamicInfo)obj1;
			PartnerDynamicInfo val2_ = (PartnerDynamicInfo)obj2;

			if (val1_ == null && val2_ == null)
			{
				return true;
			}
			if (val1_ == null || val2_ == null)
			{
				return false;
			}

			if (!(val1_.Counter == val2_.Counter)) return false;
			// String != compares contents, so two equal keys from different reads count as equal.
			if (val1_.Attr != val2_.Attr) return false;

			return true;
		}

		public static void ExchangePartnerDynamicInfo(object obj, IExchange ex)
		{
			var obj_ = (PartnerDynamicInfo)obj;
			if (obj_ == null)
			{
				return;
			}

			obj_.Counter = (int)ex.Exchange("Counter", obj_.Counter);
			obj_.Attr = (string)ex.Exchange("Attr", obj_.Attr);
		}
	}
}
