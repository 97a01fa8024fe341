/*
 * Describes a three-way choice dialog holding a DialogInfo and three branch dialogs without option
 * texts, with the static read, write, clone, equality and exchange routines. The branches are
 * stored inline as dialog objects rather than as keys. Every routine visits Info first, then
 * Option1 to Option3 in order.
 */
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.CityModel;
namespace ZalreRen.Models.ViewModels
{
	public class DialogSwitch3 : DialogBase
	{
		//Info
		public DialogInfo Info;
		//Option1
		public DialogBase Option1;
		//Option2
		public DialogBase Option2;
		//Option3
		public DialogBase Option3;
		//ReadOS
		public static object ReadDialogSwitch3(IDataReader reader)
		{
			DialogSwitch3 v = new DialogSwitch3();
			v.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
			// Options are read with as, so a node that does not hold a DialogBase leaves that
			// option null.
			v.Option1 = ObjectType.ReadObject(reader.Node("Option1")) as DialogBase;
			v.Option2 = ObjectType.ReadObject(reader.Node("Option2")) as DialogBase;
			v.Option3 = ObjectType.ReadObject(reader.Node("Option3")) as DialogBase;
			return v;
		}
		//WriteOS
		public static void WriteDialogSwitch3(IDataWriter writer, object value)
		{
			DialogSwitch3 v = (DialogSwitch3)value;
			// A null dialog writes nothing, not even Info.
			if (v == null)
				return;

			ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), v.Info);
			ObjectType.WriteObject(writer.Node("Option1"), v.Option1);
			ObjectType.WriteObject(writer.Node("Option2"), v.Option2);
			ObjectType.WriteObject(writer.Node("Option3"), v.Option3);
		}
		//CloneOS
		public static object CloneDialogSwitch3(object source, object target, bool autoNew)
		{
			if (source == null)
				return autoNew ? new DialogSwitch3() : (object)null;

			DialogSwitch3 v = (DialogSwitch3)source;
			DialogSwitch3 vClone = target != null ? (DialogSwitch3)target : new DialogSwitch3();
			vClone.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(v.Info, null, autoNew);
			// All three option fields are replaced on a reused target, each cloned with a null
			// target of its own.
			vClone.Option1 = ObjectType.Clone(v.Option1, (DialogBase)null, autoNew);
			vClone.Option2 = ObjectType.Clone(v.Option2, (DialogBase)null, autoNew);
			vClone.Option3 = ObjectType.Clone(v.Option3, (DialogBase)null, autoNew);
			return vClone;
		}
		//ObjectEqualsOS
		public static bool ObjectEqualsDialogSwitch3(object obj1, object obj2)
		{
			DialogSwitch3 v1 = (DialogSwitch3)obj1;
			DialogSwitch3 v2 = (DialogSwitch3)obj2;
			if (v1 == null && v2 == null)
				return true;
			if (v1 == null || v2 == null)
				return false;

			if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(v1.Info, v2.Info)) return false;
			// Options compare position by position, so the same dialogs placed in swapped slots
			// make the switches unequal.
			if (!ObjectType.ObjectEquals(v1.Option1, v2.Option1)) return false;
			if (!ObjectType.ObjectEquals(v1.Option2, v2.Option2)) return false;
			if (!ObjectType.ObjectEquals(v1.Option3, v2.Option3)) return false;
			return true;
		}
		//ExchangeOS
		public static void ExchangeDialogSwitch3(object obj, IExchange ex)
		{
			DialogSwitch3 v = (DialogSwitch3)obj;
			if (v == null)
				return;

			// Exchange results are cast back to their field types, so a value of the wrong type
			// throws InvalidCastException.
			v.Info = (DialogInfo)ex.Exchange("Info", v.Info);
			v.Option1 = (DialogBase)ex.Exchange("Option1", v.Option1);
			v.Option2 = (DialogBase)ex.Exchange("Option2", v.Option2);
			v.Option3 = (DialogBase)ex.Exchange("Option3", v.Option3);
		}
	}
}
