/*
 * Describes a shop by title, subtitle, description, a list of integer group ids and a City key
 * string, with static routines to read, write, clone, compare and exchange it. Read and write
 * visit the fields in the same order, Title, SubTitle, GroupPool, Desc, City, so the two must stay
 * in step. GetCityObject resolves the City string to a CityInfo through DataStorage.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Melvitor;
using Melvitor.Collections;
using ZalreRen.Models.CityModel;

namespace ZalreRen.Models.CoreModels
{
    public partial class ShopInfo
    {
		public string Title;
		public string SubTitle;
		public List<int> GroupPool = new List<int>();
		public string Desc;
        public string City;

        /// <summary>
        /// Returns null when the object found is not a CityInfo, because of the as cast.
        /// </summary>
        public ZalreRen.Models.CityModel.CityInfo GetCityObject()
        {
            return DataStorage.GetObject(City, typeof(ZalreRen.Models.CityModel.CityInfo)) as ZalreRen.Models.CityModel.CityInfo;
        }
    }
    public partial class ShopInfo
    {
        public static object ReadShopInfo(IDataReader reader)
        {
            var value = new ShopInfo();
			value.Title = reader.Node("Title").ReadString();
			value.SubTitle = reader.Node("SubTitle").ReadString();
			// GroupPool entries are appended in stream order to the empty list from the field
			// initializer.
			foreach (var reader__GroupPool in reader.Nodes("GroupPool"))
			{
				value.GroupPool.Add(reader__GroupPool.ReadInt32());
			}
			value.Desc = reader.Node("Desc").ReadString();
			value.City = reader.Node("City").ReadString();
            return value;
        }

        public static void WriteShopInfo(IDataWriter writer, object value)
        {
            var csValue = (ShopInfo)value;
            if (csValue == null) return;
        	writer.Node("Title").WriteString((string)csValue.Title);
        	writer.Node("SubTitle").WriteString((string)csValue.SubTitle);
            // A null GroupPool is written as an empty sequence, so Desc and City still follow it
            // and a round trip yields an empty list.
            if (csValue.GroupPool != null)
			{
				var GroupPoolWriter = writer.Nodes("GroupPool", csValue.GroupPool.Count);
				foreach (var GroupPool__obj in csValue.GroupPool)
				{
					GroupPoolWriter.Item().WriteInt32(GroupPool__obj);
				}
				GroupPoolWriter.Finish();
			}
			else
			{
				writer.Nodes("GroupPool", 0).Finish();
			}
        	writer.Node("Desc").WriteString((string)csValue.Desc);
        	writer.Node("City").WriteString((string)csValue.City);
        }
    }

    public partial class ShopInfo
    {
        public static object CloneShopInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new ShopInfo() : null;
            }

            var src = (ShopInfo)source;
			var dest = (target != null) ? (ShopInfo)target : new ShopInfo();
			dest.Title = src.Title;
			dest.SubTitle = src.SubTitle;
			// The target's GroupPool is cleared before the ints are copied, so a reused target
			// ends with only the source's entries. For example, a target holding [1, 2, 3] and a
			// source holding [7] give [7].
			dest.GroupPool.Clear();
			foreach (var GroupPool__obj in src.GroupPool)
			{
				dest.GroupPool.Add(GroupPool__obj);
			}
			dest.Desc = src.Desc;
			dest.City = src.City;
            return dest;
        }

        public static bool ObjectEqualsShopInfo(object obj1, object obj2)
        {
            var set1 = (ShopInfo)obj1;
            var set2 = (ShopInfo)obj2;

            if (set1 == null && set2 == null) return true;
            else if (set1 == null || set2 == null) return false;
			if (set1.Title != set2.Title) return false;
			if (set1.SubTitle != set2.SubTitle) return false;
			// GroupPool is compared by length and then by position, so [1, 2] and [2, 1] differ.
			// The strings are compared by content.
			if (set1.GroupPool.Count != set2.GroupPool.Count) return false;
			for (int GroupPool__i = 0; GroupPool__i < set1.GroupPool.Count; GroupPool__i++)
			{
				if (set1.GroupPool[GroupPool__i] != set2.GroupPool[GroupPool__i]) return false;
			}
			if (set1.Desc != set2.Desc) return false;
			if (set1.City != set2.City) return false;
		
            return true;
        }

        public static void ExchangeShopInfo(object obj, IExchange ex)
        {
            var set = (ShopInfo)obj;
            if (set == null) return;
			set.Title = (string)ex.Exchange(nameof(set.Title), set.Title);
			set.SubTitle = (string)ex.Exchange(nameof(set.SubTitle), set.SubTitle);
			// The list reference may be replaced by whatever the exchange hands back.
			set.GroupPool = (List<int>)ex.Exchange(nameof(set.GroupPool), set.GroupPool);
			set.Desc = (string)ex.Exchange(nameof(set.Desc), set.Desc);
			set.City = (string)ex.Exchange(nameof(set.City), set.City);
		}
    }
}
