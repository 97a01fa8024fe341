/*
 * Describes a two-way choice dialog: a DialogInfo, then for each branch a text and the dialog it
 * leads to, with static read, write, clone, equality and exchange routines. The branch dialogs are
 * held as objects, not as keys. Writing a DialogSwitch2 therefore passes both branch dialogs to
 * ObjectType.WriteObject under their own nodes. Text and target are interleaved in every routine,
 * with TextOption1 before Option1 and TextOption2 before Option2.
 */
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.CityModel;
namespace ZalreRen.Models.ViewModels
{
	public class DialogSwitch2 : DialogBase
	{
		//Info
		public DialogInfo Info;
		//TextOption1
		public string TextOption1;
		//Option1
		public DialogBase Option1;
		//TextOption2
		public string TextOption2;
		//Option2
		public DialogBase Option2;
		//ReadOS
		public static object ReadDialogSwitch2(IDataReader reader)
		{
			DialogSwitch2 v = new DialogSwitch2();
			v.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
			// Each text is read as a string and its dialog as an object cast with as. A mismatched
			// option node becomes null while its text still loads.
			v.TextOption1 = ObjectType.ReadString(reader.Node("TextOption1"));
			v.Option1 = ObjectType.ReadObject(reader.Node("Option1")) as DialogBase;
			v.TextOption2 = ObjectType.ReadString(reader.Node("TextOption2"));
			v.Option2 = ObjectType.ReadObject(reader.Node("Option2")) as DialogBase;
			return v;
		}
		//WriteOS
		public static void WriteDialogSwitch2(IDataWriter writer, object value)
		{
			DialogSwitch2 v = (DialogSwitch2)value;
			if (v == null)
				return;

			ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), v.Info);
			ObjectType.WriteString(writer.Node("TextOption1"), v.TextOption1);
			ObjectType.WriteObject(writer.Node("Option1"), v.Option1);
			ObjectType.WriteString(writer.Node("TextOption2"), v.TextOption2);
			ObjectType.WriteObject(writer.Node("Option2"), v.Option2);
		}
		//CloneOS
		public static object CloneDialogSwitch2(object source, object target, bool autoNew)
		{
			if (source == null)
				return autoNew ? new DialogSwitch2() : (object)null;

			DialogSwitch2 v = (DialogSwitch2)source;
			// A supplied target is filled in place; otherwise a new instance is made.
			DialogSwitch2 vClone = target != null ? (DialogSwitch2)target : new DialogSwitch2();
			vClone.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(v.Info, null, autoNew);
			vClone.TextOption1 = v.TextOption1;
			// Branch dialogs go through ObjectType.Clone with a null target, while option texts
			// are copied by reference.
			vClone.Option1 = ObjectType.Clone(v.Option1, (DialogBase)null, autoNew);
			vClone.TextOption2 = v.TextOption2;
			vClone.Option2 = ObjectType.Clone(v.Option2, (DialogBase)null, autoNew);
			return vClone;
		}
		//ObjectEqualsOS
		public static bool ObjectEqualsDialogSwitch2(object obj1, object obj2)
		{
			DialogSwitch2 v1 = (DialogSwitch2)obj1;
			DialogSwitch2 v2 = (DialogSwitch2)obj2;
			if (v1 == null && v2 == null)
				return true;
			if (v1 == null || v2 == null)
				return false;

			if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(v1.Info, v2.Info)) return false;
			// Texts compare by content, so two switches whose branches differ only in wording are
			// unequal.
			if (v1.TextOption1 != v2.TextOption1) return false;
			if (!ObjectType.ObjectEquals(v1.Option1, v2.Option1)) return false;
			if (v1.TextOption2 != v2.TextOption2) return false;
			if (!ObjectType.ObjectEquals(v1.Option2, v2.Option2)) return false;
			return true;
		}
		//ExchangeOS
		public static void ExchangeDialogSwitch2(object obj, IExchange ex)
		{
			DialogSwitch2 v = (DialogSwitch2)obj;
			if (v == null)
				return;

			v.Info = (DialogInfo)ex.Exchange("Info", v.Info);
			v.TextOption1 = (string)ex.Exchange("TextOption1", v.TextOption1);
			v.Option1 = (DialogBase)ex.Exchange("Option1", v.Option1);
			v.TextOption2 = (string)ex.Exchange("TextOption2", v.TextOption2);
			v.Option2 = (DialogBase)ex.Exchange("Option2", v.Option2);
		}
	}
}
