/*
 * Holds the outcome of a city donation: the resulting PlayerCityItem and whether the donation
 * caused an upgrade. Static routines read, write, copy, compare and exchange it. Read, Write,
 * Clone and the equality check pass the nested Item to CityModelFormatter.PlayerCityItemTypeInfo
 * instead of handling its fields here.
 */
using Melvitor; 
using Melvitor.Rex; 
using System.Resources; 
namespace ZalreRen.Models.CityModel 
 { 
  public class CityDonateResult
  {
   public PlayerCityItem Item; 
   /// <summary>
   /// 是否升级
   /// </summary> 
   public bool IsUpgrade; 
   public static object ReadCityDonateResult(Melvitor.IDataReader reader)
   { 
    CityDonateResult item_ = new CityDonateResult();
     // Item is decoded from a single nested node, not from an array.
     item_.Item =  (PlayerCityItem)CityModelFormatter.PlayerCityItemTypeInfo.Read(reader.Node("Item")); 
     item_.IsUpgrade =  ObjectType.ReadBoolean(reader.Node("IsUpgrade"));
    return item_; 
   } 

   public static void WriteCityDonateResult(Melvitor.IDataWriter writer, object value)
   { 
    // A null value writes nothing.
    CityDonateResult value_ = (CityDonateResult)value;
    if(value_ == null)
    { 
     return; 
    }
     CityModelFormatter.PlayerCityItemTypeInfo.Write(writer.Node("Item"), value_.Item); 
     ObjectType.WriteBoolean(writer.Node("IsUpgrade"), value_.IsUpgrade);
   } 

   /// <summary>
   /// A null source gives a new instance only when autoNew is set.
   /// </summary>
   public static object CloneCityDonateResult(object source, object target, bool autoNew)
   { 
    var source_ = (CityDonateResult)source; 
    if(source_ == null)
    { 
     return autoNew ? new CityDonateResult() : null;
    }
    var target_ = target != null ? (CityDonateResult)target : new CityDonateResult();
     // The nested Item is cloned with a null target, so the target's previous Item object is
     // replaced, not updated in place.
     target_.Item =  (PlayerCityItem)CityModelFormatter.PlayerCityItemTypeInfo.Clone(source_.Item, null, autoNew); 
     target_.IsUpgrade = source_.IsUpgrade;
    return target_; 
   } 

   /// <summary>
   /// Both null counts as equal and one null as unequal. The nested Item is compared by its own
   /// formatter.
   /// </summary>
   public static bool ObjectEqualsCityDonateResult(object obj1, object obj2)
   { 
    var item1_ = (CityDonateResult)obj1; 
    var item2_ = (CityDonateResult)obj2; 
    if(item1_ == null && item2_ == null)
    { 
     return true; 
    }
    if(item1_ == null || item2_ == null)
    { 
     return false;
    }
    if(!CityModelFormatter.PlayerCityItemTypeInfo.ObjectEquals(item1_.Item, item2_.Item)) return false; 
    if(!(item1_.IsUpgrade == item2_.IsUpgrade)) return false;
    return true; 
   } 

   /// <summary>
   /// Both fields take whatever the exchange returns under their names.
   /// </summary>
   public static void ExchangeCityDonateResult(object obj, Melvitor.IExchange ex)
   { 
    var item_ = (CityDonateResult)obj; 
    if(item_ == null)
    { 
     return; 
    } 
     item_.Item = (PlayerCityItem)ex.Exchange("Item", item_.Item); 
     item_.IsUpgrade = (bool)ex.Exchange("IsUpgrade", item_.IsUpgrade); 
   } 
 	 
 } 
 } 
