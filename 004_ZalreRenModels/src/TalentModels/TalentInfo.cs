/*
 * Holds one talent-tree node's configuration and the static hooks that TalentModelFormatter
 * registers to read, write, deep-copy, compare and exchange it. Every hook walks the same fields,
 * so a new field must be added to all five, under the same node name on the read and write sides.
 * Each instance owns its two unlock lists: clone copies their items into the target's own lists,
 * while exchange may swap in whatever list the exchanger returns. ExInfo holds a TalentExInfo
 * subclass and goes through ObjectType's generic object calls rather than field by field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;

namespace ZalreRen.Models.TalentModels
{
    /// <summary>
    /// 天赋树
    /// </summary>
    public class TalentInfo
    {
        /// <summary>
        /// 天赋Id
        /// </summary>
        public string Id;

        /// <summary>
        /// 天赋名称
        /// </summary>
        public string Name;

        /// <summary>
        /// 描述
        /// </summary>
        public string Desc;

        /// <summary>
        /// 天赋id字符串
        /// </summary>
        public string TalentName;

        /// <summary>
        /// 消耗天赋点
        /// </summary>
        public int CostSp;

        /// <summary>
        /// 预览深度
        /// </summary>
        public int PreviewDepth;

        /// <summary>
        /// 解锁功能，天赋列表
        /// </summary>
        public List<string> Unlocks = new List<string>();

        /// <summary>
        /// 解锁功能，天赋列表
        /// </summary>
        public List<string> Unlocks1 = new List<string>();

        /// <summary>
        /// 扩展信息
        /// </summary>
        public TalentExInfo ExInfo;
        /// <summary>
        /// 是否显示计费天赋点消耗
        /// </summary>
        public bool Display;

        /// <summary>
        /// 天赋树UI上的横坐标
        /// </summary>
        public int U;
        /// <summary>
        /// 天赋树UI上的纵坐标
        /// </summary>
        public int V;

        /// <summary>
        /// 天赋图标
        /// </summary>
        public string Icon;
        /// <summary>
        /// 天赋树背景图
        /// </summary>
        public string BgImg;
        /// <summary>
        /// 天赋树未激活时的背景图
        /// </summary>
        public string ActivateImg;
        /// <summary>
        /// 境界限制
        /// </summary>
        public int RealmLimit;
        /// <summary>
        /// 描述
        /// </summary>
        public string RealmLimitDesc;

        /// <summary>
        /// 开放id
        /// </summary>
        public string FunId;
        /// <summary>
        /// 描述
        /// </summary>
        public string FunDesc;
        /// <summary>
        /// 预览天赋描述
        /// </summary>
        public string PreviewDesc;

        /// <summary>
        /// Resolves FunId through DataStorage on every call. The as cast gives null when no
        /// FuncOpenInfo is stored under that key.
        /// </summary>
        public CoreModels.FuncOpenInfo GetFunIdObject()
        {
            return DataStorage.GetObject(FunId, typeof(CoreModels.FuncOpenInfo)) as CoreModels.FuncOpenInfo;
        }

        /// <summary>
        /// Builds a new instance and fills each field from the child node of the same name. A key
        /// here must match the key WriteTalentInfo uses for that field.
        /// </summary>
        public static object ReadTalentInfo(IDataReader reader)
        {
            TalentInfo info = new TalentInfo();
            info.Id = ObjectType.ReadString(reader.Node("Id"));
            info.Name = ObjectType.ReadString(reader.Node("Name"));
            info.Desc = ObjectType.ReadString(reader.Node("Desc"));
            info.TalentName = ObjectType.ReadString(reader.Node("TalentName"));
            info.CostSp = ObjectType.ReadInt32(reader.Node("CostSp"));
            info.PreviewDepth = ObjectType.ReadInt32(reader.Node("PreviewDepth"));

            // Items are appended to the list created by the field initializer. If the Unlocks
            // array holds three strings, the list ends with those three in array order.
            foreach (IDataReader node in reader.Nodes("Unlocks"))
            {
                info.Unlocks.Add(ObjectType.ReadString(node));
            }

            // Unlocks1 is read the same way into its own list. An item present in both arrays
            // stays in both lists.
            foreach (IDataReader node in reader.Nodes("Unlocks1"))
            {
                info.Unlocks1.Add(ObjectType.ReadString(node));
            }

            // No expected type is passed, and the result is cast to TalentExInfo, so the stored
            // object must be of a class derived from it. A null result passes through the cast as
            // null.
            info.ExInfo = (TalentExInfo)ObjectType.ReadObject(reader.Node("ExInfo"), (Type)null);
            info.Display = ObjectType.ReadBoolean(reader.Node("Display"));
            info.U = ObjectType.ReadInt32(reader.Node("U"));
            info.V = ObjectType.ReadInt32(reader.Node("V"));
            info.Icon = ObjectType.ReadString(reader.Node("Icon"));
            info.BgImg = ObjectType.ReadString(reader.Node("BgImg"));
            info.ActivateImg = ObjectType.ReadString(reader.Node("ActivateImg"));
            info.RealmLimit = ObjectType.ReadInt32(reader.Node("RealmLimit"));
            info.RealmLimitDesc = ObjectType.ReadString(reader.Node("RealmLimitDesc"));
            info.FunId = ObjectType.ReadString(reader.Node("FunId"));
            info.FunDesc = ObjectType.ReadString(reader.Node("FunDesc"));
            info.PreviewDesc = ObjectType.ReadString(reader.Node("PreviewDesc"));
            return info;
        }

        /// <summary>
        /// A null value writes nothing at all, not even empty nodes.
        /// </summary>
        public static void WriteTalentInfo(IDataWriter writer, object value)
        {
            // A value of another class makes this cast throw. A null value casts to null.
            TalentInfo info = (TalentInfo)value;
            if (info == null)
                return;

            // Each field is written under the same node name that ReadTalentInfo reads it from.
            ObjectType.WriteString(writer.Node("Id"), info.Id);
            ObjectType.WriteString(writer.Node("Name"), info.Name);
            ObjectType.WriteString(writer.Node("Desc"), info.Desc);
            ObjectType.WriteString(writer.Node("TalentName"), info.TalentName);
            ObjectType.WriteInt32(writer.Node("CostSp"), info.CostSp);
            ObjectType.WriteInt32(writer.Node("PreviewDepth"), info.PreviewDepth);

            // The array writer takes the item count before the items, and Finish closes the array
            // after the last one.
            if (info.Unlocks != null)
            {
                IDataArrayWriter unlocksWriter = writer.Nodes("Unlocks", info.Unlocks.Count);
                foreach (string unlock in info.Unlocks)
                {
                    ObjectType.WriteString(unlocksWriter.Item(), unlock);
                }
                unlocksWriter.Finish();
            }
            else
            {
                // A null list is written as an empty array, so after a write and a read the field
                // comes back as an empty list rather than null.
                writer.Nodes("Unlocks", 0).Finish();
            }

            if (info.Unlocks1 != null)
            {
                IDataArrayWriter unlocks1Writer = writer.Nodes("Unlocks1", info.Unlocks1.Count);
                foreach (string unlock in info.Unlocks1)
                {
                    ObjectType.WriteString(unlocks1Writer.Item(), unlock);
                }
                unlocks1Writer.Finish();
            }
            else
            {
                writer.Nodes("Unlocks1", 0).Finish();
            }

            // ExInfo is written through ObjectType's generic object path, matching the generic
            // read in ReadTalentInfo. The field's declared type is abstract, so any stored object
            // is some subclass.
            ObjectType.WriteObject(writer.Node("ExInfo"), info.ExInfo, false);
            ObjectType.WriteBoolean(writer.Node("Display"), info.Display);
            ObjectType.WriteInt32(writer.Node("U"), info.U);
            ObjectType.WriteInt32(writer.Node("V"), info.V);
            ObjectType.WriteString(writer.Node("Icon"), info.Icon);
            ObjectType.WriteString(writer.Node("BgImg"), info.BgImg);
            ObjectType.WriteString(writer.Node("ActivateImg"), info.ActivateImg);
            ObjectType.WriteInt32(writer.Node("RealmLimit"), info.RealmLimit);
            ObjectType.WriteString(writer.Node("RealmLimitDesc"), info.RealmLimitDesc);
            ObjectType.WriteString(writer.Node("FunId"), info.FunId);
            ObjectType.WriteString(writer.Node("FunDesc"), info.FunDesc);
            ObjectType.WriteString(writer.Node("PreviewDesc"), info.PreviewDesc);
        }

        /// <summary>
        /// A null source gives a fresh empty instance when autoNew is set and null otherwise. A
        /// non-null target is reused and every field is overwritten.
        /// </summary>
        public static object CloneTalentInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new TalentInfo() : null;
            }

            TalentInfo from = (TalentInfo)source;
            // A target of another class makes this cast throw.
            TalentInfo to = target != null ? (TalentInfo)target : new TalentInfo();
            to.Id = from.Id;
            to.Name = from.Name;
            to.Desc = from.Desc;
            to.TalentName = from.TalentName;
            to.CostSp = from.CostSp;
            to.PreviewDepth = from.PreviewDepth;

            // The target's list is cleared and refilled rather than replaced, so the target never
            // shares a list with the source. Copying ["a", "b"] over a target holding ["c"] leaves
            // the target's own list as ["a", "b"].
            to.Unlocks.Clear();
            foreach (string unlock in from.Unlocks)
            {
                to.Unlocks.Add(unlock);
            }

            to.Unlocks1.Clear();
            foreach (string unlock in from.Unlocks1)
            {
                to.Unlocks1.Add(unlock);
            }

            // Passes null as the clone target, so the existing to.ExInfo object is not handed over
            // as the destination. The autoNew flag is forwarded unchanged.
            to.ExInfo = ObjectType.Clone<TalentExInfo>(from.ExInfo, null, autoNew);
            to.Display = from.Display;
            to.U = from.U;
            to.V = from.V;
            to.Icon = from.Icon;
            to.BgImg = from.BgImg;
            to.ActivateImg = from.ActivateImg;
            to.RealmLimit = from.RealmLimit;
            to.RealmLimitDesc = from.RealmLimitDesc;
            to.FunId = from.FunId;
            to.FunDesc = from.FunDesc;
            to.PreviewDesc = from.PreviewDesc;
            return to;
        }

        /// <summary>
        /// Two nulls are equal and a single null is unequal. Otherwise every field must match, with
        /// strings compared by value.
        /// </summary>
        public static bool ObjectEqualsTalentInfo(object obj1, object obj2)
        {
            TalentInfo left = (TalentInfo)obj1;
            TalentInfo right = (TalentInfo)obj2;

            if (left == null && right == null)
                return true;
            if (left == null || right == null)
                return false;

            if (left.Id != right.Id) return false;
            if (left.Name != right.Name) return false;
            if (left.Desc != right.Desc) return false;
            if (left.TalentName != right.TalentName) return false;
            if (left.CostSp != right.CostSp) return false;
            if (left.PreviewDepth != right.PreviewDepth) return false;

            // Lists compare by count, then position by position, so the same items in a different
            // order are unequal: ["a", "b"] against ["b", "a"] fails at index 0.
            if (left.Unlocks.Count != right.Unlocks.Count) return false;
            for (int index = 0; index < left.Unlocks.Count; index++)
            {
                // String != compares contents, so equal text held in separate string objects still
                // matches.
                if (left.Unlocks[index] != right.Unlocks[index]) return false;
            }

            if (left.Unlocks1.Count != right.Unlocks1.Count) return false;
            for (int index = 0; index < left.Unlocks1.Count; index++)
            {
                if (left.Unlocks1[index] != right.Unlocks1[index]) return false;
            }

            // ExInfo is passed to ObjectType.ObjectEquals instead of being compared by reference
            // with !=.
            if (!ObjectType.ObjectEquals(left.ExInfo, right.ExInfo)) return false;
            if (left.Display != right.Display) return false;
            if (left.U != right.U) return false;
            if (left.V != right.V) return false;
            if (left.Icon != right.Icon) return false;
            if (left.BgImg != right.BgImg) return false;
            if (left.ActivateImg != right.ActivateImg) return false;
            if (left.RealmLimit != right.RealmLimit) return false;
            if (left.RealmLimitDesc != right.RealmLimitDesc) return false;
            if (left.FunId != right.FunId) return false;
            if (left.FunDesc != right.FunDesc) return false;
            if (left.PreviewDesc != right.PreviewDesc) return false;

            return true;
        }

        /// <summary>
        /// Each field is replaced by what the exchanger returns for its name, then cast back to the
        /// field's type. A null obj leaves nothing to do.
        /// </summary>
        public static void ExchangeTalentInfo(object obj, IExchange ex)
        {
            TalentInfo info = (TalentInfo)obj;
            if (info == null)
                return;

            info.Id = (string)ex.Exchange("Id", info.Id);
            info.Name = (string)ex.Exchange("Name", info.Name);
            info.Desc = (string)ex.Exchange("Desc", info.Desc);
            info.TalentName = (string)ex.Exchange("TalentName", info.TalentName);
            info.CostSp = (int)ex.Exchange("CostSp", info.CostSp);
            info.PreviewDepth = (int)ex.Exchange("PreviewDepth", info.PreviewDepth);
            // Unlike cloning, the list references themselves are replaced, so the instance may end
            // up sharing a list with whatever the exchanger returned.
            info.Unlocks = (List<string>)ex.Exchange("Unlocks", info.Unlocks);
            info.Unlocks1 = (List<string>)ex.Exchange("Unlocks1", info.Unlocks1);
            // ExInfo is swapped as a whole object, not copied field by field.
            info.ExInfo = (TalentExInfo)ex.Exchange("ExInfo", info.ExInfo);
            info.Display = (bool)ex.Exchange("Display", info.Display);
            info.U = (int)ex.Exchange("U", info.U);
            info.V = (int)ex.Exchange("V", info.V);
            info.Icon = (string)ex.Exchange("Icon", info.Icon);
            info.BgImg = (string)ex.Exchange("BgImg", info.BgImg);
            info.ActivateImg = (string)ex.Exchange("ActivateImg", info.ActivateImg);
            info.RealmLimit = (int)ex.Exchange("RealmLimit", info.RealmLimit);
            info.RealmLimitDesc = (string)ex.Exchange("RealmLimitDesc", info.RealmLimitDesc);
            info.FunId = (string)ex.Exchange("FunId", info.FunId);
            info.FunDesc = (string)ex.Exchange("FunDesc", info.FunDesc);
            info.PreviewDesc = (string)ex.Exchange("PreviewDesc", info.PreviewDesc);
        }
    }
}
