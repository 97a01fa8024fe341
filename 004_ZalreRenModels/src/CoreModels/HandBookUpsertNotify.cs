/*
 * Pairs a player handbook record with a list of string item keys. Its static helpers read, write,
 * clone, compare and exchange both parts. The HandBookInfo field is of type PlayerHandBook, not
 * the HandBookInfo class, and all of its handling goes to the PlayerHandBook type helpers under
 * the node key "HandBookInfo".
 */
using Melvitor;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 图鉴更新通知客户端
    /// </summary>
    public class HandBookUpsertNotify
    {
        /// <summary>
        /// 图鉴信息
        /// </summary>
        public PlayerHandBook HandBookInfo;
        /// <summary>
        /// 相关道具
        /// </summary>
        public List<string> ItemKeyList = new List<string>();

        #region Utility
        public static object ReadHandBookUpsertNotify(IDataReader reader)
        {
            HandBookUpsertNotify value = new HandBookUpsertNotify();
            // The nested record is read from its own child node by the PlayerHandBook type reader.
            value.HandBookInfo = (PlayerHandBook)CoreModelFormatter.PlayerHandBookTypeInfo.Read(reader.Node("HandBookInfo"));
            foreach (IDataReader itemReader in reader.Nodes("ItemKeyList"))
            {
                value.ItemKeyList.Add(itemReader.ReadString());
            }
            return value;
        }

        public static void WriteHandBookUpsertNotify(IDataWriter writer, object value)
        {
            HandBookUpsertNotify vl = (HandBookUpsertNotify)value;
            if (vl == null)
            {
                return;
            }
            // The nested record is written to a child node by the PlayerHandBook writer, even when
            // the field is null.
            CoreModelFormatter.PlayerHandBookTypeInfo.Write(writer.Node("HandBookInfo"), vl.HandBookInfo);
            if (vl.ItemKeyList != null)
            {
                // The array is opened with the list's count, and one string item is written per
                // key.
                IDataArrayWriter arrayWriterad = writer.Nodes("ItemKeyList", vl.ItemKeyList.Count);
                foreach (String item in vl.ItemKeyList)
                {
                    arrayWriterad.Item().WriteString(item);
                }
                arrayWriterad.Finish();
            }
            else
            {
                // A null key list is written as an empty array, so it reads back as an empty list.
                writer.Nodes("ItemKeyList", 0).Finish();
            }
        }

        public static object CloneHandBookUpsertNotify(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if(autoNew)
                {
                    return new HandBookUpsertNotify();
                }
                else
                {
                    return null;
                }
            }
            HandBookUpsertNotify vl = (HandBookUpsertNotify)source;
            HandBookUpsertNotify value = target != null ? (HandBookUpsertNotify)target : new HandBookUpsertNotify();
            // A null target is passed, so the target's existing PlayerHandBook is not handed in
            // for reuse.
            value.HandBookInfo = (PlayerHandBook)CoreModelFormatter.PlayerHandBookTypeInfo.Clone(vl.HandBookInfo, null, autoNew);
            // Clearing first keeps any of the target's old keys from surviving the copy.
            value.ItemKeyList.Clear();
            foreach (String item in vl.ItemKeyList)
            {
                value.ItemKeyList.Add(item);
            }
            return value;
        }

        public static bool ObjectEqualsHandBookUpsertNotify(object obj1, object obj2)
        {
            HandBookUpsertNotify value1 = (HandBookUpsertNotify)obj1;
            HandBookUpsertNotify value2 = (HandBookUpsertNotify)obj2;
            if(value1 == null && value2 == null)
            {
                return true;
            }
            else if (value1 == null || value2 == null)
            {
                return false;
            }
            // The nested record is compared by its own type's equality before the key list is
            // checked.
            if (!CoreModelFormatter.PlayerHandBookTypeInfo.ObjectEquals(value1.HandBookInfo, value2.HandBookInfo))
                return false;
            if (value1.ItemKeyList.Count != value2.ItemKeyList.Count)
                return false;
            // Keys are compared in order, so the same keys in a different order are unequal.
            for (int i = 0; i < value1.ItemKeyList.Count; i++)
            {
                if (value1.ItemKeyList[i] != value2.ItemKeyList[i])
                    return false;
            }
            return true;
        }

        public static void ExchangeHandBookUpsertNotify(object obj, IExchange ex)
        {
            HandBookUpsertNotify vl = (HandBookUpsertNotify)obj;
            if (vl == null)
            {
                return;
            }
            vl.HandBookInfo = (PlayerHandBook)ex.Exchange("HandBookInfo", vl.HandBookInfo);
            // Both fields take the exchange's return value. The list may come back as a different
            // list object.
            vl.ItemKeyList = (List<String>)ex.Exchange("ItemKeyList", vl.ItemKeyList);
        }
        #endregion

    }
}
