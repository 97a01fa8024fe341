/*
 * Holds the AI settings for an NPC: its AI type, the cells it starts walking from, the cells it
 * walks to, how many to create, the continuation percentages for day and night, and a walking
 * speed bonus. The class only carries data. Its static Read, Write, Clone, ObjectEquals and
 * Exchange methods let the serializer handle every field by name, and they pass the two position
 * lists to the AiPosCell type info one element at a time. All five methods visit the fields in the
 * same order: type, start cells, target cells, then the four integers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EnumsNET;
using Melvitor;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.AttributeModel;

namespace ZalreRen.Models.CoreModels
{
    public class NpcAiInfo
    {
        /// <summary>AI类型</summary>
        public NpcAiType AiType;

        /// <summary>行走开始位置</summary>
        public List<AiPosCell> WalkStartPos = new List<AiPosCell>();

        /// <summary>行走目标点列表</summary>
        public List<AiPosCell> WalkPosList = new List<AiPosCell>();

        /// <summary>个数(与表格中的Count是同一个东西,都是Npc需要不断创建的个数)</summary>
        public int Count;

        /// <summary>Npc的个数持续不断的百分比（1~10000）</summary>
        public int ContinuePer;

        /// <summary>Npc夜晚的个数持续不断的百分比（1~10000）</summary>
        public int NightContinuePer;

        /// <summary>行走速度(为速度增加的百分比)</summary>
        public int WalkSpeed;

        /// <summary>读取</summary>
        public static object ReadNpcAiInfo(IDataReader reader)
        {
            NpcAiInfo info = new NpcAiInfo();
            // The enum is read through ObjectType.ReadEnum with the NpcAiType type and then cast
            // back.
            info.AiType = (NpcAiType)ObjectType.ReadEnum(reader.Node("AiType"), typeof(NpcAiType));

            // Entries are appended in stored order to the lists the field initializers created, so
            // the order of the waypoints is kept.
            foreach (IDataReader item in reader.Nodes("WalkStartPos"))
            {
                info.WalkStartPos.Add((AiPosCell)CoreModelFormatter.AiPosCellTypeInfo.Read(item));
            }

            foreach (IDataReader item in reader.Nodes("WalkPosList"))
            {
                info.WalkPosList.Add((AiPosCell)CoreModelFormatter.AiPosCellTypeInfo.Read(item));
            }

            // The four integers are read as stored; nothing here checks that the percentages fall
            // in the range their comments give.
            info.Count = ObjectType.ReadInt32(reader.Node("Count"));
            info.ContinuePer = ObjectType.ReadInt32(reader.Node("ContinuePer"));
            info.NightContinuePer = ObjectType.ReadInt32(reader.Node("NightContinuePer"));
            info.WalkSpeed = ObjectType.ReadInt32(reader.Node("WalkSpeed"));
            return info;
        }

        /// <summary>写入</summary>
        public static void WriteNpcAiInfo(IDataWriter writer, object value)
        {
            NpcAiInfo info = (NpcAiInfo)value;
            // A null value writes nothing.
            if (info == null)
            {
                return;
            }

            ObjectType.WriteEnum(writer.Node("AiType"), info.AiType);

            // Null lists are written as empty arrays, so after a write and a read they come back
            // as empty lists rather than null.
            if (info.WalkStartPos != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("WalkStartPos", info.WalkStartPos.Count);
                foreach (AiPosCell item in info.WalkStartPos)
                {
                    CoreModelFormatter.AiPosCellTypeInfo.Write(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("WalkStartPos", 0).Finish();
            }

            if (info.WalkPosList != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("WalkPosList", info.WalkPosList.Count);
                foreach (AiPosCell item in info.WalkPosList)
                {
                    CoreModelFormatter.AiPosCellTypeInfo.Write(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("WalkPosList", 0).Finish();
            }

            // The integers are written after both lists, in the same order that ReadNpcAiInfo
            // reads them.
            ObjectType.WriteInt32(writer.Node("Count"), info.Count);
            ObjectType.WriteInt32(writer.Node("ContinuePer"), info.ContinuePer);
            ObjectType.WriteInt32(writer.Node("NightContinuePer"), info.NightContinuePer);
            ObjectType.WriteInt32(writer.Node("WalkSpeed"), info.WalkSpeed);
        }

        /// <summary>克隆</summary>
        public static object CloneNpcAiInfo(object source, object target, bool autoNew)
        {
            // When there is no source, autoNew decides between returning a default instance and
            // returning null.
            if (source == null)
            {
                return autoNew ? new NpcAiInfo() : null;
            }

            NpcAiInfo from = (NpcAiInfo)source;
            // A given target is overwritten in place. Its position lists are cleared before the
            // cloned cells are added, so it ends up with exactly the source's cells.
            NpcAiInfo to = target != null ? (NpcAiInfo)target : new NpcAiInfo();
            to.AiType = from.AiType;

            to.WalkStartPos.Clear();
            foreach (AiPosCell item in from.WalkStartPos)
            {
                to.WalkStartPos.Add((AiPosCell)CoreModelFormatter.AiPosCellTypeInfo.Clone(item, null, autoNew));
            }

            to.WalkPosList.Clear();
            foreach (AiPosCell item in from.WalkPosList)
            {
                to.WalkPosList.Add((AiPosCell)CoreModelFormatter.AiPosCellTypeInfo.Clone(item, null, autoNew));
            }

            to.Count = from.Count;
            to.ContinuePer = from.ContinuePer;
            to.NightContinuePer = from.NightContinuePer;
            to.WalkSpeed = from.WalkSpeed;
            return to;
        }

        /// <summary>比较</summary>
        public static bool ObjectEqualsNpcAiInfo(object obj1, object obj2)
        {
            NpcAiInfo first = (NpcAiInfo)obj1;
            NpcAiInfo second = (NpcAiInfo)obj2;

            if (first == null && second == null)
            {
                return true;
            }

            if (first == null || second == null)
            {
                return false;
            }

            // AiType and the start list's length are checked before the cells are compared one by
            // one; both position lists must match in order, not just in content.
            if (first.AiType != second.AiType || first.WalkStartPos.Count != second.WalkStartPos.Count)
            {
                return false;
            }

            for (int i = 0; i < first.WalkStartPos.Count; i++)
            {
                if (!CoreModelFormatter.AiPosCellTypeInfo.ObjectEquals(first.WalkStartPos[i], second.WalkStartPos[i]))
                {
                    return false;
                }
            }

            if (first.WalkPosList.Count != second.WalkPosList.Count)
            {
                return false;
            }

            for (int i = 0; i < first.WalkPosList.Count; i++)
            {
                if (!CoreModelFormatter.AiPosCellTypeInfo.ObjectEquals(first.WalkPosList[i], second.WalkPosList[i]))
                {
                    return false;
                }
            }

            // The integers are compared last, and only after both lists have matched.
            return first.Count == second.Count
                && first.ContinuePer == second.ContinuePer
                && first.NightContinuePer == second.NightContinuePer
                && first.WalkSpeed == second.WalkSpeed;
        }

        /// <summary>交换</summary>
        public static void ExchangeNpcAiInfo(object obj, IExchange ex)
        {
            NpcAiInfo info = (NpcAiInfo)obj;
            if (info == null)
            {
                return;
            }

            // Each field is passed to the exchange by its serialized name and replaced by the
            // returned value, cast back to the field's type.
            info.AiType = (NpcAiType)ex.Exchange("AiType", info.AiType);
            info.WalkStartPos = (List<AiPosCell>)ex.Exchange("WalkStartPos", info.WalkStartPos);
            info.WalkPosList = (List<AiPosCell>)ex.Exchange("WalkPosList", info.WalkPosList);
            info.Count = (int)ex.Exchange("Count", info.Count);
            info.ContinuePer = (int)ex.Exchange("ContinuePer", info.ContinuePer);
            info.NightContinuePer = (int)ex.Exchange("NightContinuePer", info.NightContinuePer);
            info.WalkSpeed = (int)ex.Exchange("WalkSpeed", info.WalkSpeed);
        }
    }
}
