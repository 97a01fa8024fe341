/*
 * Describes one favorability level of a date character: a level number and name, an integer limit,
 * and keys for the character and three dialogs. The four string keys are resolved on demand
 * through Melvitor.DataStorage by the Get...Object helpers, and each helper yields null when the
 * stored object is not of the requested type. The static Read, Write, Clone, ObjectEquals and
 * Exchange hooks visit the same seven fields in the same order. Every field is a string or int, so
 * no nested formatter calls are needed.
 */
using ZalreRen.Models.ViewModels;

namespace ZalreRen.Models.CoreModels
{
    public class DateCharacterFavorabilityLvInfo
    {
        /// <summary>
        /// A storage key for a CharacterInfo that GetCharacterObject resolves; equality compares
        /// the key text, not the resolved object.
        /// </summary>
        public string Character;
        public string LvName;
        public int LimitNum;
        public int Lv;
        public string MeetDialog;
        public string GameDialog;
        public string OnEndDialog;

        /// <summary>
        /// Looks the object up again on every call; nothing is cached on the instance.
        /// </summary>
        public CharacterInfo GetCharacterObject()
        {
            return Melvitor.DataStorage.GetObject(Character, typeof(CharacterInfo)) as CharacterInfo;
        }
        public DialogBase GetMeetDialogObject()
        {
            return Melvitor.DataStorage.GetObject(MeetDialog, typeof(DialogBase)) as DialogBase;
        }
        public DialogBase GetGameDialogObject()
        {
            return Melvitor.DataStorage.GetObject(GameDialog, typeof(DialogBase)) as DialogBase;
        }
        public DialogBase GetOnEndDialogObject()
        {
            return Melvitor.DataStorage.GetObject(OnEndDialog, typeof(DialogBase)) as DialogBase;
        }
/// <summary>
/// Always builds a new object and fills each field from the child node of the same name.
/// </summary>
public static object ReadDateCharacterFavorabilityLvInfo(Melvitor.IDataReader reader)
		{
			DateCharacterFavorabilityLvInfo target = new DateCharacterFavorabilityLvInfo();
			target.Character = Melvitor.ObjectType.ReadString(reader.Node("Character"));
			target.LvName = Melvitor.ObjectType.ReadString(reader.Node("LvName"));
			target.LimitNum = Melvitor.ObjectType.ReadInt32(reader.Node("LimitNum"));
			target.Lv = Melvitor.ObjectType.ReadInt32(reader.Node("Lv"));
			target.MeetDialog = Melvitor.ObjectType.ReadString(reader.Node("MeetDialog"));
			target.GameDialog = Melvitor.ObjectType.ReadString(reader.Node("GameDialog"));
			target.OnEndDialog = Melvitor.ObjectType.ReadString(reader.Node("OnEndDialog"));
			return target;
		}

		public static void WriteDateCharacterFavorabilityLvInfo(Melvitor.IDataWriter writer, object value)
		{
			DateCharacterFavorabilityLvInfo target = (DateCharacterFavorabilityLvInfo)value;
			// A null value writes nothing.
			if (target == null) return;
			Melvitor.ObjectType.WriteString(writer.Node("Character"), target.Character);
			Melvitor.ObjectType.WriteString(writer.Node("LvName"), target.LvName);
			Melvitor.ObjectType.WriteInt32(writer.Node("LimitNum"), target.LimitNum);
			Melvitor.ObjectType.WriteInt32(writer.Node("Lv"), target.Lv);
			Melvitor.ObjectType.WriteString(writer.Node("MeetDialog"), target.MeetDialog);
			Melvitor.ObjectType.WriteString(writer.Node("GameDialog"), target.GameDialog);
			Melvitor.ObjectType.WriteString(writer.Node("OnEndDialog"), target.OnEndDialog);
		}
public static object CloneDateCharacterFavorabilityLvInfo(object source, object target, bool autoNew)
		{
			// A null source yields a new default instance when autoNew is true and null otherwise;
			// any target passed in is ignored in that case.
			if (source == null)
			{
				if (autoNew)
					return new DateCharacterFavorabilityLvInfo();
				else
					return null;
			}

			DateCharacterFavorabilityLvInfo srcObj = (DateCharacterFavorabilityLvInfo)source;
			// A non-null target is overwritten in place and returned, so the caller's own
			// reference sees the copied values.
			DateCharacterFavorabilityLvInfo newObj = target != null ? (DateCharacterFavorabilityLvInfo)target : new DateCharacterFavorabilityLvInfo();

			// Plain assignment gives a full copy because strings are immutable and ints are
			// values.
			newObj.Character = srcObj.Character;
			newObj.LvName = srcObj.LvName;
			newObj.LimitNum = srcObj.LimitNum;
			newObj.Lv = srcObj.Lv;
			newObj.MeetDialog = srcObj.MeetDialog;
			newObj.GameDialog = srcObj.GameDialog;
			newObj.OnEndDialog = srcObj.OnEndDialog;
			return newObj;
		}

		public static bool ObjectEqualsDateCharacterFavorabilityLvInfo(object obj1, object obj2)
		{
			DateCharacterFavorabilityLvInfo left = (DateCharacterFavorabilityLvInfo)obj1;
			DateCharacterFavorabilityLvInfo right = (DateCharacterFavorabilityLvInfo)obj2;
			// Both null counts as equal and one null as unequal; after that the first differing
			// field ends the check.
			if (left == null && right == null)
				return true;

			if (left == null || right == null)
				return false;

			if (left.Character != right.Character)
				return false;
			if (left.LvName != right.LvName)
				return false;
			if (left.LimitNum != right.LimitNum)
				return false;
			if (left.Lv != right.Lv)
				return false;
			if (left.MeetDialog != right.MeetDialog)
				return false;
			if (left.GameDialog != right.GameDialog)
				return false;
			if (left.OnEndDialog != right.OnEndDialog)
				return false;
			return true;
		}

		public static void ExchangeDateCharacterFavorabilityLvInfo(object obj, Melvitor.IExchange ex)
		{
			DateCharacterFavorabilityLvInfo target = (DateCharacterFavorabilityLvInfo)obj;
			if (target == null) return;
			// Each cast must match what the exchange returns; an int field needs a boxed int back.
			target.Character = (string)ex.Exchange("Character", target.Character);
			target.LvName = (string)ex.Exchange("LvName", target.LvName);
			target.LimitNum = (int)ex.Exchange("LimitNum", target.LimitNum);
			target.Lv = (int)ex.Exchange("Lv", target.Lv);
			target.MeetDialog = (string)ex.Exchange("MeetDialog", target.MeetDialog);
			target.GameDialog = (string)ex.Exchange("GameDialog", target.GameDialog);
			target.OnEndDialog = (string)ex.Exchange("OnEndDialog", target.OnEndDialog);
		}

    }
}
