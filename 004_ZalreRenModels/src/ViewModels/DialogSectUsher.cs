/*
 * Describes a dialog that names a sect by a string key and holds four branch dialogs (HasnotSect,
 * CanJoin, Joined, OtherSect) next to its DialogInfo. Static read, write, clone, equality and
 * exchange routines cover all six fields. The sect is stored only as a key, and GetSectObject
 * resolves it through DataStorage on each call. Clones and written copies therefore carry the key,
 * not a SectInfo object. The routines share node names, so renaming a field means updating all
 * five of them.
 */
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.SectModels;
namespace ZalreRen.Models.ViewModels
{
	public class DialogSectUsher : DialogBase
	{
		//Info
		public DialogInfo Info;
		//Sect
		public string Sect;
		//HasnotSect
		public DialogBase HasnotSect;
		//CanJoin
		public DialogBase CanJoin;
		//Joined
		public DialogBase Joined;
		//OtherSect
		public DialogBase OtherSect;
        /// <summary>
        /// Looks up Sect in DataStorage as a SectInfo. The as cast yields null when the stored
        /// object is not a SectInfo.
        /// </summary>
        public ZalreRen.Models.SectModels.SectInfo GetSectObject() { return DataStorage.GetObject(Sect, typeof(ZalreRen.Models.SectModels.SectInfo)) as ZalreRen.Models.SectModels.SectInfo; }
        
		//ReadOS
		public static object ReadDialogSectUsher(IDataReader reader)
		{
			DialogSectUsher v = new DialogSectUsher();
			v.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
			// Sect is a plain string node, unlike the dialog fields, which are read as objects.
			v.Sect = ObjectType.ReadString(reader.Node("Sect"));
			v.HasnotSect = ObjectType.ReadObject(reader.Node("HasnotSect")) as DialogBase;
			v.CanJoin = ObjectType.ReadObject(reader.Node("CanJoin")) as DialogBase;
			v.Joined = ObjectType.ReadObject(reader.Node("Joined")) as DialogBase;
			v.OtherSect = ObjectType.ReadObject(reader.Node("OtherSect")) as DialogBase;
			return v;
		}
		//WriteOS
		public static void WriteDialogSectUsher(IDataWriter writer, object value)
		{
			DialogSectUsher v = (DialogSectUsher)value;
			if (v == null)
				return;

			ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), v.Info);
			ObjectType.WriteString(writer.Node("Sect"), v.Sect);
			ObjectType.WriteObject(writer.Node("HasnotSect"), v.HasnotSect);
			ObjectType.WriteObject(writer.Node("CanJoin"), v.CanJoin);
			ObjectType.WriteObject(writer.Node("Joined"), v.Joined);
			ObjectType.WriteObject(writer.Node("OtherSect"), v.OtherSect);
		}
		//CloneOS
		public static object CloneDialogSectUsher(object source, object target, bool autoNew)
		{
			if (source == null)
				return autoNew ? new DialogSectUsher() : (object)null;

			DialogSectUsher v = (DialogSectUsher)source;
			DialogSectUsher vClone = target != null ? (DialogSectUsher)target : new DialogSectUsher();
			vClone.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(v.Info, null, autoNew);
			// Strings are immutable, so copying the reference is a full copy of the key.
			vClone.Sect = v.Sect;
			vClone.HasnotSect = ObjectType.Clone(v.HasnotSect, (DialogBase)null, autoNew);
			vClone.CanJoin = ObjectType.Clone(v.CanJoin, (DialogBase)null, autoNew);
			vClone.Joined = ObjectType.Clone(v.Joined, (DialogBase)null, autoNew);
			vClone.OtherSect = ObjectType.Clone(v.OtherSect, (DialogBase)null, autoNew);
			return vClone;
		}
		//ObjectEqualsOS
		public static bool ObjectEqualsDialogSectUsher(object obj1, object obj2)
		{
			DialogSectUsher v1 = (DialogSectUsher)obj1;
			DialogSectUsher v2 = (DialogSectUsher)obj2;
			if (v1 == null && v2 == null)
				return true;
			if (v1 == null || v2 == null)
				return false;

			if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(v1.Info, v2.Info)) return false;
			// String != compares contents, so two separately read keys "x" and "x" count as equal,
			// and null equals only null.
			if (v1.Sect != v2.Sect) return false;
			if (!ObjectType.ObjectEquals(v1.HasnotSect, v2.HasnotSect)) return false;
			if (!ObjectType.ObjectEquals(v1.CanJoin, v2.CanJoin)) return false;
			if (!ObjectType.ObjectEquals(v1.Joined, v2.Joined)) return false;
			if (!ObjectType.ObjectEquals(v1.OtherSect, v2.OtherSect)) return false;
			return true;
		}
		//ExchangeOS
		public static void ExchangeDialogSectUsher(object obj, IExchange ex)
		{
			DialogSectUsher v = (DialogSectUsher)obj;
			if (v == null)
				return;

			v.Info = (DialogInfo)ex.Exchange("Info", v.Info);
			// Each Exchange call returns the value to store, so every field is reassigned from the
			// exchange's result.
			v.Sect = (string)ex.Exchange("Sect", v.Sect);
			v.HasnotSect = (DialogBase)ex.Exchange("HasnotSect", v.HasnotSect);
			v.CanJoin = (DialogBase)ex.Exchange("CanJoin", v.CanJoin);
			v.Joined = (DialogBase)ex.Exchange("Joined", v.Joined);
			v.OtherSect = (DialogBase)ex.Exchange("OtherSect", v.OtherSect);
		}
	}
}
