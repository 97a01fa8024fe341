/*
 * Describes a dialog step that adds characters by string key and links to a following step, with
 * static read, write, clone, value-compare and exchange routines. Its fields, node names and
 * routine bodies match DialogAddApcCharacter line for line. They differ only in the class: Read
 * creates this type and the casts accept this type. Next goes through ObjectType's general object
 * routines.
 */
using System;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using Melvitor.Collections;
using Melvitor.Rex;
using Melvitor.Helpers;
using Melvitor.Synchonizing;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.ViewModels
{
    /// <summary>
    /// 添加角色
    /// </summary>
    public class DialogAddCharacter : DialogBase
    {
        /// <summary>
        /// 对话基本信息
        /// </summary>
        public DialogInfo Info;
        /// <summary>
        /// 增加的角色列表
        /// </summary>
        public List<string> Characters = new List<string>();
        /// <summary>
        /// 下一个对话
        /// </summary>
        public DialogBase Next;

        /// <summary>
        /// 读取
        /// </summary>
        public static object ReadDialogAddCharacter(IDataReader reader)
        {
            // A new instance per call; the Characters list from the field initializer receives the
            // keys below.
            DialogAddCharacter value = new DialogAddCharacter();
            value.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
            // Keys keep their stored order and any duplicates.
            foreach(var eleReader in reader.Nodes("Characters"))
            {
                value.Characters.Add(ObjectType.ReadString(eleReader));
            }
            // The null second argument is passed to ReadObject because no fixed type is named for
            // a DialogBase field.
            value.Next = (DialogBase)ObjectType.ReadObject(reader.Node("Next"), null);
            return value;
        }
        /// <summary>
        /// 写入
        /// </summary>
        public static void WriteDialogAddCharacter(IDataWriter writer, object value)
        {
            var obj = (DialogAddCharacter)value;
            if (obj == null)
                return;
            ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), obj.Info);
            // Null and empty lists both produce an array node with count 0, so the data cannot
            // tell them apart.
            if (obj.Characters != null)
            {
                var arrayWriter = writer.Nodes("Characters", obj.Characters.Count);
                foreach(var ele in obj.Characters)
                {
                    ObjectType.WriteString(arrayWriter.Item(), ele);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("Characters", 0).Finish();
            }
            // Written last, in the same position Read expects it.
            ObjectType.WriteObject(writer.Node("Next"), obj.Next, false);
        }
        /// <summary>
        /// 克隆
        /// </summary>
        public static object CloneDialogAddCharacter(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new DialogAddCharacter();
                }
                else
                {
                    return null;
                }
            }
            var src = (DialogAddCharacter)source;
            var tar = target != null ? (DialogAddCharacter)target : new DialogAddCharacter();
            tar.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(src.Info, null, autoNew);
            // Refills the target's existing list, which must therefore exist; source and target
            // must be different objects, or the clear empties the list being copied.
            tar.Characters.Clear();
            foreach(var ori in src.Characters)
            {
                tar.Characters.Add(ori);
            }
            // The linked step gets its own clone with a null target, not one built into the
            // target's old Next.
            tar.Next = ObjectType.Clone<DialogBase>(src.Next, null, autoNew);
            return tar;
        }
        /// <summary>
        /// 值比较
        /// </summary>
        public static bool ObjectEqualsDialogAddCharacter(object obj1, object obj2)
        {
            var typeObj1 = (DialogAddCharacter)obj1;
            var typeObj2 = (DialogAddCharacter)obj2;
            if (typeObj1 == null && typeObj2 == null)
                return true;
            if (typeObj1 == null || typeObj2 == null)
                return false;
            if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(typeObj1.Info, typeObj2.Info))   return false;
            // Lengths must match before the index loop runs; a step adding three characters never
            // equals one adding two.
            if (typeObj1.Characters.Count != typeObj2.Characters.Count)   return false;
            for(int i=0;i<typeObj1.Characters.Count;i++)
            {
                // String comparison here is by content, case-sensitive, and position-by-position.
                if (typeObj1.Characters[i] != typeObj2.Characters[i])    return false;
            }
            // Equality also requires the following steps to match under ObjectType.ObjectEquals.
            if (!ObjectType.ObjectEquals(typeObj1.Next, typeObj2.Next))   return false;
            return true;
        }
        /// <summary>
        /// 值交换
        /// </summary>
        public static void ExchangeDialogAddCharacter(object obj, IExchange ex)
        {
            var typeObj = (DialogAddCharacter)obj;
            if (typeObj == null)
                return;
            typeObj.Info = (DialogInfo)ex.Exchange("Info", typeObj.Info);
            // Each field is passed under its node name, and whatever comes back replaces it, list
            // reference included.
            typeObj.Characters = (List<string>)ex.Exchange("Characters", typeObj.Characters);
            typeObj.Next = (DialogBase)ex.Exchange("Next", typeObj.Next);
        }
    }
}
