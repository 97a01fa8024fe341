/*
 * Holds two lists of material loop keys and an unlock flag, with static routines that move them
 * through node-based readers, writers and exchangers. Loops and AllLoops are handled the same way
 * and independently of each other. Each becomes its own array node, is cleared and refilled on
 * clone, and is compared in order on equality, after which the flag decides the result.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.RecipeModel
{
    [DataObject("解锁材料回收数量",
    Label2 = "XY",
    Description = "解锁材料回收数量",
    GroupName = "MiniGames")]
    public class UnlockMaterialLoopInfo
    {
        /// <summary>
        /// 已解锁回收的道具
        /// </summary>
        [References(typeof(string), Serializer = typeof(MaterialLoop))]
        public List<string> Loops = new List<string>();

        /// <summary>
        /// 所有回收材料的道具（其中未解锁的为null）
        /// </summary>
        [References(typeof(string), Serializer = typeof(MaterialLoop))]
        public List<string> AllLoops = new List<string>();

        /// <summary>
        /// 解锁节点
        /// </summary>
        public bool IsUnlock;

        /// <summary>
        /// Both lists are read before the flag, and the items are appended in array order to the
        /// lists built by the initializers.
        /// </summary>
        public static object ReadUnlockMaterialLoopInfo(IDataReader reader)
        {
            UnlockMaterialLoopInfo obj = new UnlockMaterialLoopInfo();
            foreach (IDataReader node in reader.Nodes("Loops"))
            {
                obj.Loops.Add(ObjectType.ReadString(node));
            }
            foreach (IDataReader node in reader.Nodes("AllLoops"))
            {
                obj.AllLoops.Add(ObjectType.ReadString(node));
            }
            obj.IsUnlock = ObjectType.ReadBoolean(reader.Node("IsUnlock"));
            return obj;
        }

        public static void WriteUnlockMaterialLoopInfo(IDataWriter writer, object value)
        {
            UnlockMaterialLoopInfo obj = (UnlockMaterialLoopInfo)value;
            if (obj == null)
            {
                return;
            }
            // Each null list is written as an empty array, so a non-null object always produces
            // both a "Loops" node and an "AllLoops" node.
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
            // Entries in AllLoops keep their positions, including any null entries the field
            // comment allows, because each item is written one by one in order.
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
            ObjectType.WriteBoolean(writer.Node("IsUnlock"), obj.IsUnlock);
        }

        public static object CloneUnlockMaterialLoopInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new UnlockMaterialLoopInfo() : null;
            }
            UnlockMaterialLoopInfo sourceObj = (UnlockMaterialLoopInfo)source;
            UnlockMaterialLoopInfo targetObj = target != null ? (UnlockMaterialLoopInfo)target : new UnlockMaterialLoopInfo();
            // Clearing first makes a reused target match the source instead of stacking new
            // entries on top of old ones.
            targetObj.Loops.Clear();
            foreach (string item in sourceObj.Loops)
            {
                targetObj.Loops.Add(item);
            }
            targetObj.AllLoops.Clear();
            foreach (string item in sourceObj.AllLoops)
            {
                targetObj.AllLoops.Add(item);
            }
            targetObj.IsUnlock = sourceObj.IsUnlock;
            return targetObj;
        }

        public static bool ObjectEqualsUnlockMaterialLoopInfo(object obj1, object obj2)
        {
            UnlockMaterialLoopInfo left = (UnlockMaterialLoopInfo)obj1;
            UnlockMaterialLoopInfo right = (UnlockMaterialLoopInfo)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // The lists are compared by count and then index by index: ["x",null] equals
            // ["x",null], but it does not equal [null,"x"].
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
            // The flag is reached only when both lists already match.
            return left.IsUnlock == right.IsUnlock;
        }

        public static void ExchangeUnlockMaterialLoopInfo(object obj, IExchange ex)
        {
            UnlockMaterialLoopInfo target = (UnlockMaterialLoopInfo)obj;
            if (target == null)
            {
                return;
            }
            // The exchanger may return a new list for each field, and that list replaces the old
            // one.
            target.Loops = (List<string>)ex.Exchange("Loops", target.Loops);
            target.AllLoops = (List<string>)ex.Exchange("AllLoops", target.AllLoops);
            target.IsUnlock = (bool)ex.Exchange("IsUnlock", target.IsUnlock);
        }
    }
}
