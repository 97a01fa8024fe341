/*
 * Pairs an option text with an Option key that names a dialog, with the static read, write, clone,
 * equality and exchange routines for both strings. Unlike the switch dialogs, it does not derive
 * from DialogBase. It holds its target only as a key, which GetOptionObject resolves later through
 * DataStorage.
 */
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.SectModels;
namespace ZalreRen.Models.ViewModels
{
	public class DialogSwichInfo
	{
		//TextOption
		public string TextOption;
		//Option
		public string Option;
        /// <summary>
        /// Looks up Option in DataStorage as a DialogBase and returns null when the result is not a
        /// DialogBase.
        /// </summary>
        public DialogBase GetOptionObject() { return DataStorage.GetObject(Option, typeof(DialogBase)) as DialogBase; }
        
		//ReadOS
		public static object ReadDialogSwichInfo(IDataReader reader)
		{
			DialogSwichInfo v = new DialogSwichInfo();
			v.TextOption = ObjectType.ReadString(reader.Node("TextOption"));
			v.Option = ObjectType.ReadString(reader.Node("Option"));
			return v;
		}
		//WriteOS
		public static void WriteDialogSwichInfo(IDataWriter writer, object value)
		{
			DialogSwichInfo v = (DialogSwichInfo)value;
			if (v == null)
				return;

			ObjectType.WriteString(writer.Node("TextOption"), v.TextOption);
			ObjectType.WriteString(writer.Node("Option"), v.Option);
		}
		//CloneOS
		public static object CloneDialogSwichInfo(object source, object target, bool autoNew)
		{
			if (source == null)
				return autoNew ? new DialogSwichInfo() : (object)null;

			DialogSwichInfo v = (DialogSwichInfo)source;
			// Reuses the target when one is given. Both fields are strings, so a reference copy is
			// a full copy.
			DialogSwichInfo vClone = target != null ? (DialogSwichInfo)target : new DialogSwichInfo();
			vClone.TextOption = v.TextOption;
			vClone.Option = v.Option;
			return vClone;
		}
		//ObjectEqualsOS
		public static bool ObjectEqualsDialogSwichInfo(object obj1, object obj2)
		{
			DialogSwichInfo v1 = (DialogSwichInfo)obj1;
			DialogSwichInfo v2 = (DialogSwichInfo)obj2;
			if (v1 == null && v2 == null)
				return true;
			if (v1 == null || v2 == null)
				return false;

			// Both text and key must match; a difference in either makes the two infos unequal.
			if (v1.TextOption != v2.TextOption) return false;
			if (v1.Option != v2.Option) return false;
			return true;
		}
		//ExchangeOS
		public static void ExchangeDialogSwichInfo(object obj, IExchange ex)
		{
			DialogSwichInfo v = (DialogSwichInfo)obj;
			if (v == null)
				return;

			v.TextOption = (string)ex.Exchange("TextOption", v.TextOption);
			v.Option = (string)ex.Exchange("Option", v.Option);
		}
	}
}
