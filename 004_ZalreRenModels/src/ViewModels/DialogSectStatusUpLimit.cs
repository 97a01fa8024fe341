/*
 * Holds a dialog node with a DialogInfo and three follow-up dialogs (Pass, UnPass, Top), plus the
 * static read, write, clone, equality and exchange routines for it. All five routines visit the
 * four fields in the same order and under the same node names. A field renamed or added in one
 * routine must be changed in the other four, or saved data stops lining up.
 */
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.SectModels;
namespace ZalreRen.Models.ViewModels
{
	public class DialogSectStatusUpLimit : DialogBase
	{
		//Info
		public DialogInfo Info;
		//Pass
		public DialogBase Pass;
		//UnPass
		public DialogBase UnPass;
		//Top
		public DialogBase Top;
		//ReadOS
		public static object ReadDialogSectStatusUpLimit(IDataReader reader)
		{
			DialogSectStatusUpLimit v = new DialogSectStatusUpLimit();
			// Info is read with a direct cast, so a node that does not decode to DialogInfo
			// throws. The three dialog fields below use as, so a type mismatch there leaves the
			// field null instead.
			v.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
			v.Pass = ObjectType.ReadObject(reader.Node("Pass")) as DialogBase;
			v.UnPass = ObjectType.ReadObject(reader.Node("UnPass")) as DialogBase;
			v.Top = ObjectType.ReadObject(reader.Node("Top")) as DialogBase;
			return v;
		}
		//WriteOS
		public static void WriteDialogSectStatusUpLimit(IDataWriter writer, object value)
		{
			DialogSectStatusUpLimit v = (DialogSectStatusUpLimit)value;
			// A null value produces no nodes at all.
			if (v == null)
				return;

			ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), v.Info);
			ObjectType.WriteObject(writer.Node("Pass"), v.Pass);
			ObjectType.WriteObject(writer.Node("UnPass"), v.UnPass);
			ObjectType.WriteObject(writer.Node("Top"), v.Top);
		}
		//CloneOS
		public static object CloneDialogSectStatusUpLimit(object source, object target, bool autoNew)
		{
			if (source == null)
				return autoNew ? new DialogSectStatusUpLimit() : (object)null;

			DialogSectStatusUpLimit v = (DialogSectStatusUpLimit)source;
			// A supplied target is filled in place and returned; otherwise a new instance is made.
			// The target must be this type or the cast throws.
			DialogSectStatusUpLimit vClone = target != null ? (DialogSectStatusUpLimit)target : new DialogSectStatusUpLimit();
			vClone.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(v.Info, null, autoNew);
			// Passing null as the target means the clone does not reuse whatever dialogs the
			// target already held in these fields.
			vClone.Pass = ObjectType.Clone(v.Pass, (DialogBase)null, autoNew);
			vClone.UnPass = ObjectType.Clone(v.UnPass, (DialogBase)null, autoNew);
			vClone.Top = ObjectType.Clone(v.Top, (DialogBase)null, autoNew);
			return vClone;
		}
		//ObjectEqualsOS
		public static bool ObjectEqualsDialogSectStatusUpLimit(object obj1, object obj2)
		{
			DialogSectStatusUpLimit v1 = (DialogSectStatusUpLimit)obj1;
			DialogSectStatusUpLimit v2 = (DialogSectStatusUpLimit)obj2;
			if (v1 == null && v2 == null)
				return true;
			if (v1 == null || v2 == null)
				return false;

			// Fields are compared in declaration order, and the first mismatch returns false
			// without checking the rest.
			if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(v1.Info, v2.Info)) return false;
			if (!ObjectType.ObjectEquals(v1.Pass, v2.Pass)) return false;
			if (!ObjectType.ObjectEquals(v1.UnPass, v2.UnPass)) return false;
			if (!ObjectType.ObjectEquals(v1.Top, v2.Top)) return false;
			return true;
		}
		//ExchangeOS
		public static void ExchangeDialogSectStatusUpLimit(object obj, IExchange ex)
		{
			DialogSectStatusUpLimit v = (DialogSectStatusUpLimit)obj;
			if (v == null)
				return;

			v.Info = (DialogInfo)ex.Exchange("Info", v.Info);
			v.Pass = (DialogBase)ex.Exchange("Pass", v.Pass);
			v.UnPass = (DialogBase)ex.Exchange("UnPass", v.UnPass);
			v.Top = (DialogBase)ex.Exchange("Top", v.Top);
		}
	}
}
