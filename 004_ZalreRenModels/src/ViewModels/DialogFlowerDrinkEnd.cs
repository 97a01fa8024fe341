/*
 * Dialog node that holds a DialogInfo plus OnOver, a string key that points to another dialog kept
 * in DataStorage, rather than holding that dialog inside this one. The static Read, Write, Clone,
 * ObjectEquals and Exchange helpers each handle both fields under the node names "Info" and
 * "OnOver", so those names have to match across all five.
 */
using Melvitor;

namespace ZalreRen.Models.ViewModels
{
    public class DialogFlowerDrinkEnd : DialogBase
    {
		#region Properties

		public DialogInfo Info;
		public string OnOver;
			/// <summary>
			/// The key is looked up again on every call; the as-cast yields null when the stored
			/// object is not a DialogBase.
			/// </summary>
			public DialogBase GetOnOverObject()
			{
				return DataStorage.GetObject(OnOver, typeof(DialogBase)) as DialogBase;
			}
				
		#endregion //Properties


		#region Constructors and Destructor

        public DialogFlowerDrinkEnd()
        {
        }

		#endregion //Constructors and Destructor



		public static object ReadDialogFlowerDrinkEnd(IDataReader reader)
		{
			DialogFlowerDrinkEnd result = new DialogFlowerDrinkEnd();
			
			result.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
			result.OnOver = ObjectType.ReadString(reader.Node("OnOver"));

			return result;
		}

		public static void WriteDialogFlowerDrinkEnd(IDataWriter writer, object value)
		{
			DialogFlowerDrinkEnd obj = (DialogFlowerDrinkEnd)value;
			// A null value returns before any node is written, so this writer gets neither "Info"
			// nor "OnOver".
			if (obj == null)
				return;
			
			ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), obj.Info);
			ObjectType.WriteString(writer.Node("OnOver"), obj.OnOver);
		}

		public static object CloneDialogFlowerDrinkEnd(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
					return new DialogFlowerDrinkEnd();
				else
					return null;
			}

			DialogFlowerDrinkEnd src = (DialogFlowerDrinkEnd)source;
			// A supplied target is overwritten in place; without one, a fresh instance takes the
			// copy.
			DialogFlowerDrinkEnd result = target != null ? (DialogFlowerDrinkEnd)target : new DialogFlowerDrinkEnd();

			// Info is cloned with a null target, so a new DialogInfo is built instead of writing
			// into the target's existing one; OnOver, a string, is simply reassigned.
			result.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(src.Info, null, autoNew);
			result.OnOver = src.OnOver;

			return result;
		}

		public static bool ObjectEqualsDialogFlowerDrinkEnd(object obj1, object obj2)
		{
			DialogFlowerDrinkEnd val1 = (DialogFlowerDrinkEnd)obj1;
			DialogFlowerDrinkEnd val2 = (DialogFlowerDrinkEnd)obj2;

			// Two nulls count as equal and exactly one null as unequal, before any field is
			// touched.
			if (val1 == null && val2 == null)
				return true;

			if (val1 == null || val2 == null)
				return false;

			if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(val1.Info, val2.Info)) return false;
			if (val1.OnOver != val2.OnOver) return false;
			return true;
		}

		public static void ExchangeDialogFlowerDrinkEnd(object obj, IExchange ex)
		{
			DialogFlowerDrinkEnd val = (DialogFlowerDrinkEnd)obj;
			if (val == null)
				return;

			// Each field goes to the exchange under its own name, and whatever value comes back
			// replaces it.
			val.Info = (DialogInfo)ex.Exchange("Info", val.Info);
			val.OnOver = (string)ex.Exchange("OnOver", val.OnOver);
		}

	}
}
