/*
 * Describes a dialog step that adds characters, listed by string key, and links to the following
 * step through Next, with static read, write, clone, value-compare and exchange routines. Next is
 * typed as DialogBase, so it goes through ObjectType's general object routines. Info goes through
 * its type info. Writing, cloning or comparing a step therefore also passes the linked step to
 * those routines.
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
    /// 输入添加角色
    /// </summary>
    public class DialogAddApcCharacter : DialogBase
    {
        /// <summary>
        /// 对话基本信息
        /// </summary>
        public DialogInfo Info;
        /// <summary>
        /// 添加的角色列表
        /// </summary>
        public List<string> Characters = new List<string>();
        /// <summary>
        /// 下一个对话
        /// </summary>
        public DialogBase Next;

        /// <summary>
        /// 读取
        /// </summary>
        public static object ReadDialogAddApcCharacter(IDataReader reader)
        {
            DialogAddApcCharacter value = new DialogAddApcCharacter();
            value.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
            // Keys are appended in stored order to the list created by the field initializer;
            // duplicate keys stay as separate entries.
            foreach(var eleReader in reader.Nodes("Characters"))
            {
                value.Characters.Add(ObjectType.ReadString(eleReader));
            }
            // Next is read through ObjectType's general routine rather than a fixed type info
            // because the field is declared as the base type DialogBase.
            value.Next = (DialogBase)ObjectType.ReadObject(reader.Node("Next"), null);
            return value;
        }
        /// <summary>
        /// 写入
        /// </summary>
        public static void WriteDialogAddApcCharacter(IDataWriter writer, object value)
        {
            var obj = (DialogAddApcCharacter)value;
            if (obj == null)
                return;
            ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), obj.Info);
            // A null Characters list is written as an empty array node, so it reads back as an
            // empty list.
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
            // Next is written last, after the character array, matching the order Read takes.
            ObjectType.WriteObject(writer.Node("Next"), obj.Next, false);
        }
        /// <summary>
        /// 克隆
        /// </summary>
        public static object CloneDialogAddApcCharacter(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new DialogAddApcCharacter();
                }
                else
                {
                    return null;
                }
            }
            var src = (DialogAddApcCharacter)source;
            var tar = target != null ? (DialogAddApcCharacter)target : new DialogAddApcCharacter();
            tar.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(src.Info, null, autoNew);
            // The target's own list object is kept and refilled, so it must be non-null; the
            // same-object case empties it, as Clear runs before the source list is read.
            tar.Characters.Clear();
            foreach(var ori in src.Characters)
            {
                // Strings are immutable, so adding the same references still gives the result a
                // list independent of the source.
                tar.Characters.Add(ori);
            }
            // Next is cloned with a null target, so the target's previous Next is not passed in to
            // be reused.
            tar.Next = ObjectType.Clone<DialogBase>(src.Next, null, autoNew);
            return tar;
        }
        /// <summary>
        /// 值比较
        /// </summary>
        public static bool ObjectEqualsDialogAddApcCharacter(object obj1, object obj2)
        {
            var typeObj1 = (DialogAddApcCharacter)obj1;
            var typeObj2 = (DialogAddApcCharacter)obj2;
            if (typeObj1 == null && typeObj2 == null)
                return true;
            if (typeObj1 == null || typeObj2 == null)
                return false;
            if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(typeObj1.Info, typeObj2.Info))   return false;
            if (typeObj1.Characters.Count != typeObj2.Characters.Count)   return false;
            for(int i=0;i<typeObj1.Characters.Count;i++)
            {
                // Keys are compared by text at each index, so ["a","b"] and ["b","a"] are unequal.
                if (typeObj1.Characters[i] != typeObj2.Characters[i])    return false;
            }
            // Two steps are equal only if ObjectType.ObjectEquals also judges their Next steps
            // equal.
            if (!ObjectType.ObjectEquals(typeObj1.Next, typeObj2.Next))   return false;
            return true;
        }
        /// <summary>
        /// 值交换
        /// </summary>
        public static void ExchangeDialogAddApcCharacter(object obj, IExchange ex)
        {
            var typeObj = (DialogAddApcCharacter)obj;
            if (typeObj == null)
                return;
            typeObj.Info = (DialogInfo)ex.Exchange("Info", typeObj.Info);
            // The exchanger may hand back a different list object, which replaces the field
            // outright.
            typeObj.Characters = (List<string>)ex.Exchange("Characters", typeObj.Characters);
            typeObj.Next = (DialogBase)ex.Exchange("Next", typeObj.Next);
        }
    }
}
