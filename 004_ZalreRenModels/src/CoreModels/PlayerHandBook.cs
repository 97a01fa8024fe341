/*
 * Keeps a player's handbook record: six string key lists, a CollectAmount number, a list of
 * CollectPlace entries and an ItemKeyList. It converts this record to and from Melvitor's named
 * data nodes. The string lists are read, written, copied and compared as plain values.
 * CollectPlace elements are handed to CoreModelFormatter.CollectPlaceTypeInfo for each of those
 * steps. Read and Write visit the fields in the same order under the same node names. Clone,
 * ObjectEquals and Exchange follow that field list as well.
 */
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.CoreModels
{
    #region PlayerHandBook
    public partial class PlayerHandBook 
    {
		/// <summary>
		/// Stored exactly as given; nothing here ties it to the length of any list.
		/// </summary>
		public int CollectAmount;
	}
	#endregion

	#region PlayerHandBookEx
    public partial class PlayerHandBook 
    {
		/// <summary>
		/// Every list starts empty, so a freshly built instance can take Add, Clear and Count calls
		/// in Read, Clone and ObjectEquals without null checks.
		/// </summary>
		public System.Collections.Generic.List<string> Monsters = new System.Collections.Generic.List<string>();///怪物
		public System.Collections.Generic.List<string> Gather = new System.Collections.Generic.List<string>();///采集
		public System.Collections.Generic.List<string> Produce = new System.Collections.Generic.List<string>();///产出
		public System.Collections.Generic.List<string> Equip = new System.Collections.Generic.List<string>();///武器装备
		public System.Collections.Generic.List<string> Temporary = new System.Collections.Generic.List<string>();///消耗品上(临)
		public System.Collections.Generic.List<string> NewTag = new System.Collections.Generic.List<string>();///新
		/// <summary>
		/// Unlike the string lists, these elements are objects, so every operation on them goes
		/// through the CollectPlace formatter rather than copying plain values.
		/// </summary>
		public System.Collections.Generic.List<CollectPlace> CollectPlace = new System.Collections.Generic.List<CollectPlace>();///怪物在对应区域内的散落信息
		/// <summary>
		/// The existing note describes each key as an [archive, id] pair, but this code treats it
		/// only as an opaque string.
		/// </summary>
		public System.Collections.Generic.List<string> ItemKeyList = new System.Collections.Generic.List<string>();///[archive,id]这个图鉴涉及到收录的物品
		
	}
	#endregion

	#region Serialization
    public partial class PlayerHandBook 
    {
		/// <summary>
		/// Creates a new instance and appends each array element in stored order; a list whose node
		/// holds no elements stays empty. CollectAmount is read between NewTag and CollectPlace,
		/// which is the same place Write puts it.
		/// </summary>
		public static object ReadPlayerHandBook(Melvitor.IDataReader reader)
        {
			PlayerHandBook value = new PlayerHandBook();
			foreach(Melvitor.IDataReader subReader in reader.Nodes(("Monsters")))
            {
				value.Monsters.Add(Melvitor.ObjectType.ReadString(subReader));
            }
			foreach(Melvitor.IDataReader subReader in reader.Nodes(("Gather")))
            {
				value.Gather.Add(Melvitor.ObjectType.ReadString(subReader));
            }
			foreach(Melvitor.IDataReader subReader in reader.Nodes(("Produce")))
            {
				value.Produce.Add(Melvitor.ObjectType.ReadString(subReader));
            }
			foreach(Melvitor.IDataReader subReader in reader.Nodes(("Equip")))
            {
				value.Equip.Add(Melvitor.ObjectType.ReadString(subReader));
            }
			foreach(Melvitor.IDataReader subReader in reader.Nodes(("Temporary")))
            {
				value.Temporary.Add(Melvitor.ObjectType.ReadString(subReader));
            }
			foreach(Melvitor.IDataReader subReader in reader.Nodes(("NewTag")))
            {
				value.NewTag.Add(Melvitor.ObjectType.ReadString(subReader));
            }
			value.CollectAmount = Melvitor.ObjectType.ReadInt32(reader.Node(("CollectAmount")));
			foreach(Melvitor.IDataReader subReader in reader.Nodes(("CollectPlace")))
            {
				// The formatter parses each element node, and the result is cast directly, so a
				// result of any other type throws InvalidCastException.
				value.CollectPlace.Add((CollectPlace)CoreModelFormatter.CollectPlaceTypeInfo.Read(subReader));
            }
			foreach(Melvitor.IDataReader subReader in reader.Nodes(("ItemKeyList")))
            {
				value.ItemKeyList.Add(Melvitor.ObjectType.ReadString(subReader));
            }
			return value;
		}
		
		/// <summary>
		/// A null handbook writes no nodes at all. Each list becomes a counted array: the count is
		/// given to Nodes, then one Item is written per element, then Finish closes the array.
		/// </summary>
		public static void WritePlayerHandBook(Melvitor.IDataWriter writer, object value)
        {
            PlayerHandBook cValue = (PlayerHandBook)value;
            if(cValue == null)
            {
				return;
			}
			
			// A null list is written as a zero-length array, so its node is always present and
			// reads back as an empty list rather than null; every list below follows the same
			// rule.
			if(cValue.Monsters != null)
            {
                Melvitor.IDataArrayWriter arrayWriter = writer.Nodes(("Monsters"), cValue.Monsters.Count);
                foreach(string item in cValue.Monsters)
                {
                    Melvitor.ObjectType.WriteString(arrayWriter.Item(), item);
					
                }
				
				arrayWriter.Finish();
            }
            else
            {
                writer.Nodes(("Monsters"), 0).Finish();
            }
			if(cValue.Gather != null)
            {
                Melvitor.IDataArrayWriter arrayWriter = writer.Nodes(("Gather"), cValue.Gather.Count);
                foreach(string item in cValue.Gather)
                {
                    Melvitor.ObjectType.WriteString(arrayWriter.Item(), item);
					
                }
				
				arrayWriter.Finish();
            }
            else
            {
                writer.Nodes(("Gather"), 0).Finish();
            }
			if(cValue.Produce != null)
            {
                Melvitor.IDataArrayWriter arrayWriter = writer.Nodes(("Produce"), cValue.Produce.Count);
                foreach(string item in cValue.Produce)
                {
                    Melvitor.ObjectType.WriteString(arrayWriter.Item(), item);
					
                }
				
				arrayWriter.Finish();
            }
            else
            {
                writer.Nodes(("Produce"), 0).Finish();
            }
			if(cValue.Equip != null)
            {
                Melvitor.IDataArrayWriter arrayWriter = writer.Nodes(("Equip"), cValue.Equip.Count);
                foreach(string item in cValue.Equip)
                {
                    Melvitor.ObjectType.WriteString(arrayWriter.Item(), item);
					
                }
				
				arrayWriter.Finish();
            }
            else
            {
                writer.Nodes(("Equip"), 0).Finish();
            }
			if(cValue.Temporary != null)
            {
                Melvitor.IDataArrayWriter arrayWriter = writer.Nodes(("Temporary"), cValue.Temporary.Count);
                foreach(string item in cValue.Temporary)
                {
                    Melvitor.ObjectType.WriteString(arrayWriter.Item(), item);
					
                }
				
				arrayWriter.Finish();
            }
            else
            {
                writer.Nodes(("Temporary"), 0).Finish();
            }
			if(cValue.NewTag != null)
            {
                Melvitor.IDataArrayWriter arrayWriter = writer.Nodes(("NewTag"), cValue.NewTag.Count);
                foreach(string item in cValue.NewTag)
                {
                    Melvitor.ObjectType.WriteString(arrayWriter.Item(), item);
					
                }
				
				arrayWriter.Finish();
            }
            else
            {
                writer.Nodes(("NewTag"), 0).Finish();
            }
			// The scalar is written between the NewTag and CollectPlace arrays so that the order
			// matches Read.
			Melvitor.ObjectType.WriteInt32(writer.Node(("CollectAmount")), cValue.CollectAmount);
			if(cValue.CollectPlace != null)
            {
                Melvitor.IDataArrayWriter arrayWriter = writer.Nodes(("CollectPlace"), cValue.CollectPlace.Count);
                foreach(CollectPlace item in cValue.CollectPlace)
                {
                    // Item supplies a separate element writer for each entry, and the CollectPlace
                    // formatter fills it in.
                    CoreModelFormatter.CollectPlaceTypeInfo.Write(arrayWriter.Item(), item);
					
                }
				
				arrayWriter.Finish();
            }
            else
            {
                writer.Nodes(("CollectPlace"), 0).Finish();
            }
			if(cValue.ItemKeyList != null)
            {
                Melvitor.IDataArrayWriter arrayWriter = writer.Nodes(("ItemKeyList"), cValue.ItemKeyList.Count);
                foreach(string item in cValue.ItemKeyList)
                {
                    Melvitor.ObjectType.WriteString(arrayWriter.Item(), item);
					
                }
				
				arrayWriter.Finish();
            }
            else
            {
                writer.Nodes(("ItemKeyList"), 0).Finish();
            }
		}
	}
	#endregion

	#region CloneAndEqualsAndExchange
    public partial class PlayerHandBook 
    {
		/// <summary>
		/// A null source gives a fresh default instance when autoNew is set and null otherwise.
		/// Otherwise the data goes into the supplied target, or into a new instance when target is
		/// null. Each target list is cleared and refilled, so a reused target keeps its list
		/// objects but ends with exactly the source's entries.
		/// </summary>
		public static object ClonePlayerHandBook(object source, object target, bool autoNew)
        {
			if(source == null)
            {
				if(autoNew)
                {
                    return new PlayerHandBook();
                }
				else
                {
					return null;
				}
			}
			
			PlayerHandBook sValue = (PlayerHandBook)source;
			PlayerHandBook cValue;
			if(target != null)
            {
                cValue = (PlayerHandBook)target;
			}
            else
            {
				cValue = new PlayerHandBook();
			}
			
			
			// Clearing first stops leftovers in a reused target from surviving: copying ["a"] onto
			// a target holding ["x", "y"] leaves ["a"]. String entries are immutable, so sharing
			// them with the source is harmless.
			cValue.Monsters.Clear();
			foreach(string item in sValue.Monsters)
			{
				cValue.Monsters.Add(item);
			}
			
			cValue.Gather.Clear();
			foreach(string item in sValue.Gather)
			{
				cValue.Gather.Add(item);
			}
			
			cValue.Produce.Clear();
			foreach(string item in sValue.Produce)
			{
				cValue.Produce.Add(item);
			}
			
			cValue.Equip.Clear();
			foreach(string item in sValue.Equip)
			{
				cValue.Equip.Add(item);
			}
			
			cValue.Temporary.Clear();
			foreach(string item in sValue.Temporary)
			{
				cValue.Temporary.Add(item);
			}
			
			cValue.NewTag.Clear();
			foreach(string item in sValue.NewTag)
			{
				cValue.NewTag.Add(item);
			}
			cValue.CollectAmount = sValue.CollectAmount;
			
			// The earlier CollectPlace objects in a reused target are dropped here, not updated in
			// place.
			cValue.CollectPlace.Clear();
			foreach(CollectPlace item in sValue.CollectPlace)
			{
				// Each element is cloned with a null target, so the copy gets its own CollectPlace
				// objects instead of sharing the source's; autoNew is passed on to the formatter.
				cValue.CollectPlace.Add((CollectPlace)CoreModelFormatter.CollectPlaceTypeInfo.Clone(item, null, autoNew));
			}
			
			cValue.ItemKeyList.Clear();
			foreach(string item in sValue.ItemKeyList)
			{
				cValue.ItemKeyList.Add(item);
			}
            return cValue;
        }
		
		/// <summary>
		/// Two nulls are equal, and exactly one null is unequal. Each list must have the same count
		/// and the same element at each position, so ["a", "b"] against ["b", "a"] is unequal.
		/// Strings are compared by value, and the first mismatch returns false at once.
		/// </summary>
		public static bool ObjectEqualsPlayerHandBook(object obj1, object obj2)
        {
			PlayerHandBook oValue1 = (PlayerHandBook)obj1;
			PlayerHandBook oValue2 = (PlayerHandBook)obj2;
			
			if(oValue1 == null && oValue2 == null)
            {
                return true;
            }
            else if(oValue1 == null || oValue2 == null)
            {
                return false;
            }
				
			if(oValue1.Monsters.Count != oValue2.Monsters.Count) return false;

			for(int ii = 0; ii < oValue1.Monsters.Count; ii++)
			{
				if(oValue1.Monsters[ii] != oValue2.Monsters[ii]) return false;
			}
				
			if(oValue1.Gather.Count != oValue2.Gather.Count) return false;

			for(int ii = 0; ii < oValue1.Gather.Count; ii++)
			{
				if(oValue1.Gather[ii] != oValue2.Gather[ii]) return false;
			}
				
			if(oValue1.Produce.Count != oValue2.Produce.Count) return false;

			for(int ii = 0; ii < oValue1.Produce.Count; ii++)
			{
				if(oValue1.Produce[ii] != oValue2.Produce[ii]) return false;
			}
				
			if(oValue1.Equip.Count != oValue2.Equip.Count) return false;

			for(int ii = 0; ii < oValue1.Equip.Count; ii++)
			{
				if(oValue1.Equip[ii] != oValue2.Equip[ii]) return false;
			}
				
			if(oValue1.Temporary.Count != oValue2.Temporary.Count) return false;

			for(int ii = 0; ii < oValue1.Temporary.Count; ii++)
			{
				if(oValue1.Temporary[ii] != oValue2.Temporary[ii]) return false;
			}
				
			if(oValue1.NewTag.Count != oValue2.NewTag.Count) return false;

			for(int ii = 0; ii < oValue1.NewTag.Count; ii++)
			{
				if(oValue1.NewTag[ii] != oValue2.NewTag[ii]) return false;
			}
			if(oValue1.CollectAmount != oValue2.CollectAmount)return false;
					
			if(oValue1.CollectPlace.Count != oValue2.CollectPlace.Count) return false;

			for(int ii = 0; ii < oValue1.CollectPlace.Count; ii++)
			{
				// Element equality is decided by the CollectPlace formatter, not by reference
				// identity.
				if(!CoreModelFormatter.CollectPlaceTypeInfo.ObjectEquals(oValue1.CollectPlace[ii], oValue2.CollectPlace[ii])) return false;
			}
				
			if(oValue1.ItemKeyList.Count != oValue2.ItemKeyList.Count) return false;

			for(int ii = 0; ii < oValue1.ItemKeyList.Count; ii++)
			{
				if(oValue1.ItemKeyList[ii] != oValue2.ItemKeyList[ii]) return false;
			}
            return true;
        }
		
		/// <summary>
		/// A null handbook is left untouched. Each field is given to the exchange under its node
		/// name and replaced by what comes back, cast to the field's type, so any list field may
		/// end up as a different instance.
		/// </summary>
		public static void ExchangePlayerHandBook(object obj, Melvitor.IExchange ex)
        {
			PlayerHandBook cValue = (PlayerHandBook)obj;
            if(cValue == null)
            {
				return;
			}
			
			cValue.Monsters = (System.Collections.Generic.List<string>)ex.Exchange("Monsters", cValue.Monsters);
			cValue.Gather = (System.Collections.Generic.List<string>)ex.Exchange("Gather", cValue.Gather);
			cValue.Produce = (System.Collections.Generic.List<string>)ex.Exchange("Produce", cValue.Produce);
			cValue.Equip = (System.Collections.Generic.List<string>)ex.Exchange("Equip", cValue.Equip);
			cValue.Temporary = (System.Collections.Generic.List<string>)ex.Exchange("Temporary", cValue.Temporary);
			cValue.NewTag = (System.Collections.Generic.List<string>)ex.Exchange("NewTag", cValue.NewTag);
			cValue.CollectAmount = (int)ex.Exchange("CollectAmount", cValue.CollectAmount);
			cValue.CollectPlace = (System.Collections.Generic.List<CollectPlace>)ex.Exchange("CollectPlace", cValue.CollectPlace);
			cValue.ItemKeyList = (System.Collections.Generic.List<string>)ex.Exchange("ItemKeyList", cValue.ItemKeyList);
        }
	}
	#endregion
}
