/*
 * Describes a city's five-elements modifier for one Week string: which item types gain, which
 * lose, the odds for each, and an overhead icon name. Static routines read, write, copy, compare
 * and exchange it, keyed by the same node names throughout. The two type lists hold ItemType
 * values handled by ObjectType's enum read and write. Unlike nested-object lists, their elements
 * need no formatter and are copied directly.
 */
using System; 
using Melvitor; 
using Melvitor.Rex; 
using System.Collections.Generic; 
using System.Resources; 
namespace ZalreRen.Models.CityModel 
 { 
 using ZalreRen.Models.InventoryModels; 
  /// <summary>
  /// 城市的五行加成
  /// </summary> 
  public class CityFiveElementsInfo
  {
   /// <summary>
   /// 城市
   /// </summary> 
   public string City; //[CityInfo] 
   /// <summary>
   /// 星期几
   /// </summary> 
   public string Week; 
   /// <summary>
   /// 有加成的物品种类
   /// </summary> 
   public List<ItemType> BullItemTypes = new List<ItemType>(); 
   /// <summary>
   /// 有减成的物品种类
   /// </summary> 
   public List<ItemType> BadItemTypes = new List<ItemType>(); 
   /// <summary>
   /// 正收益概率
   /// </summary> 
   public int BullOdds; 
   /// <summary>
   /// 负收益概率
   /// </summary> 
   public int BadOdds; 
   /// <summary>
   /// 头顶图标
   /// </summary> 
   public string Icon; 
   /// <summary>
   /// 获取City属性的CityInfo对象实例
   /// </summary> 
   public CityInfo GetCityObject()
   {
     // The as cast gives null when the object under City is not a CityInfo.
     return DataStorage.GetObject(City, typeof(CityInfo)) as CityInfo; 
   }

   /// <summary>
   /// Each element of the two type arrays is parsed through ReadEnum and appended to a list that
   /// starts empty. BullOdds and BadOdds are read as plain integers with no range check here.
   /// </summary>
   public static object ReadCityFiveElementsInfo(Melvitor.IDataReader reader)
   { 
    CityFiveElementsInfo item_ = new CityFiveElementsInfo();
     item_.City = ObjectType.ReadString(reader.Node("City")); 
     item_.Week = ObjectType.ReadString(reader.Node("Week")); 
     foreach(var i1 in reader.Nodes("BullItemTypes")) 
     { 
      ItemType v_ =  (ItemType)ObjectType.ReadEnum(i1, typeof(ItemType)); 
      item_.BullItemTypes.Add(v_); 
     } 
     foreach(var i1 in reader.Nodes("BadItemTypes")) 
     { 
      ItemType v_ =  (ItemType)ObjectType.ReadEnum(i1, typeof(ItemType)); 
      item_.BadItemTypes.Add(v_); 
     } 
     item_.BullOdds = ObjectType.ReadInt32(reader.Node("BullOdds")); 
     item_.BadOdds = ObjectType.ReadInt32(reader.Node("BadOdds")); 
     item_.Icon =  ObjectType.ReadString(reader.Node("Icon"));
    return item_; 
   } 

   /// <summary>
   /// A null value writes nothing. A null type list still produces an empty array node of count 0.
   /// </summary>
   public static void WriteCityFiveElementsInfo(Melvitor.IDataWriter writer, object value)
   { 
    CityFiveElementsInfo value_ = (CityFiveElementsInfo)value;
    if(value_ == null)
    { 
     return; 
    }
     ObjectType.WriteString(writer.Node("City"), value_.City); 
     ObjectType.WriteString(writer.Node("Week"), value_.Week); 
     if(value_.BullItemTypes != null) 
     { 
      // The count passed to Nodes equals the list length, and the loop calls Item once per element
      // before Finish.
      IDataArrayWriter arr_ = writer.Nodes("BullItemTypes", value_.BullItemTypes.Count); 
       foreach(var i1 in value_.BullItemTypes) 
       { 
        ObjectType.WriteEnum(arr_.Item(), i1); 
       } 
       arr_.Finish(); 
     } 
     else 
     { 
      writer.Nodes("BullItemTypes", 0).Finish(); 
     } 
     if(value_.BadItemTypes != null) 
     { 
      IDataArrayWriter arr_ = writer.Nodes("BadItemTypes", value_.BadItemTypes.Count); 
       foreach(var i1 in value_.BadItemTypes) 
       { 
        ObjectType.WriteEnum(arr_.Item(), i1); 
       } 
       arr_.Finish(); 
     } 
     else 
     { 
      writer.Nodes("BadItemTypes", 0).Finish(); 
     } 
     ObjectType.WriteInt32(writer.Node("BullOdds"), value_.BullOdds); 
     ObjectType.WriteInt32(writer.Node("BadOdds"), value_.BadOdds); 
     ObjectType.WriteString(writer.Node("Icon"), value_.Icon);
   } 

   /// <summary>
   /// A null source gives a new instance only when autoNew is set. Otherwise the target, or a new
   /// instance, is overwritten.
   /// </summary>
   public static object CloneCityFiveElementsInfo(object source, object target, bool autoNew)
   { 
    var source_ = (CityFiveElementsInfo)source; 
    if(source_ == null)
    { 
     return autoNew ? new CityFiveElementsInfo() : null;
    }
    var target_ = target != null ? (CityFiveElementsInfo)target : new CityFiveElementsInfo();
     target_.City = source_.City; 
     target_.Week = source_.Week;
    
     // Clearing first means a target holding [X, Y] copied from a source holding [Z] ends with
     // just [Z]. The values are added as they are, with no per-element Clone call.
     target_.BullItemTypes.Clear(); 
      foreach(var i1 in source_.BullItemTypes) 
      { 
       target_.BullItemTypes.Add(i1); 
      } 
     target_.BadItemTypes.Clear(); 
      foreach(var i1 in source_.BadItemTypes) 
      { 
       target_.BadItemTypes.Add(i1); 
      } 
     target_.BullOdds = source_.BullOdds; 
     target_.BadOdds = source_.BadOdds; 
     target_.Icon = source_.Icon;
    return target_; 
   } 

   /// <summary>
   /// Nulls on both sides are equal. Otherwise both type lists must match in length and in the
   /// value at each index, so order matters.
   /// </summary>
   public static bool ObjectEqualsCityFiveElementsInfo(object obj1, object obj2)
   { 
    var item1_ = (CityFiveElementsInfo)obj1; 
    var item2_ = (CityFiveElementsInfo)obj2; 
    if(item1_ == null && item2_ == null)
    { 
     return true; 
    }
    if(item1_ == null || item2_ == null)
    { 
     return false;
    }
    if(item1_.City != item2_.City) return false; 
    if(item1_.Week != item2_.Week) return false; 
     if(!(item1_.BullItemTypes.Count == item2_.BullItemTypes.Count)) return false; 
      for(int i_ = 0; i_ < item1_.BullItemTypes.Count; i_++) 
      { 
       if(!(item1_.BullItemTypes[i_] == item2_.BullItemTypes[i_])) return false; 
      } 
     if(!(item1_.BadItemTypes.Count == item2_.BadItemTypes.Count)) return false; 
      for(int i_ = 0; i_ < item1_.BadItemTypes.Count; i_++) 
      { 
       if(!(item1_.BadItemTypes[i_] == item2_.BadItemTypes[i_])) return false; 
      } 
    if(!(item1_.BullOdds == item2_.BullOdds)) return false; 
    if(!(item1_.BadOdds == item2_.BadOdds)) return false; 
    if(item1_.Icon != item2_.Icon) return false;
    return true; 
   } 

   /// <summary>
   /// A null object is skipped. Each field, both lists included, is replaced by the exchange's
   /// return value cast back to its type.
   /// </summary>
   public static void ExchangeCityFiveElementsInfo(object obj, Melvitor.IExchange ex)
   { 
    var item_ = (CityFiveElementsInfo)obj; 
    if(item_ == null)
    { 
     return; 
    } 
     item_.City = (string)ex.Exchange("City", item_.City); 
     item_.Week = (string)ex.Exchange("Week", item_.Week); 
     item_.BullItemTypes = (List<ItemType>)ex.Exchange("BullItemTypes", item_.BullItemTypes); 
     item_.BadItemTypes = (List<ItemType>)ex.Exchange("BadItemTypes", item_.BadItemTypes); 
     item_.BullOdds = (int)ex.Exchange("BullOdds", item_.BullOdds); 
     item_.BadOdds = (int)ex.Exchange("BadOdds", item_.BadOdds); 
     item_.Icon = (string)ex.Exchange("Icon", item_.Icon); 
   } 
 	 
 } 
 } 
