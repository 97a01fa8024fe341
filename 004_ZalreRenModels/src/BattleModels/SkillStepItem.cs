/*
 * Describes one step of a skill's action as a flat record of timing, movement, rotation, scale,
 * layer and display settings, plus a list of integer damage times. Static helpers read it from
 * named nodes, write it back under the same names, copy it, compare it and pass its fields through
 * an IExchange. DamageTimem is the one collection, and each helper treats it apart: Read appends
 * to it, Write emits it as a counted array, Clone refills the target's list, and equality checks
 * its length before its items.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// SkillStepItem
    /// </summary>
    public class SkillStepItem
    {
        public string Id;
        public string GroupId;
        public int BeforeDelaym;
        public int MoveX;
        public int MoveY;
        public int MoveRotaX;
        public int MoveRotaY;
        public int ActCostTimem;
        public int ActEndDelaym;
        public int AtkDelaym;
        public string AtkName;
        public string Url;
        public int FrameCount;
        public int X;
        public int Y;
        public RefObjType refObj;
        public bool PlayEvery;
        public int bLayer;
        public int sLayer;
        public int RotaX;
        public int RotaY;
        public int ScaleX;
        public int ScaleY;
        public bool vibrate;
        public bool dir;
        public bool isMove;
        public int moveSpeed;
        public bool relRotation;
        public bool loop;
        public bool isStopframe;
        /// <summary>
        /// Initialized here so every new instance, including one made by Read or Clone, has a list
        /// to append to; Clone clears and refills the target's list rather than sharing the
        /// source's.
        /// </summary>
        public List<int> DamageTimem = new List<int>();
        public string BeinjuredName;
        public float ActionTime;

        /// <summary>
        /// Builds a new instance by looking up each field's node by name; the names here match
        /// those in WriteSkillStepItem.
        /// </summary>
        public static object ReadSkillStepItem(IDataReader reader)
        {
            // Starts from a fresh instance so the DamageTimem list begins empty before nodes are
            // appended.
            SkillStepItem obj = new SkillStepItem();
            obj.Id = ObjectType.ReadString(reader.Node("Id"));
            obj.GroupId = ObjectType.ReadString(reader.Node("GroupId"));
            obj.BeforeDelaym = ObjectType.ReadInt32(reader.Node("BeforeDelaym"));
            obj.MoveX = ObjectType.ReadInt32(reader.Node("MoveX"));
            obj.MoveY = ObjectType.ReadInt32(reader.Node("MoveY"));
            obj.MoveRotaX = ObjectType.ReadInt32(reader.Node("MoveRotaX"));
            obj.MoveRotaY = ObjectType.ReadInt32(reader.Node("MoveRotaY"));
            obj.ActCostTimem = ObjectType.ReadInt32(reader.Node("ActCostTimem"));
            obj.ActEndDelaym = ObjectType.ReadInt32(reader.Node("ActEndDelaym"));
            obj.AtkDelaym = ObjectType.ReadInt32(reader.Node("AtkDelaym"));
            obj.AtkName = ObjectType.ReadString(reader.Node("AtkName"));
            obj.Url = ObjectType.ReadString(reader.Node("Url"));
            obj.FrameCount = ObjectType.ReadInt32(reader.Node("FrameCount"));
            obj.X = ObjectType.ReadInt32(reader.Node("X"));
            obj.Y = ObjectType.ReadInt32(reader.Node("Y"));
            // The enum type is passed so the reader can produce a RefObjType, which this cast
            // unboxes.
            obj.refObj = (RefObjType)ObjectType.ReadEnum(reader.Node("refObj"), typeof(RefObjType));
            obj.PlayEvery = ObjectType.ReadBoolean(reader.Node("PlayEvery"));
            obj.bLayer = ObjectType.ReadInt32(reader.Node("bLayer"));
            obj.sLayer = ObjectType.ReadInt32(reader.Node("sLayer"));
            obj.RotaX = ObjectType.ReadInt32(reader.Node("RotaX"));
            obj.RotaY = ObjectType.ReadInt32(reader.Node("RotaY"));
            obj.ScaleX = ObjectType.ReadInt32(reader.Node("ScaleX"));
            obj.ScaleY = ObjectType.ReadInt32(reader.Node("ScaleY"));
            obj.vibrate = ObjectType.ReadBoolean(reader.Node("vibrate"));
            obj.dir = ObjectType.ReadBoolean(reader.Node("dir"));
            obj.isMove = ObjectType.ReadBoolean(reader.Node("isMove"));
            obj.moveSpeed = ObjectType.ReadInt32(reader.Node("moveSpeed"));
            obj.relRotation = ObjectType.ReadBoolean(reader.Node("relRotation"));
            obj.loop = ObjectType.ReadBoolean(reader.Node("loop"));
            obj.isStopframe = ObjectType.ReadBoolean(reader.Node("isStopframe"));
            // Every node named DamageTimem is read in turn and appended, so the list keeps the
            // order in which Nodes yields them.
            foreach (IDataReader node in reader.Nodes("DamageTimem"))
            {
                obj.DamageTimem.Add(ObjectType.ReadInt32(node));
            }
            obj.BeinjuredName = ObjectType.ReadString(reader.Node("BeinjuredName"));
            obj.ActionTime = ObjectType.ReadSingle(reader.Node("ActionTime"));
            return obj;
        }

        /// <summary>
        /// Writes each field under the same node name Read uses: scalar fields first, then the
        /// DamageTimem array, then BeinjuredName and ActionTime.
        /// </summary>
        public static void WriteSkillStepItem(IDataWriter writer, object value)
        {
            SkillStepItem obj = (SkillStepItem)value;
            if (obj == null)
            {
                // A null value writes nothing, not even an empty DamageTimem array.
                return;
            }
            ObjectType.WriteString(writer.Node("Id"), obj.Id);
            ObjectType.WriteString(writer.Node("GroupId"), obj.GroupId);
            ObjectType.WriteInt32(writer.Node("BeforeDelaym"), obj.BeforeDelaym);
            ObjectType.WriteInt32(writer.Node("MoveX"), obj.MoveX);
            ObjectType.WriteInt32(writer.Node("MoveY"), obj.MoveY);
            ObjectType.WriteInt32(writer.Node("MoveRotaX"), obj.MoveRotaX);
            ObjectType.WriteInt32(writer.Node("MoveRotaY"), obj.MoveRotaY);
            ObjectType.WriteInt32(writer.Node("ActCostTimem"), obj.ActCostTimem);
            ObjectType.WriteInt32(writer.Node("ActEndDelaym"), obj.ActEndDelaym);
            ObjectType.WriteInt32(writer.Node("AtkDelaym"), obj.AtkDelaym);
            ObjectType.WriteString(writer.Node("AtkName"), obj.AtkName);
            ObjectType.WriteString(writer.Node("Url"), obj.Url);
            ObjectType.WriteInt32(writer.Node("FrameCount"), obj.FrameCount);
            ObjectType.WriteInt32(writer.Node("X"), obj.X);
            ObjectType.WriteInt32(writer.Node("Y"), obj.Y);
            // The boxing cast to Enum lets one WriteEnum serve any enum type.
            ObjectType.WriteEnum(writer.Node("refObj"), (Enum)obj.refObj);
            ObjectType.WriteBoolean(writer.Node("PlayEvery"), obj.PlayEvery);
            ObjectType.WriteInt32(writer.Node("bLayer"), obj.bLayer);
            ObjectType.WriteInt32(writer.Node("sLayer"), obj.sLayer);
            ObjectType.WriteInt32(writer.Node("RotaX"), obj.RotaX);
            ObjectType.WriteInt32(writer.Node("RotaY"), obj.RotaY);
            ObjectType.WriteInt32(writer.Node("ScaleX"), obj.ScaleX);
            ObjectType.WriteInt32(writer.Node("ScaleY"), obj.ScaleY);
            ObjectType.WriteBoolean(writer.Node("vibrate"), obj.vibrate);
            ObjectType.WriteBoolean(writer.Node("dir"), obj.dir);
            ObjectType.WriteBoolean(writer.Node("isMove"), obj.isMove);
            ObjectType.WriteInt32(writer.Node("moveSpeed"), obj.moveSpeed);
            ObjectType.WriteBoolean(writer.Node("relRotation"), obj.relRotation);
            ObjectType.WriteBoolean(writer.Node("loop"), obj.loop);
            ObjectType.WriteBoolean(writer.Node("isStopframe"), obj.isStopframe);
            // A null list is still written, as an array declared with zero items and closed at
            // once.
            if (obj.DamageTimem == null)
            {
                writer.Nodes("DamageTimem", 0).Finish();
            }
            else
            {
                // The array is opened with the list's Count, and the loop then writes exactly that
                // many items, one Item per element, before Finish closes it.
                IDataArrayWriter arrayWriter = writer.Nodes("DamageTimem", obj.DamageTimem.Count);
                foreach (int time in obj.DamageTimem)
                {
                    ObjectType.WriteInt32(arrayWriter.Item(), time);
                }
                arrayWriter.Finish();
            }
            ObjectType.WriteString(writer.Node("BeinjuredName"), obj.BeinjuredName);
            // ActionTime is written as a single-precision float, matching ReadSingle in Read.
            ObjectType.WriteSingle(writer.Node("ActionTime"), obj.ActionTime);
        }

        /// <summary>
        /// Copies a SkillStepItem field by field into target, or into a new instance when target is
        /// null, and returns the instance it filled.
        /// </summary>
        public static object CloneSkillStepItem(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // With no source, autoNew decides between a fresh instance with an empty
                // DamageTimem list and null; target is ignored.
                return autoNew ? new SkillStepItem() : null;
            }
            SkillStepItem src = (SkillStepItem)source;
            SkillStepItem dest = target != null ? (SkillStepItem)target : new SkillStepItem();
            dest.Id = src.Id;
            dest.GroupId = src.GroupId;
            dest.BeforeDelaym = src.BeforeDelaym;
            dest.MoveX = src.MoveX;
            dest.MoveY = src.MoveY;
            dest.MoveRotaX = src.MoveRotaX;
            dest.MoveRotaY = src.MoveRotaY;
            dest.ActCostTimem = src.ActCostTimem;
            dest.ActEndDelaym = src.ActEndDelaym;
            dest.AtkDelaym = src.AtkDelaym;
            dest.AtkName = src.AtkName;
            dest.Url = src.Url;
            dest.FrameCount = src.FrameCount;
            dest.X = src.X;
            dest.Y = src.Y;
            dest.refObj = src.refObj;
            dest.PlayEvery = src.PlayEvery;
            dest.bLayer = src.bLayer;
            dest.sLayer = src.sLayer;
            dest.RotaX = src.RotaX;
            dest.RotaY = src.RotaY;
            dest.ScaleX = src.ScaleX;
            dest.ScaleY = src.ScaleY;
            dest.vibrate = src.vibrate;
            dest.dir = src.dir;
            dest.isMove = src.isMove;
            dest.moveSpeed = src.moveSpeed;
            dest.relRotation = src.relRotation;
            dest.loop = src.loop;
            dest.isStopframe = src.isStopframe;
            // Clearing first keeps the target's own list object but drops its old entries, so the
            // target ends up holding exactly the source's times. For example, target [5, 9] and
            // source [120, 300] give [120, 300]. The two lists stay separate objects, so later
            // changes to one do not show in the other.
            dest.DamageTimem.Clear();
            dest.DamageTimem.AddRange(src.DamageTimem);
            dest.BeinjuredName = src.BeinjuredName;
            dest.ActionTime = src.ActionTime;
            return dest;
        }

        /// <summary>
        /// Compares two steps field by field, returning false at the first difference.
        /// </summary>
        public static bool ObjectEqualsSkillStepItem(object obj1, object obj2)
        {
            SkillStepItem left = (SkillStepItem)obj1;
            SkillStepItem right = (SkillStepItem)obj2;
            // Two nulls are equal; one null against an instance is unequal.
            if (left == null || right == null)
            {
                return left == null && right == null;
            }
            // The DamageTimem counts are compared here so the index loop below can read
            // right.DamageTimem[i] without going past its end.
            bool same = left.Id == right.Id
                && left.GroupId == right.GroupId
                && left.BeforeDelaym == right.BeforeDelaym
                && left.MoveX == right.MoveX
                && left.MoveY == right.MoveY
                && left.MoveRotaX == right.MoveRotaX
                && left.MoveRotaY == right.MoveRotaY
                && left.ActCostTimem == right.ActCostTimem
                && left.ActEndDelaym == right.ActEndDelaym
                && left.AtkDelaym == right.AtkDelaym
                && left.AtkName == right.AtkName
                && left.Url == right.Url
                && left.FrameCount == right.FrameCount
                && left.X == right.X
                && left.Y == right.Y
                && left.refObj == right.refObj
                && left.PlayEvery == right.PlayEvery
                && left.bLayer == right.bLayer
                && left.sLayer == right.sLayer
                && left.RotaX == right.RotaX
                && left.RotaY == right.RotaY
                && left.ScaleX == right.ScaleX
                && left.ScaleY == right.ScaleY
                && left.vibrate == right.vibrate
                && left.dir == right.dir
                && left.isMove == right.isMove
                && left.moveSpeed == right.moveSpeed
                && left.relRotation == right.relRotation
                && left.loop == right.loop
                && left.isStopframe == right.isStopframe
                && left.DamageTimem.Count == right.DamageTimem.Count;
            if (!same)
            {
                return false;
            }
            // Items are compared in order, so [100, 200] and [200, 100] are unequal even though
            // they hold the same times.
            for (int i = 0; i < left.DamageTimem.Count; i++)
            {
                if (left.DamageTimem[i] != right.DamageTimem[i])
                {
                    return false;
                }
            }
            // These two fields are checked only after the list matches. ActionTime uses exact
            // float equality, so values that differ in the last bit are unequal.
            return left.BeinjuredName == right.BeinjuredName
                && left.ActionTime == right.ActionTime;
        }

        public static void ExchangeSkillStepItem(object obj, IExchange ex)
        {
            // The cast throws InvalidCastException if obj is another type; a null obj makes the
            // method return without calling the exchange.
            SkillStepItem item = (SkillStepItem)obj;
            if (item == null)
            {
                return;
            }
            item.Id = (string)ex.Exchange("Id", item.Id);
            item.GroupId = (string)ex.Exchange("GroupId", item.GroupId);
            // Each Exchange result is unboxed with a cast to the field's exact type, so returning,
            // say, a boxed long for an int field throws InvalidCastException.
            item.BeforeDelaym = (int)ex.Exchange("BeforeDelaym", item.BeforeDelaym);
            item.MoveX = (int)ex.Exchange("MoveX", item.MoveX);
            item.MoveY = (int)ex.Exchange("MoveY", item.MoveY);
            item.MoveRotaX = (int)ex.Exchange("MoveRotaX", item.MoveRotaX);
            item.MoveRotaY = (int)ex.Exchange("MoveRotaY", item.MoveRotaY);
            item.ActCostTimem = (int)ex.Exchange("ActCostTimem", item.ActCostTimem);
            item.ActEndDelaym = (int)ex.Exchange("ActEndDelaym", item.ActEndDelaym);
            item.AtkDelaym = (int)ex.Exchange("AtkDelaym", item.AtkDelaym);
            item.AtkName = (string)ex.Exchange("AtkName", item.AtkName);
            item.Url = (string)ex.Exchange("Url", item.Url);
            item.FrameCount = (int)ex.Exchange("FrameCount", item.FrameCount);
            item.X = (int)ex.Exchange("X", item.X);
            item.Y = (int)ex.Exchange("Y", item.Y);
            item.refObj = (RefObjType)ex.Exchange("refObj", item.refObj);
            item.PlayEvery = (bool)ex.Exchange("PlayEvery", item.PlayEvery);
            item.bLayer = (int)ex.Exchange("bLayer", item.bLayer);
            item.sLayer = (int)ex.Exchange("sLayer", item.sLayer);
            item.RotaX = (int)ex.Exchange("RotaX", item.RotaX);
            item.RotaY = (int)ex.Exchange("RotaY", item.RotaY);
            item.ScaleX = (int)ex.Exchange("ScaleX", item.ScaleX);
            item.ScaleY = (int)ex.Exchange("ScaleY", item.ScaleY);
            item.vibrate = (bool)ex.Exchange("vibrate", item.vibrate);
            item.dir = (bool)ex.Exchange("dir", item.dir);
            item.isMove = (bool)ex.Exchange("isMove", item.isMove);
            item.moveSpeed = (int)ex.Exchange("moveSpeed", item.moveSpeed);
            item.relRotation = (bool)ex.Exchange("relRotation", item.relRotation);
            item.loop = (bool)ex.Exchange("loop", item.loop);
            item.isStopframe = (bool)ex.Exchange("isStopframe", item.isStopframe);
            // This assignment copies no items; the field now refers to whatever list object
            // Exchange returns.
            item.DamageTimem = (List<int>)ex.Exchange("DamageTimem", item.DamageTimem);
            item.BeinjuredName = (string)ex.Exchange("BeinjuredName", item.BeinjuredName);
            // The float cast needs Exchange to return a boxed float; a boxed double throws.
            item.ActionTime = (float)ex.Exchange("ActionTime", item.ActionTime);
        }
    }
}
