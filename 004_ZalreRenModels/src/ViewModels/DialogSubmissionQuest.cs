/*
 * Represents a dialog tied to a quest key, with three outcome dialogs, plus its static read,
 * write, clone, equality and exchange routines. GetQuestObject turns the Quest key into a
 * QuestInfo through DataStorage each time it is called. Only the key is stored, so clones share
 * the key string rather than a quest object. All five routines use the same node names in the same
 * field order, Info first and OnBagNot last.
 */
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.SectModels;
namespace ZalreRen.Models.ViewModels
{
	public class DialogSubmissionQuest : DialogBase
	{
		//Info
		public DialogInfo Info;
		//任务
		public string Quest;
		//完成
		public DialogBase Finish;
		//未完成
		public DialogBase UnFinish;
		//没有任务对话
		public DialogBase OnBagNot;
        /// <summary>
        /// The lookup runs on every call and returns null when the stored object is not a
        /// QuestInfo.
        /// </summary>
        public ZalreRen.Models.QuestModels.QuestInfo GetQuestObject() { return DataStorage.GetObject(Quest, typeof(ZalreRen.Models.QuestModels.QuestInfo)) as ZalreRen.Models.QuestModels.QuestInfo; }
        
		//ReadOS
		public static object ReadDialogSubmissionQuest(IDataReader reader)
		{
			DialogSubmissionQuest v = new DialogSubmissionQuest();
			v.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
			v.Quest = ObjectType.ReadString(reader.Node("Quest"));
			// Outcome dialogs are read as objects and cast with as, so a node holding something
			// other than a DialogBase yields null here.
			v.Finish = ObjectType.ReadObject(reader.Node("Finish")) as DialogBase;
			v.UnFinish = ObjectType.ReadObject(reader.Node("UnFinish")) as DialogBase;
			v.OnBagNot = ObjectType.ReadObject(reader.Node("OnBagNot")) as DialogBase;
			return v;
		}
		//WriteOS
		public static void WriteDialogSubmissionQuest(IDataWriter writer, object value)
		{
			DialogSubmissionQuest v = (DialogSubmissionQuest)value;
			if (v == null)
				return;

			ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), v.Info);
			ObjectType.WriteString(writer.Node("Quest"), v.Quest);
			ObjectType.WriteObject(writer.Node("Finish"), v.Finish);
			ObjectType.WriteObject(writer.Node("UnFinish"), v.UnFinish);
			ObjectType.WriteObject(writer.Node("OnBagNot"), v.OnBagNot);
		}
		//CloneOS
		public static object CloneDialogSubmissionQuest(object source, object target, bool autoNew)
		{
			if (source == null)
				return autoNew ? new DialogSubmissionQuest() : (object)null;

			DialogSubmissionQuest v = (DialogSubmissionQuest)source;
			// A supplied target is overwritten field by field and returned; otherwise a new
			// instance is created.
			DialogSubmissionQuest vClone = target != null ? (DialogSubmissionQuest)target : new DialogSubmissionQuest();
			vClone.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(v.Info, null, autoNew);
			vClone.Quest = v.Quest;
			// Each outcome dialog is cloned with a null target, independent of what a reused
			// target held before.
			vClone.Finish = ObjectType.Clone(v.Finish, (DialogBase)null, autoNew);
			vClone.UnFinish = ObjectType.Clone(v.UnFinish, (DialogBase)null, autoNew);
			vClone.OnBagNot = ObjectType.Clone(v.OnBagNot, (DialogBase)null, autoNew);
			return vClone;
		}
		//ObjectEqualsOS
		public static bool ObjectEqualsDialogSubmissionQuest(object obj1, object obj2)
		{
			DialogSubmissionQuest v1 = (DialogSubmissionQuest)obj1;
			DialogSubmissionQuest v2 = (DialogSubmissionQuest)obj2;
			if (v1 == null && v2 == null)
				return true;
			if (v1 == null || v2 == null)
				return false;

			if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(v1.Info, v2.Info)) return false;
			// Quest keys compare by string content; a null key matches only another null key.
			if (v1.Quest != v2.Quest) return false;
			if (!ObjectType.ObjectEquals(v1.Finish, v2.Finish)) return false;
			if (!ObjectType.ObjectEquals(v1.UnFinish, v2.UnFinish)) return false;
			if (!ObjectType.ObjectEquals(v1.OnBagNot, v2.OnBagNot)) return false;
			return true;
		}
		//ExchangeOS
		public static void ExchangeDialogSubmissionQuest(object obj, IExchange ex)
		{
			DialogSubmissionQuest v = (DialogSubmissionQuest)obj;
			if (v == null)
				return;

			v.Info = (DialogInfo)ex.Exchange("Info", v.Info);
			v.Quest = (string)ex.Exchange("Quest", v.Quest);
			// Every field is reassigned from the exchange result, and the cast throws if a
			// non-dialog value comes back.
			v.Finish = (DialogBase)ex.Exchange("Finish", v.Finish);
			v.UnFinish = (DialogBase)ex.Exchange("UnFinish", v.UnFinish);
			v.OnBagNot = (DialogBase)ex.Exchange("OnBagNot", v.OnBagNot);
		}
	}
}
