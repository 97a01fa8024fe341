/*
 * Holds nine numeric and text fields under their own names, with static read, write, clone,
 * equality and exchange routines that handle each field one by one. Unlike the other models here
 * the class is not partial, so any extra members must be added to this declaration. All fields are
 * plain ints or a string, so these routines need no nested type infos.
 */
using Melvitor;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.CoreModels
{
	public class TacticsInfo
	{
		public int Value;
		public int Max;
		public int Exp;

		public int ActPoint;
		public int RewardActPoint;

		public int AtkPoint;

		public int MaxActionCount;

		public int SliderImgLv;
		public string LvTitle;

		/// <summary>
		/// Reads each field from the child node of the same name; Write must keep these names for a
		/// written object to read back.
		/// </summary>
		public static object ReadTacticsInfo(Melvitor.IDataReader reader)
		{
			TacticsInfo obj = new TacticsInfo();
			obj.Value = ObjectType.ReadInt32(reader.Node("Value"));
			obj.Max = ObjectType.ReadInt32(reader.Node("Max"));
			obj.Exp = ObjectType.ReadInt32(reader.Node("Exp"));
			obj.ActPoint = ObjectType.ReadInt32(reader.Node("ActPoint"));
			obj.RewardActPoint = ObjectType.ReadInt32(reader.Node("RewardActPoint"));
			obj.AtkPoint = ObjectType.ReadInt32(reader.Node("AtkPoint"));
			obj.MaxActionCount = ObjectType.ReadInt32(reader.Node("MaxActionCount"));
			obj.SliderImgLv = ObjectType.ReadInt32(reader.Node("SliderImgLv"));
			obj.LvTitle = ObjectType.ReadString(reader.Node("LvTitle"));
			return obj;
		}
		public static void WriteTacticsInfo(Melvitor.IDataWriter writer, object value)
		{
			TacticsInfo vObj = (TacticsInfo)value;
			// A null value writes no nodes.
			if (vObj == null)
				return;
			ObjectType.WriteInt32(writer.Node("Value"), vObj.Value);
			ObjectType.WriteInt32(writer.Node("Max"), vObj.Max);
			ObjectType.WriteInt32(writer.Node("Exp"), vObj.Exp);
			ObjectType.WriteInt32(writer.Node("ActPoint"), vObj.ActPoint);
			ObjectType.WriteInt32(writer.Node("RewardActPoint"), vObj.RewardActPoint);
			ObjectType.WriteInt32(writer.Node("AtkPoint"), vObj.AtkPoint);
			ObjectType.WriteInt32(writer.Node("MaxActionCount"), vObj.MaxActionCount);
			ObjectType.WriteInt32(writer.Node("SliderImgLv"), vObj.SliderImgLv);
			ObjectType.WriteString(writer.Node("LvTitle"), vObj.LvTitle);
		}
		public static object CloneTacticsInfo(object source, object target, bool autoNew)
		{
			// With no source, autoNew decides between a new TacticsInfo with default fields and
			// null.
			if (source == null)
			{
				return autoNew ? new TacticsInfo() : null;
			}
			TacticsInfo vSource = (TacticsInfo)source;
			// A supplied target is overwritten field by field; since every field is a value or an
			// immutable string, the copy shares nothing that can change.
			TacticsInfo vTarget = target != null ? (TacticsInfo)target : new TacticsInfo();
			vTarget.Value = vSource.Value;
			vTarget.Max = vSource.Max;
			vTarget.Exp = vSource.Exp;
			vTarget.ActPoint = vSource.ActPoint;
			vTarget.RewardActPoint = vSource.RewardActPoint;
			vTarget.AtkPoint = vSource.AtkPoint;
			vTarget.MaxActionCount = vSource.MaxActionCount;
			vTarget.SliderImgLv = vSource.SliderImgLv;
			vTarget.LvTitle = vSource.LvTitle;
			return vTarget;
		}
		public static bool ObjectEqualsTacticsInfo(object obj1, object obj2)
		{
			TacticsInfo o1 = (TacticsInfo)obj1;
			TacticsInfo o2 = (TacticsInfo)obj2;
			// Both null are equal; one null is not.
			if (o1 == null || o2 == null)
				return o1 == null && o2 == null;
			// 比较成员数据
			if (o1.Value != o2.Value)
				return false;
			if (o1.Max != o2.Max)
				return false;
			if (o1.Exp != o2.Exp)
				return false;
			if (o1.ActPoint != o2.ActPoint)
				return false;
			if (o1.RewardActPoint != o2.RewardActPoint)
				return false;
			if (o1.AtkPoint != o2.AtkPoint)
				return false;
			if (o1.MaxActionCount != o2.MaxActionCount)
				return false;
			if (o1.SliderImgLv != o2.SliderImgLv)
				return false;
			// LvTitle is compared by text; any single differing field makes the objects unequal.
			if (o1.LvTitle != o2.LvTitle)
				return false;
			return true;
		}
		public static void ExchangeTacticsInfo(object obj, IExchange ex)
		{
			// Exchange casts each returned value back to the field type, so the exchanger must
			// return a boxed int for the int fields and a string for LvTitle.
			TacticsInfo vObj = (TacticsInfo)obj;
			if (vObj == null)
				return;
			// 交换成员数据
			vObj.Value = (int)ex.Exchange("Value", vObj.Value);
			vObj.Max = (int)ex.Exchange("Max", vObj.Max);
			vObj.Exp = (int)ex.Exchange("Exp", vObj.Exp);
			vObj.ActPoint = (int)ex.Exchange("ActPoint", vObj.ActPoint);
			vObj.RewardActPoint = (int)ex.Exchange("RewardActPoint", vObj.RewardActPoint);
			vObj.AtkPoint = (int)ex.Exchange("AtkPoint", vObj.AtkPoint);
			vObj.MaxActionCount = (int)ex.Exchange("MaxActionCount", vObj.MaxActionCount);
			vObj.SliderImgLv = (int)ex.Exchange("SliderImgLv", vObj.SliderImgLv);
			vObj.LvTitle = (string)ex.Exchange("LvTitle", vObj.LvTitle);
		}
	}
}
