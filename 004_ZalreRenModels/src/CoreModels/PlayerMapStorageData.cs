/*
 * Holds a player id and a list of map records, with static read, write, clone, equality and
 * exchange routines. Id is handled directly, and each PlayerMapData element is delegated to
 * MapModelFormatter.PlayerMapDataTypeInfo. Maps starts as an empty list. Clone and the equality
 * check use it without a null check, while Write turns a null list into an empty array.
 */
using System;
using Melvitor;
using Melvitor.Helpers;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.MapModels;

namespace ZalreRen.Models.CoreModels
{
    public class PlayerMapStorageData
    {
		#region Methods
		/// <summary>
		/// Map entries are appended, in node order, to the list the field initializer created.
		/// </summary>
		public static object ReadPlayerMapStorageData(IDataReader reader)
		{
			PlayerMapStorageData result = new PlayerMapStorageData();
			result.Id = reader.Node("Id").ReadInt64();
			foreach(var arrayItem in reader.Nodes("Maps"))
			{
				result.Maps.Add((ZalreRen.Models.MapModels.PlayerMapData)MapModelFormatter.PlayerMapDataTypeInfo.Read(arrayItem));
			}

			return result;
		}
		
		public static void WritePlayerMapStorageData(IDataWriter writer, object value)
        {
            PlayerMapStorageData data = (PlayerMapStorageData)value;
			if (data == null)
			{
				return;
			}

			writer.Node("Id").WriteInt64(data.Id);
			// A null Maps list still calls Nodes with count 0 and Finish, rather than skipping the
			// Maps entry.
			if (data.Maps != null)
			{
				IDataArrayWriter nodes = writer.Nodes("Maps", data.Maps.Count);
				foreach (var item in data.Maps)
				{
					MapModelFormatter.PlayerMapDataTypeInfo.Write(nodes.Item(), item);
				}
				nodes.Finish();
			}
			else
			{
				writer.Nodes("Maps", 0).Finish();
			}
		}
		
		public static object ClonePlayerMapStorageData(object source, object target, bool autoNew)
        {
			if (source == null)
			{
				return autoNew ? new PlayerMapStorageData() : null;
			}

            PlayerMapStorageData sour = (PlayerMapStorageData)source;
            PlayerMapStorageData tag = target == null ? new PlayerMapStorageData() : (PlayerMapStorageData)target;
            tag.Id = sour.Id;
			// Clearing first makes cloning into an existing target replace its maps rather than
			// append to them. Each map is cloned with a null target.
			tag.Maps.Clear();
			foreach(var item in sour.Maps)
			{
				tag.Maps.Add((ZalreRen.Models.MapModels.PlayerMapData)MapModelFormatter.PlayerMapDataTypeInfo.Clone(item, null, autoNew));
			}
			return tag;
        }

		public static bool ObjectEqualsPlayerMapStorageData(object obj1, object obj2)
        {
            PlayerMapStorageData data1 = (PlayerMapStorageData)obj1;
            PlayerMapStorageData data2 = (PlayerMapStorageData)obj2;
            
			if (data1 == null && data2 == null)
			{
				return true;
			}
			else if (data1 == null || data2 == null)
			{
				return false;
			}

			if (data1.Id != data2.Id)	return false;
			// Maps are compared by index after a length check, so the same maps in a different
			// order are unequal.
			if (data1.Maps.Count != data2.Maps.Count) return false;
			for (int i = 0; i < data1.Maps.Count; i++)
			{
				if (!MapModelFormatter.PlayerMapDataTypeInfo.ObjectEquals(data1.Maps[i],data2.Maps[i])) return false;
			}return true;
		}
		
		public static void ExchangePlayerMapStorageData(object obj, IExchange ex)
        {
            PlayerMapStorageData data = (PlayerMapStorageData)obj;
			if (data == null)
			{
				return;
			}
			
			data.Id = (long)ex.Exchange("Id", data.Id);
			// The exchanger may hand back a different list or null, which then replaces Maps
			// outright.
			data.Maps = (List<ZalreRen.Models.MapModels.PlayerMapData>)ex.Exchange("Maps", data.Maps);
		}
		
		#endregion Methods

        public long Id;
        public List<ZalreRen.Models.MapModels.PlayerMapData> Maps = new List<ZalreRen.Models.MapModels.PlayerMapData>();
    }
}
