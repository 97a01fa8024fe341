/*
 * Records one health change for the role named by RoleId, carrying curHp and addHp together, with
 * the static read, write, clone, equality and exchange routines for it. HpChangedNotify carries
 * lists of these objects.
 */
using System;
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models;

namespace ZalreRen.Models.CoreModels
{
    public class HpChanged
    {
        public HpChanged() { }

        public string RoleId;
        public int curHp;
        public int addHp;

        /// <summary>
        /// Reads the three fields from child nodes of the same names into a new object.
        /// </summary>
        public static object ReadHpChanged(IDataReader reader)
        {
            HpChanged obj = new HpChanged();

            obj.RoleId = ObjectType.ReadString(reader.Node("RoleId"));
            obj.curHp = ObjectType.ReadInt32(reader.Node("curHp"));
            obj.addHp = ObjectType.ReadInt32(reader.Node("addHp"));

            return obj;
        }

        public static void WriteHpChanged(IDataWriter writer, object value)
        {
            // A null value writes no nodes; otherwise all three fields are always written.
            HpChanged obj = (HpChanged)value; if (obj == null) return;
            ObjectType.WriteString(writer.Node("RoleId"), obj.RoleId);
            ObjectType.WriteInt32(writer.Node("curHp"), obj.curHp);
            ObjectType.WriteInt32(writer.Node("addHp"), obj.addHp);
        }

        /// <summary>
        /// All fields are a string or ints, so a plain field copy already gives an independent
        /// clone; a null source gives a new empty object when autoNew is set and null otherwise.
        /// </summary>
        public static object CloneHpChanged(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                return autoNew ? new HpChanged() : null;
            }
            HpChanged sourceObj = (HpChanged)source;
            HpChanged targetObj = target != null ? (HpChanged)target : new HpChanged();
            targetObj.RoleId = sourceObj.RoleId;
            targetObj.curHp = sourceObj.curHp;
            targetObj.addHp = sourceObj.addHp;
            return targetObj;
        }

        public static bool ObjectEqualsHpChanged(object obj1, object obj2)
        {
            HpChanged item1 = (HpChanged)obj1;
            HpChanged item2 = (HpChanged)obj2;
            if(item1 == null && item2 == null) return true;
            if(item1 == null || item2 == null) return false;
            // The RoleId check compares string contents, so equal text from different instances
            // matches.
            if(item1.RoleId != item2.RoleId) return false;
            if(item1.curHp != item2.curHp) return false;
            if(item1.addHp != item2.addHp) return false;
            return true;
        }

        public static void ExchangeHpChanged(object obj, IExchange ex)
        {
            HpChanged item = (HpChanged)obj;if(item == null) return;
            item.RoleId = (String)ex.Exchange(nameof(RoleId), item.RoleId);
            item.curHp = (Int32)ex.Exchange(nameof(curHp), item.curHp);
            item.addHp = (Int32)ex.Exchange(nameof(addHp), item.addHp);
        }
    }
}
