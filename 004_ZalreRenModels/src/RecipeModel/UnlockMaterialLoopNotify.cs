/*
 * Carries three ordered lists of material loop keys and serializes them with static read, write,
 * clone, equality and exchange routines. All three lists go through the same steps in the fixed
 * order Loops, LockLoops, AllLoops. Each is its own array node of strings and is emptied and
 * refilled on clone. Equality fails at the first list whose count or any entry differs. Each list
 * is handled on its own, and no step compares one list with another.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.RecipeModel
{
    [DataObject("解锁回收材料通知",
    Label2 = "XY",
    Description = "解锁回收材料通知",
    GroupName = "MiniGames",
    Export = false)]
    public class UnlockMaterialLoopNotify
    {
        /// <summary>
        /// 已解锁回收的道具
        /// </summary>
        [References(typeof(string), Serializer = typeof(MaterialLoop))]
        public List<string> Loops = new List<string>();

        /// <summary>
        /// 未解锁回收的道具
        /// </summary>
        [References(typeof(string), Serializer = typeof(MaterialLoop))]
        public List<string> LockLoops = new List<string>();

        /// <summary>
        /// 所有回收材料的道具
        /// </summary>
        [References(typeof(string), Serializer = typeof(MaterialLoop))]
        public List<string> AllLoops = new List<string>();

        public static object ReadUnlockMaterialLoopNotify(IDataReader reader)
        {
            // A new object is built, and its three initializer lists receive the stored items in
            // order.
            UnlockMaterialLoopNotify obj = new UnlockMaterialLoopNotify();
            foreach (IDataReader node in reader.Nodes("Loops"))
            {
                obj.Loops.Add(ObjectType.ReadString(node));
            }
            foreach (IDataReader node in reader.Nodes("LockLoops"))
            {
                obj.LockLoops.Add(ObjectType.ReadString(node));
            }
            foreach (IDataReader node in reader.Nodes("AllLoops"))
            {
                obj.AllLoops.Add(ObjectType.ReadString(node));
            }
            return obj;
        }

        public static void WriteUnlockMaterialLoopNotify(IDataWriter writer, object value)
        {
            UnlockMaterialLoopNotify obj = (UnlockMaterialLoopNotify)value;
            if (obj == null)
            {
                return;
            }
            // A null list becomes a zero-length array node. Reading it back gives an empty list,
            // not null.
            if (obj.Loops != null)
            {
                IDataArrayWriter array = writer.Nodes("Loops", obj.Loops.Count);
                foreach (string item in obj.Loops)
                {
                    ObjectType.WriteString(array.Item(), item);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("Loops", 0).Finish();
            }
            // LockLoops is written between the other two lists, in the same order that Read
            // expects.
            if (obj.LockLoops != null)
            {
                IDataArrayWriter array = writer.Nodes("LockLoops", obj.LockLoops.Count);
                foreach (string item in obj.LockLoops)
                {
                    ObjectType.WriteString(array.Item(), item);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("LockLoops", 0).Finish();
            }
            if (obj.AllLoops != null)
            {
                IDataArrayWriter array = writer.Nodes("AllLoops", obj.AllLoops.Count);
                foreach (string item in obj.AllLoops)
                {
                    ObjectType.WriteString(array.Item(), item);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("AllLoops", 0).Finish();
            }
        }

        public static object CloneUnlockMaterialLoopNotify(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new UnlockMaterialLoopNotify() : null;
            }
            UnlockMaterialLoopNotify sourceObj = (UnlockMaterialLoopNotify)source;
            UnlockMaterialLoopNotify targetObj = target != null ? (UnlockMaterialLoopNotify)target : new UnlockMaterialLoopNotify();
            // Each target list is cleared before the copy, so a reused target ends with exactly
            // the source's entries. The string references are shared.
            targetObj.Loops.Clear();
            foreach (string item in sourceObj.Loops)
            {
                targetObj.Loops.Add(item);
            }
            targetObj.LockLoops.Clear();
            foreach (string item in sourceObj.LockLoops)
            {
                targetObj.LockLoops.Add(item);
            }
            targetObj.AllLoops.Clear();
            foreach (string item in sourceObj.AllLoops)
            {
                targetObj.AllLoops.Add(item);
            }
            return targetObj;
        }

        public static bool ObjectEqualsUnlockMaterialLoopNotify(object obj1, object obj2)
        {
            UnlockMaterialLoopNotify left = (UnlockMaterialLoopNotify)obj1;
            UnlockMaterialLoopNotify right = (UnlockMaterialLoopNotify)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // Example: Loops match, and LockLoops is ["a"] on one side and [] on the other. The
            // LockLoops count check returns false before AllLoops is looked at.
            if (left.Loops.Count != right.Loops.Count)
            {
                return false;
            }
            for (int i = 0; i < left.Loops.Count; i++)
            {
                if (left.Loops[i] != right.Loops[i])
                {
                    return false;
                }
            }
            if (left.LockLoops.Count != right.LockLoops.Count)
            {
                return false;
            }
            for (int i = 0; i < left.LockLoops.Count; i++)
            {
                if (left.LockLoops[i] != right.LockLoops[i])
                {
                    return false;
                }
            }
            if (left.AllLoops.Count != right.AllLoops.Count)
            {
                return false;
            }
            for (int i = 0; i < left.AllLoops.Count; i++)
            {
                if (left.AllLoops[i] != right.AllLoops[i])
                {
                    return false;
                }
            }
            // This line is reached only when all three lists have matching counts and entries.
            return true;
        }

        public static void ExchangeUnlockMaterialLoopNotify(object obj, IExchange ex)
        {
            UnlockMaterialLoopNotify target = (UnlockMaterialLoopNotify)obj;
            if (target == null)
            {
                return;
            }
            // Each exchange may return a new list instance, and that instance replaces the field.
            target.Loops = (List<string>)ex.Exchange("Loops", target.Loops);
            target.LockLoops = (List<string>)ex.Exchange("LockLoops", target.LockLoops);
            target.AllLoops = (List<string>)ex.Exchange("AllLoops", target.AllLoops);
        }
    }
}
