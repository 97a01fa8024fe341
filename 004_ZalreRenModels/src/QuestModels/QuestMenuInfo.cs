/*
 * Holds one quest-menu entry as plain fields: string keys to other records, integer grouping,
 * sorting and lock values, display texts, and a list of lock-condition keys. The Get...Object
 * helpers resolve those keys through DataStorage. The static read, write, clone, compare and
 * exchange hooks each walk the same twelve fields in declaration order, following the pattern used
 * for QuestInfo.
 */
using Melvitor;
using Melvitor.Rex;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.QuestModels
{
    /// <summary>
    /// 列表信息（前置结构）
    /// </summary>
    public class QuestMenuInfo
    {
        /// <summary>
        /// 任务ID
        /// </summary>
        public string Quest;
        /// <summary>
        /// 任务组
        /// </summary>
        public int Group;
        /// <summary>
        /// 任务排序
        /// </summary>
        public int SortId;
        /// <summary>
        /// 类型 1主任务 2支线任务 3日常任务 0为特殊任务除了以上的值外都不会显示
        /// </summary>
        public int ListId;
        /// <summary>
        /// 大类任务排序 锁定显示的id时只看这个排序
        /// </summary>
        public int ListSortId;
        /// <summary>
        /// 任务角色外形
        /// </summary>
        public string QuestShapeCharacter;
        /// <summary>
        /// 显示主任务时显示的任务ID
        /// </summary>
        public string ShowLockQuest;
        /// <summary>
        /// 主任务是否显示为灰色未激活状态
        /// </summary>
        public int HasLock;
        /// <summary>
        /// 按键后提示信息
        /// </summary>
        public string LockTip;
        /// <summary>
        /// 任务前置条件
        /// </summary>
        public List<string> LockCond = new List<string>();
        /// <summary>
        /// 条件未达成时显示语
        /// </summary>
        public string UnActiveDesc;
        /// <summary>
        /// 条件未达成时显示语2
        /// </summary>
        public string UnActiveCond;


        /// <summary>
        /// Resolves the LockCond key at the given index as a PreQuestMenuInfo. Only the upper bound
        /// is checked: with three keys, index 2 resolves the third key, while index 3 returns null
        /// without calling DataStorage.
        /// </summary>
        public PreQuestMenuInfo GetLockCondInfo(int index)
        {
            if (index >= LockCond.Count)
            {
                return null;
            }

            return DataStorage.GetObject<PreQuestMenuInfo>(LockCond[index]);
        }

        /// <summary>
        /// Each key helper looks up its key in DataStorage on every call, with no caching. The as
        /// cast gives null when the stored object is not of the requested type.
        /// </summary>
        public QuestInfo GetQuestObject()
        {
            return DataStorage.GetObject(Quest, typeof(QuestInfo)) as QuestInfo;
        }

        public CharacterInfo GetQuestShapeCharacterObject()
        {
            return DataStorage.GetObject(QuestShapeCharacter, typeof(CharacterInfo)) as CharacterInfo;
        }

        public QuestInfo GetShowLockQuestObject()
        {
            return DataStorage.GetObject(ShowLockQuest, typeof(QuestInfo)) as QuestInfo;
        }

        /// <summary>
        /// Reads the fields in declaration order; the integer fields, HasLock included, are read as
        /// plain Int32 values. LockCond starts as the empty list from its initializer, so a
        /// LockCond node with no entries yields an empty list.
        /// </summary>
        public static object ReadQuestMenuInfo(IDataReader reader)
        {
            var obj = new QuestMenuInfo();
            obj.Quest = ObjectType.ReadString(reader.Node("Quest"));
            obj.Group = ObjectType.ReadInt32(reader.Node("Group"));
            obj.SortId = ObjectType.ReadInt32(reader.Node("SortId"));
            obj.ListId = ObjectType.ReadInt32(reader.Node("ListId"));
            obj.ListSortId = ObjectType.ReadInt32(reader.Node("ListSortId"));
            obj.QuestShapeCharacter = ObjectType.ReadString(reader.Node("QuestShapeCharacter"));
            obj.ShowLockQuest = ObjectType.ReadString(reader.Node("ShowLockQuest"));
            obj.HasLock = ObjectType.ReadInt32(reader.Node("HasLock"));
            obj.LockTip = ObjectType.ReadString(reader.Node("LockTip"));

            foreach (IDataReader lockCondReader in reader.Nodes("LockCond"))
            {
                obj.LockCond.Add(ObjectType.ReadString(lockCondReader));
            }

            obj.UnActiveDesc = ObjectType.ReadString(reader.Node("UnActiveDesc"));
            obj.UnActiveCond = ObjectType.ReadString(reader.Node("UnActiveCond"));
            return obj;
        }

        /// <summary>
        /// Writes the same nodes in the order ReadQuestMenuInfo reads them. A null value writes
        /// nothing, and a null LockCond is written as an empty array, so it reads back as an empty
        /// list.
        /// </summary>
        public static void WriteQuestMenuInfo(IDataWriter writer, object value)
        {
            var obj = (QuestMenuInfo)value;
            if (obj == null)
                return;

            ObjectType.WriteString(writer.Node("Quest"), obj.Quest);
            ObjectType.WriteInt32(writer.Node("Group"), obj.Group);
            ObjectType.WriteInt32(writer.Node("SortId"), obj.SortId);
            ObjectType.WriteInt32(writer.Node("ListId"), obj.ListId);
            ObjectType.WriteInt32(writer.Node("ListSortId"), obj.ListSortId);
            ObjectType.WriteString(writer.Node("QuestShapeCharacter"), obj.QuestShapeCharacter);
            ObjectType.WriteString(writer.Node("ShowLockQuest"), obj.ShowLockQuest);
            ObjectType.WriteInt32(writer.Node("HasLock"), obj.HasLock);
            ObjectType.WriteString(writer.Node("LockTip"), obj.LockTip);

            if (obj.LockCond != null)
            {
                // The array node is opened with its count before the items are written, and Finish
                // closes it after them.
                var arrayWriter = writer.Nodes("LockCond", obj.LockCond.Count);
                foreach (var item in obj.LockCond)
                {
                    ObjectType.WriteString(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("LockCond", 0).Finish();
            }

            ObjectType.WriteString(writer.Node("UnActiveDesc"), obj.UnActiveDesc);
            ObjectType.WriteString(writer.Node("UnActiveCond"), obj.UnActiveCond);
        }

        /// <summary>
        /// Fills target, or a new QuestMenuInfo when target is null. With a null source it returns
        /// a blank entry only when autoNew is true. Every field is a string, an int or a list of
        /// strings, so a direct assignment per field is enough and autoNew plays no further part.
        /// </summary>
        public static object CloneQuestMenuInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new QuestMenuInfo();
                }
                else
                {
                    return null;
                }
            }

            var obj = (QuestMenuInfo)source;
            var newObj = target != null ? (QuestMenuInfo)target : new QuestMenuInfo();

            newObj.Quest = obj.Quest;
            newObj.Group = obj.Group;
            newObj.SortId = obj.SortId;
            newObj.ListId = obj.ListId;
            newObj.ListSortId = obj.ListSortId;
            newObj.QuestShapeCharacter = obj.QuestShapeCharacter;
            newObj.ShowLockQuest = obj.ShowLockQuest;
            newObj.HasLock = obj.HasLock;
            newObj.LockTip = obj.LockTip;

            // LockCond is cleared and refilled rather than replaced, so a reused target keeps its
            // own list instance instead of sharing the source's list.
            newObj.LockCond.Clear();
            foreach (var item in obj.LockCond)
            {
                newObj.LockCond.Add(item);
            }

            newObj.UnActiveDesc = obj.UnActiveDesc;
            newObj.UnActiveCond = obj.UnActiveCond;
            return newObj;
        }

        /// <summary>
        /// Two nulls are equal and a single null is not. Otherwise fields are compared in
        /// declaration order, with strings compared by value. LockCond must match in count and then
        /// entry by entry, so the same keys in another order make two entries unequal.
        /// </summary>
        public static bool ObjectEqualsQuestMenuInfo(object obj1, object obj2)
        {
            var value1 = (QuestMenuInfo)obj1;
            var value2 = (QuestMenuInfo)obj2;

            if (value1 == null && value2 == null)
            {
                return true;
            }
            else if (value1 == null || value2 == null)
            {
                return false;
            }

            if (value1.Quest != value2.Quest) return false;
            if (value1.Group != value2.Group) return false;
            if (value1.SortId != value2.SortId) return false;
            if (value1.ListId != value2.ListId) return false;
            if (value1.ListSortId != value2.ListSortId) return false;
            if (value1.QuestShapeCharacter != value2.QuestShapeCharacter) return false;
            if (value1.ShowLockQuest != value2.ShowLockQuest) return false;
            if (value1.HasLock != value2.HasLock) return false;
            if (value1.LockTip != value2.LockTip) return false;

            if (value1.LockCond.Count != value2.LockCond.Count) return false;
            for (int i1 = 0; i1 < value1.LockCond.Count; i1++)
            {
                if (value1.LockCond[i1] != value2.LockCond[i1]) return false;
            }

            if (value1.UnActiveDesc != value2.UnActiveDesc) return false;
            if (value1.UnActiveCond != value2.UnActiveCond) return false;
            return true;
        }

        /// <summary>
        /// Passes each field by name to the exchange visitor and stores back the result cast to the
        /// field's type. LockCond goes through as one list object that the visitor may replace, and
        /// a null value is skipped.
        /// </summary>
        public static void ExchangeQuestMenuInfo(object obj, IExchange ex)
        {
            var value = (QuestMenuInfo)obj;
            if (value == null)
                return;

            value.Quest = (string)ex.Exchange("Quest", value.Quest);
            value.Group = (int)ex.Exchange("Group", value.Group);
            value.SortId = (int)ex.Exchange("SortId", value.SortId);
            value.ListId = (int)ex.Exchange("ListId", value.ListId);
            value.ListSortId = (int)ex.Exchange("ListSortId", value.ListSortId);
            value.QuestShapeCharacter = (string)ex.Exchange("QuestShapeCharacter", value.QuestShapeCharacter);
            value.ShowLockQuest = (string)ex.Exchange("ShowLockQuest", value.ShowLockQuest);
            value.HasLock = (int)ex.Exchange("HasLock", value.HasLock);
            value.LockTip = (string)ex.Exchange("LockTip", value.LockTip);
            value.LockCond = (List<string>)ex.Exchange("LockCond", value.LockCond);
            value.UnActiveDesc = (string)ex.Exchange("UnActiveDesc", value.UnActiveDesc);
            value.UnActiveCond = (string)ex.Exchange("UnActiveCond", value.UnActiveCond);
        }

    }
}
