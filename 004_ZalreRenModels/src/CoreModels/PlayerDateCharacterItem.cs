/*
 * Stores one player's record for a date character (favorability, an unlock list, a drink key with
 * its count, and CDstart) and converts it to and from Melvitor's named data nodes. Read and Write
 * name the same five fields in the same order. Clone fills a new or reused instance, ObjectEquals
 * compares field by field, and Exchange passes each field through an IExchange by name.
 */
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.CoreModels
{
    #region PlayerDateCharacterItem
    public partial class PlayerDateCharacterItem 
    {
		public int Favorability;
		public int DrinkNum;
		/// <summary>
		/// This is a storage key, not the item itself; GetDrinkItemObject looks it up again on each
		/// call.
		/// </summary>
		public string DrinkItem;
		public int CDstart;
					
		/// <summary>
		/// Resolves the DrinkItem key through Melvitor data storage; the "as" cast yields null when
		/// the key is unknown or names an object that is not an InventoryItemInfo.
		/// </summary>
		public InventoryItemInfo GetDrinkItemObject()
        {
			return Melvitor.DataStorage.GetObject(DrinkItem,typeof(InventoryItemInfo)) as InventoryItemInfo;
		}
	}
	#endregion

	#region PlayerDateCharacterItemEx
    public partial class PlayerDateCharacterItem : PlayerCharacterItemEx
    {
		/// <summary>
		/// Starts empty so that Read, Clone and ObjectEquals can use the list without a null check.
		/// </summary>
		public System.Collections.Generic.List<DateCharacterInfoType> UnLockInfo = new System.Collections.Generic.List<DateCharacterInfoType>();///约会角色解锁信息
		
	}
	#endregion

	#region Serialization
    public partial class PlayerDateCharacterItem 
    {
		/// <summary>
		/// Builds a fresh instance from named nodes and adds one enum per UnLockInfo element in
		/// stored order, so an empty array gives an empty list. Only the fields declared in this
		/// class are read; members inherited from PlayerCharacterItemEx are not handled here.
		/// </summary>
		public static object ReadPlayerDateCharacterItem(Melvitor.IDataReader reader)
        {
			PlayerDateCharacterItem value = new PlayerDateCharacterItem();
			value.Favorability = Melvitor.ObjectType.ReadInt32(reader.Node(("Favorability")));
			foreach(Melvitor.IDataReader subReader in reader.Nodes(("UnLockInfo")))
            {
				value.UnLockInfo.Add((DateCharacterInfoType)Melvitor.ObjectType.ReadEnum(subReader, typeof(DateCharacterInfoType)));
            }
			value.DrinkNum = Melvitor.ObjectType.ReadInt32(reader.Node(("DrinkNum")));
			value.DrinkItem = Melvitor.ObjectType.ReadString(reader.Node(("DrinkItem")));
			value.CDstart = Melvitor.ObjectType.ReadInt32(reader.Node(("CDstart")));
			return value;
		}
		
		public static void WritePlayerDateCharacterItem(Melvitor.IDataWriter writer, object value)
        {
            PlayerDateCharacterItem cValue = (PlayerDateCharacterItem)value;
            // A null value writes no nodes at all.
            if(cValue == null)
            {
				return;
			}
			
			Melvitor.ObjectType.WriteInt32(writer.Node(("Favorability")), cValue.Favorability);
			// A null list is still written, as a zero-length array, so the node is present and
			// reads back as an empty list rather than null.
			if(cValue.UnLockInfo != null)
            {
                Melvitor.IDataArrayWriter arrayWriter = writer.Nodes(("UnLockInfo"), cValue.UnLockInfo.Count);
                foreach(DateCharacterInfoType item in cValue.UnLockInfo)
                {
                    Melvitor.ObjectType.WriteEnum(arrayWriter.Item(), item);
					
                }
				
				arrayWriter.Finish();
            }
            else
            {
                writer.Nodes(("UnLockInfo"), 0).Finish();
            }
			Melvitor.ObjectType.WriteInt32(writer.Node(("DrinkNum")), cValue.DrinkNum);
			Melvitor.ObjectType.WriteString(writer.Node(("DrinkItem")), cValue.DrinkItem);
			Melvitor.ObjectType.WriteInt32(writer.Node(("CDstart")), cValue.CDstart);
		}
	}
	#endregion

	#region CloneAndEqualsAndExchange
    public partial class PlayerDateCharacterItem 
    {
		/// <summary>
		/// A null source gives a fresh default instance when autoNew is set and null otherwise. A
		/// supplied target is overwritten in place and keeps its own list object. A null target
		/// gets a new instance.
		/// </summary>
		public static object ClonePlayerDateCharacterItem(object source, object target, bool autoNew)
        {
			if(source == null)
            {
				if(autoNew)
                {
                    return new PlayerDateCharacterItem();
                }
				else
                {
					return null;
				}
			}
			
			PlayerDateCharacterItem sValue = (PlayerDateCharacterItem)source;
			PlayerDateCharacterItem cValue;
			if(target != null)
            {
                cValue = (PlayerDateCharacterItem)target;
			}
            else
            {
				cValue = new PlayerDateCharacterItem();
			}
			
			cValue.Favorability = sValue.Favorability;
			
			// Clearing first stops a reused target from keeping old entries: copying [A, B] onto a
			// target holding [C] leaves [A, B].
			cValue.UnLockInfo.Clear();
			foreach(DateCharacterInfoType item in sValue.UnLockInfo)
			{
				cValue.UnLockInfo.Add(item);
			}
			cValue.DrinkNum = sValue.DrinkNum;
			cValue.DrinkItem = sValue.DrinkItem;
			cValue.CDstart = sValue.CDstart;
            return cValue;
        }
		
		/// <summary>
		/// Two nulls are equal, and exactly one null is unequal. UnLockInfo must match position by
		/// position, so [A, B] and [B, A] differ. DrinkItem is compared by string value.
		/// </summary>
		public static bool ObjectEqualsPlayerDateCharacterItem(object obj1, object obj2)
        {
			PlayerDateCharacterItem oValue1 = (PlayerDateCharacterItem)obj1;
			PlayerDateCharacterItem oValue2 = (PlayerDateCharacterItem)obj2;
			
			if(oValue1 == null && oValue2 == null)
            {
                return true;
            }
            else if(oValue1 == null || oValue2 == null)
            {
                return false;
            }
			
			if(oValue1.Favorability != oValue2.Favorability)return false;
				
			if(oValue1.UnLockInfo.Count != oValue2.UnLockInfo.Count) return false;

			for(int ii = 0; ii < oValue1.UnLockInfo.Count; ii++)
			{
				if(oValue1.UnLockInfo[ii] != oValue2.UnLockInfo[ii]) return false;
			}
			if(oValue1.DrinkNum != oValue2.DrinkNum)return false;
					
			if(oValue1.DrinkItem != oValue2.DrinkItem)return false;
					
			if(oValue1.CDstart != oValue2.CDstart)return false;
					
            return true;
        }
		
		public static void ExchangePlayerDateCharacterItem(object obj, Melvitor.IExchange ex)
        {
			PlayerDateCharacterItem cValue = (PlayerDateCharacterItem)obj;
            if(cValue == null)
            {
				return;
			}
			
			// Each field is replaced by whatever the exchange returns, cast back to the field's
			// type, so UnLockInfo may become a different list instance.
			cValue.Favorability = (int)ex.Exchange("Favorability", cValue.Favorability);
			cValue.UnLockInfo = (System.Collections.Generic.List<DateCharacterInfoType>)ex.Exchange("UnLockInfo", cValue.UnLockInfo);
			cValue.DrinkNum = (int)ex.Exchange("DrinkNum", cValue.DrinkNum);
			cValue.DrinkItem = (string)ex.Exchange("DrinkItem", cValue.DrinkItem);
			cValue.CDstart = (int)ex.Exchange("CDstart", cValue.CDstart);
        }
	}
	#endregion
}
