/*
 * Holds a list of banned words and supplies the static read, write, clone, equality and exchange
 * routines for this type. Read rebuilds the list from repeated "Words" nodes, and Write emits it
 * as a counted "Words" collection. Clone copies the entries into a reused or fresh target, and
 * equality compares the lists position by position.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ZalreRen.Models;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 屏蔽字信息
    /// </summary>
    public class BanWordsInfo
    {
        #region Model

	    /// <summary>
	    /// 屏蔽字
	    /// </summary>
		public List<string> Words = new List<string>();

        #endregion

        #region DataFormatter

        /// <summary>
        /// Read from reader
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static object ReadBanWordsInfo(IDataReader reader)
        {
		    BanWordsInfo result = new BanWordsInfo();

            // Each child node becomes one string, appended in document order. An absent or empty
            // collection leaves Words as the empty list created by the field initializer.
            foreach (var child in reader.Nodes("Words"))
            {
				result.Words.Add( ObjectType.ReadString(child) );
            }

            return result;
        }

        public static void WriteBanWordsInfo(IDataWriter writer, object value)
        {
            var target = (BanWordsInfo)value;
            if(target == null) return;    

            if(target.Words != null)
            {
                // The collection is opened with the item count up front and is closed with Finish
                // only after every item has been written.
                var collectionWriter = writer.Nodes("Words", target.Words.Count);
                foreach (var item in target.Words)
                {
				    ObjectType.WriteString(collectionWriter.Item(), item);
                }
                collectionWriter.Finish();
            }
            else
            {
                // A null list is written as an empty collection rather than left out, so a later
                // Read yields an empty list, not null.
                writer.Nodes("Words", 0).Finish();
            }
        }

        public static object CloneBanWordsInfo(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                if(autoNew) return new BanWordsInfo();
                else return null;
            }

            var _source = (BanWordsInfo)source;
            // When a target is supplied, its existing Words list object is cleared and refilled
            // rather than replaced, so anything else holding that list sees the new contents.
            var _target = target != null ? (BanWordsInfo)target : new BanWordsInfo();

		    {
                _target.Words.Clear();
                foreach (var item in _source.Words)
                {
				    _target.Words.Add(item);
                }
		    }

            return _target;
        }

        public static bool ObjectEqualsBanWordsInfo(object obj1, object obj2)
        {
            var value1 = (BanWordsInfo)obj1;
            var value2 = (BanWordsInfo)obj2;

            if(value1 == null && value2 == null) return true;
            else if(value1 == null || value2 == null) return false;

		    // Order matters here. ["a","b"] and ["b","a"] have equal counts but fail at index 0.
		    // String != compares values, not references.
		    if(value1.Words.Count != value2.Words.Count) return false;
		    for (var i = 0; i < value1.Words.Count; i++)
		    {
                if(value1.Words[i] != value2.Words[i]) return false;
		    }

            return true;
        }

        public static void ExchangeBanWordsInfo(object obj, IExchange ex)
        {
            var target = (BanWordsInfo)obj;
            if(target == null) return;

            // The list reference is replaced by whatever Exchange returns for the "Words" key,
            // cast back to List<string>.
            target.Words = (List<string>)ex.Exchange("Words", target.Words);
        }

        #endregion
    }
}
