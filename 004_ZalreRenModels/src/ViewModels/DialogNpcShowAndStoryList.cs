/*
 * Holds a dialog step that names one NPC by a string key and carries two ordered lists, one of
 * story entries and one of quest entries. It also provides static routines that read, write,
 * clone, compare and exchange the step. Info and each list item are passed to ViewModelFormatter's
 * handler for their type. Npc stays a plain string and becomes a character object only when
 * GetNpcObject is called. Read, Write, Clone, equality and Exchange all visit the fields in the
 * order Info, Npc, Story, Quests, under the same node names.
 */
using Melvitor;
using System;
using System.Collections.Generic;

namespace ZalreRen.Models.ViewModels
{
    public class DialogNpcShowAndStoryList : DialogBase
    {
        public DialogInfo Info;

        public string Npc;
        /// <summary>
        /// Looks up the stored Npc key through DataStorage on every call. The as cast gives null
        /// when the lookup returns something that is not a CharacterInfo.
        /// </summary>
        public CoreModels.CharacterInfo GetNpcObject()
        {
            return DataStorage.GetObject(this.Npc, typeof(CoreModels.CharacterInfo)) as CoreModels.CharacterInfo;
        }

        /// <summary>
        /// This list and Quests are created here, so Read and Clone can append to them directly
        /// without making a list first.
        /// </summary>
        public List<StoryDialogInfo> Story = new List<StoryDialogInfo>();

        public List<QuestLimitDialogInfo> Quests = new List<QuestLimitDialogInfo>();

        public static object ReadDialogNpcShowAndStoryList(IDataReader reader)
        {
            DialogNpcShowAndStoryList obj = new DialogNpcShowAndStoryList();
  			obj.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
			obj.Npc = ObjectType.ReadString(reader.Node("Npc"));
			// Each Story node becomes a new item appended in node order, so the list keeps the
			// stored order. Having no Story nodes leaves the list empty.
			foreach (var item in reader.Nodes("Story"))
			{
				obj.Story.Add((StoryDialogInfo)ViewModelFormatter.StoryDialogInfoTypeInfo.Read(item));
			}
			foreach (var item in reader.Nodes("Quests"))
			{
				obj.Quests.Add((QuestLimitDialogInfo)ViewModelFormatter.QuestLimitDialogInfoTypeInfo.Read(item));
			}
            return obj;
        }

        public static void WriteDialogNpcShowAndStoryList(IDataWriter writer, object value)
        {
            DialogNpcShowAndStoryList obj = (DialogNpcShowAndStoryList)value;
            // A null value writes no nodes at all, not even Info or Npc.
            if (obj == null)
                return;

			ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), obj.Info);
			ObjectType.WriteString(writer.Node("Npc"), obj.Npc);
			if (obj.Story != null)
			{
				var array = writer.Nodes("Story", obj.Story.Count);
				foreach (var item in obj.Story)
				{
					ViewModelFormatter.StoryDialogInfoTypeInfo.Write(array.Item(), item);
				}
				array.Finish();
			}
			else
			{
				// A null list is still written as a Story array with a count of zero instead of
				// being left out.
				writer.Nodes("Story", 0).Finish();
			}

			if (obj.Quests != null)
			{
				var array = writer.Nodes("Quests", obj.Quests.Count);
				foreach (var item in obj.Quests)
				{
					ViewModelFormatter.QuestLimitDialogInfoTypeInfo.Write(array.Item(), item);
				}
				array.Finish();
			}
			else
			{
				writer.Nodes("Quests", 0).Finish();
			}

        }

        public static object CloneDialogNpcShowAndStoryList(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new DialogNpcShowAndStoryList();
                }
                else
                {
                    return null;
                }
            }

            DialogNpcShowAndStoryList src = (DialogNpcShowAndStoryList)source;
            // A given target is filled in place and returned; otherwise a new instance is made.
            // With a null source the target is ignored: Clone(null, t, true) returns a fresh empty
            // object and Clone(null, t, false) returns null.
            DialogNpcShowAndStoryList resultObj = target != null ? (DialogNpcShowAndStoryList)target : new DialogNpcShowAndStoryList();

  			// Nested values are cloned with a null target, so Info and every list item become new
  			// copies. Objects already held by the target are not reused.
  			resultObj.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(src.Info, null, autoNew);
			// Strings are immutable, so sharing the reference is as good as a copy.
			resultObj.Npc = src.Npc;
			// Clearing first stops the target's old entries from surviving. A target with 3
			// stories cloned from a source with 2 ends up with exactly 2.
			resultObj.Story.Clear();
			foreach (var item in src.Story)
			{
				resultObj.Story.Add((StoryDialogInfo)ViewModelFormatter.StoryDialogInfoTypeInfo.Clone(item, null, autoNew));
			}
			resultObj.Quests.Clear();
			foreach (var item in src.Quests)
			{
				resultObj.Quests.Add((QuestLimitDialogInfo)ViewModelFormatter.QuestLimitDialogInfoTypeInfo.Clone(item, null, autoNew));
			}
            return resultObj;
        }
        
        public static bool ObjectEqualsDialogNpcShowAndStoryList(object obj1, object obj2)
        {
            DialogNpcShowAndStoryList a = (DialogNpcShowAndStoryList)obj1;
            DialogNpcShowAndStoryList b = (DialogNpcShowAndStoryList)obj2;
            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;

  			if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(a.Info, b.Info)) return false;
			if (a.Npc != b.Npc) return false;
			// Lengths are compared first, so the index loop below stays in range for b. Items are
			// then compared in pairs by position, so the same entries in a different order count
			// as unequal.
			if (!(a.Story.Count == b.Story.Count)) return false;
			for (int i = 0; i < a.Story.Count; i++)
			{
				if (!ViewModelFormatter.StoryDialogInfoTypeInfo.ObjectEquals(a.Story[i], b.Story[i])) return false;
			}
			if (!(a.Quests.Count == b.Quests.Count)) return false;
			for (int i = 0; i < a.Quests.Count; i++)
			{
				if (!ViewModelFormatter.QuestLimitDialogInfoTypeInfo.ObjectEquals(a.Quests[i], b.Quests[i])) return false;
			}
            return true;
        }

        public static void ExchangeDialogNpcShowAndStoryList(object obj, IExchange ex)
        {
            DialogNpcShowAndStoryList dest = (DialogNpcShowAndStoryList)obj;
            if (dest == null)
                return;

  			// Each field is handed to the exchange under its node name and replaced by whatever
  			// the exchange returns. The exchange therefore decides whether a value is kept or
  			// swapped.
  			dest.Info = (DialogInfo)ex.Exchange("Info", dest.Info);
			dest.Npc = (string)ex.Exchange("Npc", dest.Npc);
			dest.Story = (List<StoryDialogInfo>)ex.Exchange("Story", dest.Story);
			dest.Quests = (List<QuestLimitDialogInfo>)ex.Exchange("Quests", dest.Quests);
        }

    }
}
