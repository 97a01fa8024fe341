/*
 * Carries a single integer GroupId for a dialog, with the static read, write, clone, equality and
 * exchange routines for it. GroupId is a value type, so it needs no null handling. A newly created
 * instance, including one made by Clone from a null source, holds 0.
 */
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.CityModel;
namespace ZalreRen.Models.ViewModels
{
	public class DialogShowStudyAchievement : DialogBase
	{
		//GroupId
		public int GroupId;
		//ReadOS
		public static object ReadDialogShowStudyAchievement(IDataReader reader)
		{
			DialogShowStudyAchievement v = new DialogShowStudyAchievement();
			v.GroupId = ObjectType.ReadInt32(reader.Node("GroupId"));
			return v;
		}
		//WriteOS
		public static void WriteDialogShowStudyAchievement(IDataWriter writer, object value)
		{
			DialogShowStudyAchievement v = (DialogShowStudyAchievement)value;
			if (v == null)
				return;

			ObjectType.WriteInt32(writer.Node("GroupId"), v.GroupId);
		}
		//CloneOS
		public static object CloneDialogShowStudyAchievement(object source, object target, bool autoNew)
		{
			// With autoNew set, a missing source yields an instance whose GroupId is 0.
			if (source == null)
				return autoNew ? new DialogShowStudyAchievement() : (object)null;

			DialogShowStudyAchievement v = (DialogShowStudyAchievement)source;
			DialogShowStudyAchievement vClone = target != null ? (DialogShowStudyAchievement)target : new DialogShowStudyAchievement();
			vClone.GroupId = v.GroupId;
			return vClone;
		}
		//ObjectEqualsOS
		public static bool ObjectEqualsDialogShowStudyAchievement(object obj1, object obj2)
		{
			DialogShowStudyAchievement v1 = (DialogShowStudyAchievement)obj1;
			DialogShowStudyAchievement v2 = (DialogShowStudyAchievement)obj2;
			if (v1 == null && v2 == null)
				return true;
			if (v1 == null || v2 == null)
				return false;

			// Plain integer comparison; there is no key lookup involved.
			if (v1.GroupId != v2.GroupId) return false;
			return true;
		}
		//ExchangeOS
		public static void ExchangeDialogShowStudyAchievement(object obj, IExchange ex)
		{
			DialogShowStudyAchievement v = (DialogShowStudyAchievement)obj;
			if (v == null)
				return;

			// The result of Exchange is unboxed with an int cast, so it must come back as a boxed
			// int; a boxed long or a null would throw.
			v.GroupId = (int)ex.Exchange("GroupId", v.GroupId);
		}
	}
}
