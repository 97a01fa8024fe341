/*
 * Handles SleepInHotelResult, a list of PlayerCharacterItem entries, for read, write, clone,
 * equality and exchange. The list is walked here, and each entry goes through
 * CoreModelFormatter.PlayerCharacterItemTypeInfo. The field starts empty so that Read and Clone
 * can add to it directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Melvitor;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.CoreModels
{
    public partial class SleepInHotelResult
    {
		public List<ZalreRen.Models.CoreModels.PlayerCharacterItem> Characters = new List<ZalreRen.Models.CoreModels.PlayerCharacterItem>();

        public static object ReadSleepInHotelResult(Melvitor.IDataReader reader)
        {
            SleepInHotelResult obj = new SleepInHotelResult();
            // Entries are appended in the order the reader yields them, and the initial empty list
            // stays empty if there are none.
            foreach (var itemReader in reader.Nodes("Characters"))
            {
                obj.Characters.Add((ZalreRen.Models.CoreModels.PlayerCharacterItem)ZalreRen.Models.CoreModels.CoreModelFormatter.PlayerCharacterItemTypeInfo.Read(itemReader));
            }


            return obj;
        }

        public static void WriteSleepInHotelResult(Melvitor.IDataWriter writer, object value)
        {
            SleepInHotelResult obj = (SleepInHotelResult)value;
            if (obj == null)
            return;

            // A null list goes out as an array of length 0, the same as an empty list.
            if (obj.Characters != null)
            {
                // Nodes takes the element count up front, so the number of Item() calls here
                // matches Characters.Count, and Finish closes the array.
                Melvitor.IDataArrayWriter itemWriter = writer.Nodes("Characters", obj.Characters.Count);
                foreach (var item in obj.Characters)
                {
                    ZalreRen.Models.CoreModels.CoreModelFormatter.PlayerCharacterItemTypeInfo.Write(itemWriter.Item(), item);
                }

                itemWriter.Finish();
            }
            else
            {
                writer.Nodes("Characters", 0).Finish();
            }


        }

        public static object CloneSleepInHotelResult(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new SleepInHotelResult() : null;

            SleepInHotelResult srcItem = (SleepInHotelResult)source;
            SleepInHotelResult newObj = target != null ? (SleepInHotelResult)target : new SleepInHotelResult();
            // The target's list is cleared and refilled, so a reused target loses its previous
            // characters. Each entry is cloned separately with a null target and the caller's
            // autoNew.
            newObj.Characters.Clear();
            foreach (var item in srcItem.Characters)
            {
                newObj.Characters.Add((ZalreRen.Models.CoreModels.PlayerCharacterItem)ZalreRen.Models.CoreModels.CoreModelFormatter.PlayerCharacterItemTypeInfo.Clone(item, null, autoNew));
            }

            return newObj;
        }

        public static bool ObjectEqualsSleepInHotelResult(object obj1, object obj2)
        {
            SleepInHotelResult item1 = (SleepInHotelResult)obj1;
            SleepInHotelResult item2 = (SleepInHotelResult)obj2;

            if (item1 == null && item2 == null)
                return true;

            if (item1 == null || item2 == null)
                return false;

			// Count is compared first, then entries by position, so order matters: [a, b] and [b,
			// a] are unequal unless the helper treats a and b as equal.
			if (item1.Characters.Count != item2.Characters.Count) return false;
			for (int i = 0; i < item1.Characters.Count; i ++)
			{
				if (!ZalreRen.Models.CoreModels.CoreModelFormatter.PlayerCharacterItemTypeInfo.ObjectEquals(item1.Characters[i], item2.Characters[i])) return false;
			}

            return true;
        }

		public static void ExchangeSleepInHotelResult(object obj, Melvitor.IExchange ex)
		{
            SleepInHotelResult item = (SleepInHotelResult)obj;
			if (item == null)
				return;

			item.Characters = (List<ZalreRen.Models.CoreModels.PlayerCharacterItem>)ex.Exchange("Characters", item.Characters);

		}
	}
}
