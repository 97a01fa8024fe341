/*
 * Dialog node that refers to a reward through Reward, a string key resolved in DataStorage as a
 * LimitRewardItem. It also embeds three nested dialogs: Get, UnGet and OnBagNot. The static
 * helpers read, write, clone, compare and exchange all five fields under node names equal to the
 * field names. The nested dialogs use the general ObjectType routines, while Info uses
 * DialogInfoTypeInfo.
 */
using Melvitor;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.ViewModels
{
    public class DialogGetOnlyReward : DialogBase
    {
		#region Properties

		public DialogInfo Info;
		public string Reward;
			public LimitRewardItem GetRewardObject()
			{
				// Looks the key up on every call and returns null through the as-cast when the
				// stored object is not a LimitRewardItem.
				return DataStorage.GetObject(Reward, typeof(LimitRewardItem)) as LimitRewardItem;
			}
		
		public DialogBase Get;
		public DialogBase UnGet;
		public DialogBase OnBagNot;
		#endregion //Properties

		#region Constructors and Destructor

        public DialogGetOnlyReward()
        {
        }

		#endregion //Constructors and Destructor



		public static object ReadDialogGetOnlyReward(IDataReader reader)
		{
			DialogGetOnlyReward result = new DialogGetOnlyReward();
			
			// Fields are read from named nodes, so node order does not link them, but each name
			// must match the one used in Write.
			result.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
			result.Reward = ObjectType.ReadString(reader.Node("Reward"));
			// Each nested dialog is read without a type argument and cast to DialogBase; anything
			// else read here throws InvalidCastException.
			result.Get = (DialogBase)ObjectType.ReadObject(reader.Node("Get"), null);
			result.UnGet = (DialogBase)ObjectType.ReadObject(reader.Node("UnGet"), null);
			result.OnBagNot = (DialogBase)ObjectType.ReadObject(reader.Node("OnBagNot"), null);

			return result;
		}

		public static void WriteDialogGetOnlyReward(IDataWriter writer, object value)
		{
			DialogGetOnlyReward obj = (DialogGetOnlyReward)value;
			// A null value is skipped without writing any nodes.
			if (obj == null)
				return;
			
			ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), obj.Info);
			ObjectType.WriteString(writer.Node("Reward"), obj.Reward);
			ObjectType.WriteObject(writer.Node("Get"), obj.Get, false);
			ObjectType.WriteObject(writer.Node("UnGet"), obj.UnGet, false);
			// All three nested dialogs use the general object writer, which pairs with ReadObject
			// in Read.
			ObjectType.WriteObject(writer.Node("OnBagNot"), obj.OnBagNot, false);
		}

		public static object CloneDialogGetOnlyReward(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				// A missing source yields a blank instance when autoNew is set, and null
				// otherwise.
				if (autoNew)
					return new DialogGetOnlyReward();
				else
					return null;
			}

			DialogGetOnlyReward src = (DialogGetOnlyReward)source;
			// A given target is filled and returned; otherwise a new instance is created.
			DialogGetOnlyReward result = target != null ? (DialogGetOnlyReward)target : new DialogGetOnlyReward();

			result.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(src.Info, null, autoNew);
			// Only the key string is copied, not the reward object it points to.
			result.Reward = src.Reward;
			// Each nested dialog is cloned with a null target rather than sharing the reference,
			// and autoNew decides what a null branch becomes.
			result.Get = (DialogBase)ObjectType.Clone<DialogBase>(src.Get, null, autoNew);
			result.UnGet = (DialogBase)ObjectType.Clone<DialogBase>(src.UnGet, null, autoNew);
			result.OnBagNot = (DialogBase)ObjectType.Clone<DialogBase>(src.OnBagNot, null, autoNew);

			return result;
		}

		public static bool ObjectEqualsDialogGetOnlyReward(object obj1, object obj2)
		{
			DialogGetOnlyReward val1 = (DialogGetOnlyReward)obj1;
			DialogGetOnlyReward val2 = (DialogGetOnlyReward)obj2;

			// Two nulls are equal and one null is unequal; otherwise every field must match.
			if (val1 == null && val2 == null)
				return true;

			if (val1 == null || val2 == null)
				return false;

			if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(val1.Info, val2.Info)) return false;
			// Rewards compare by key string alone, without looking anything up in DataStorage.
			if (val1.Reward != val2.Reward) return false;
			// Nested dialogs are compared through ObjectType.ObjectEquals rather than by
			// reference, in the order Get, UnGet, OnBagNot.
			if (!ObjectType.ObjectEquals(val1.Get, val2.Get)) return false;
			if (!ObjectType.ObjectEquals(val1.UnGet, val2.UnGet)) return false;
			if (!ObjectType.ObjectEquals(val1.OnBagNot, val2.OnBagNot)) return false;
			return true;
		}

		public static void ExchangeDialogGetOnlyReward(object obj, IExchange ex)
		{
			DialogGetOnlyReward val = (DialogGetOnlyReward)obj;
			if (val == null)
				return;

			val.Info = (DialogInfo)ex.Exchange("Info", val.Info);
			val.Reward = (string)ex.Exchange("Reward", val.Reward);
			val.Get = (DialogBase)ex.Exchange("Get", val.Get);
			val.UnGet = (DialogBase)ex.Exchange("UnGet", val.UnGet);
			// Each branch is replaced by the exchange's result, which must be a DialogBase or null
			// to pass the cast.
			val.OnBagNot = (DialogBase)ex.Exchange("OnBagNot", val.OnBagNot);
		}

	}
}
