/*
 * Bundles a list of CharacterAttrChanged records under the node name characters and gives it read,
 * write, clone, equality and exchange routines. Each element passes through
 * CoreModelFormatter.CharacterAttrChangedTypeInfo, so one record per character is handled the same
 * way in every routine.
 */
using Melvitor;
using Melvitor.Collections;
using System;
using Melvitor.Rex;
using System.Collections.Generic;
using System.Linq;

namespace ZalreRen.Models.CoreModels
{
    public class CharacterAttrChangedNotify
    {
        /// <summary>
        /// Created empty, so Read and Clone can append elements without a null check.
        /// </summary>
        public List<CharacterAttrChanged> characters = new List<CharacterAttrChanged>();		// 角色属性改变的消息


        public static object ReadCharacterAttrChangedNotify(Melvitor.IDataReader reader)
        {
            CharacterAttrChangedNotify obj = new CharacterAttrChangedNotify();
            // Every characters child node is read as one record and appended in reader order.
            foreach (Melvitor.IDataReader item in reader.Nodes("characters"))
            {
                obj.characters.Add(CoreModelFormatter.CharacterAttrChangedTypeInfo.Read(item) as CharacterAttrChanged);
            }
            return obj;
        }

        public static void WriteCharacterAttrChangedNotify(Melvitor.IDataWriter writer, object value)
        {
            CharacterAttrChangedNotify obj = value as CharacterAttrChangedNotify;
            if (obj == null)
            {
                return;
            }
            if (obj.characters != null)
            {
                // Opens an array of the list's length, writes one record per slot through Item(),
                // and must call Finish after the last one.
                Melvitor.IDataArrayWriter item = writer.Nodes("characters", obj.characters.Count);
                foreach (CharacterAttrChanged item2 in obj.characters)
                {
                    CoreModelFormatter.CharacterAttrChangedTypeInfo.Write(item.Item(), item2);
                }
                item.Finish();
            }
            else
            {
                // A null list is written as an empty characters array, the same output an empty
                // list gives.
                writer.Nodes("characters", 0).Finish();
            }
        }

        public static object CloneCharacterAttrChangedNotify(object source, object target, bool autoNew)
        {
            // A null source gives a new empty notify when autoNew is set, and null otherwise.
            if (source == null)
            {
                if (autoNew)
                {
                    return new CharacterAttrChangedNotify();
                }
                else
                {
                    return null;
                }
            }

            CharacterAttrChangedNotify obj1 = source as CharacterAttrChangedNotify;
            CharacterAttrChangedNotify obj2 = (target != null) ? target as CharacterAttrChangedNotify : new CharacterAttrChangedNotify();

            // The target's list is emptied and refilled. Each record is cloned on its own, with a
            // null target and the caller's autoNew flag.
            obj2.characters.Clear();
            foreach (CharacterAttrChanged item in obj1.characters)
            {
                obj2.characters.Add(CoreModelFormatter.CharacterAttrChangedTypeInfo.Clone(item, null, autoNew) as CharacterAttrChanged);
            }
            return obj2;
        }

        public static bool ObjectEqualsCharacterAttrChangedNotify(object obj1, object obj2)
        {
            CharacterAttrChangedNotify left = obj1 as CharacterAttrChangedNotify;
            CharacterAttrChangedNotify right = obj2 as CharacterAttrChangedNotify;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // Different counts fail at once. Equal counts then go record by record, in order,
            // through CharacterAttrChangedTypeInfo.ObjectEquals.
            if (left.characters.Count != right.characters.Count) return false;
            for (int i = 0; i < left.characters.Count; i++)
            {
                if (!CoreModelFormatter.CharacterAttrChangedTypeInfo.ObjectEquals(left.characters[i], right.characters[i])) return false;
            }
            return true;
        }

        public static void ExchangeCharacterAttrChangedNotify(object obj, Melvitor.IExchange ex)
        {
            CharacterAttrChangedNotify opj = obj as CharacterAttrChangedNotify;
            if (opj == null)
            {
                return;
            }

            // The list is replaced as one reference by the exchanger's return value.
            opj.characters = (List<CharacterAttrChanged>)ex.Exchange("characters", opj.characters);
        }
    }
}
