/*
 * Records one donation to a city: the city key, a variety count, a gold donation value, the list
 * of donated items and their total value. Static routines read, write, copy, compare and exchange
 * it, using the same node names throughout. City resolves to a CityInfo through DataStorage, and
 * each donated item is handled by CoreModelFormatter.ItemOperatorAgrTypeInfo.
 */
using System; 
using Melvitor; 
using Melvitor.Rex; 
using System.Collections.Generic; 
using System.Resources; 
namespace ZalreRen.Models.CityModel 
 { 
 using ZalreRen.Models.CoreModels; 
  /// <summary>
  /// 登记捐赠
  /// </summary> 
  public class CityDonate
  {
   /// <summary>
   /// 城市
   /// </summary> 
   public string City; //[CityInfo] 
   /// <summary>
   /// 种数
   /// </summary> 
   public int Variety; 
   /// <summary>
   /// 黄金捐献值
   /// </summary> 
   public int GoledValue; 
   /// <summary>
   /// 物品捐献清单
   /// </summary> 
   public List<ItemOperatorAgr> Items = new List<ItemOperatorAgr>(); 
   /// <summary>
   /// 物品捐献总价值
   /// </summary> 
   public int ItemValue; 
   /// <summary>
   /// 获取City属性的CityInfo对象实例
   /// </summary> 
   public CityInfo GetCityObject()
   {
     // The as cast gives null when the object stored under City is not a CityInfo.
     return DataStorage.GetObject(City, typeof(CityInfo)) as CityInfo; 
   }

   /// <summary>
   /// Items starts as an empty list, and each array element is decoded into one ItemOperatorAgr and
   /// appended to it.
   /// </summary>
   public static object ReadCityDonate(Melvitor.IDataReader reader)
   { 
    CityDonate item_ = new CityDonate();
     item_.City = ObjectType.ReadString(reader.Node("City")); 
     item_.Variety = ObjectType.ReadInt32(reader.Node("Variety")); 
     item_.GoledValue = ObjectType.ReadInt32(reader.Node("GoledValue")); 
     foreach(var i1 in reader.Nodes("Items")) 
     { 
      ItemOperatorAgr v_ =  (ItemOperatorAgr)CoreModelFormatter.ItemOperatorAgrTypeInfo.Read(i1); 
      item_.Items.Add(v_); 
     } 
     item_.ItemValue =  ObjectType.ReadInt32(reader.Node("ItemValue"));
    return item_; 
   } 

   /// <summary>
   /// A null value writes nothing at all.
   /// </summary>
   public static void WriteCityDonate(Melvitor.IDataWriter writer, object value)
   { 
    CityDonate value_ = (CityDonate)value;
    if(value_ == null)
    { 
     return; 
    }
     ObjectType.WriteString(writer.Node("City"), value_.City); 
     ObjectType.WriteInt32(writer.Node("Variety"), value_.Variety); 
     ObjectType.WriteInt32(writer.Node("GoledValue"), value_.GoledValue); 
     // A null Items list is written as an empty array of count 0, so the node still exists and
     // reads back as an empty list.
     if(value_.Items != null) 
     { 
      IDataArrayWriter arr_ = writer.Nodes("Items", value_.Items.Count); 
       foreach(var i1 in value_.Items) 
       { 
        CoreModelFormatter.ItemOperatorAgrTypeInfo.Write(arr_.Item(), i1); 
       } 
       arr_.Finish(); 
     } 
     else 
     { 
      writer.Nodes("Items", 0).Finish(); 
     } 
     ObjectType.WriteInt32(writer.Node("ItemValue"), value_.ItemValue);
   } 

   /// <summary>
   /// A null source yields a fresh instance only when autoNew is set, and null otherwise. The given
   /// target, or a new one, is overwritten field by field.
   /// </summary>
   public static object CloneCityDonate(object source, object target, bool autoNew)
   { 
    var source_ = (CityDonate)source; 
    if(source_ == null)
    { 
     return autoNew ? new CityDonate() : null;
    }
    var target_ = target != null ? (CityDonate)target : new CityDonate();
     target_.City = source_.City; 
     target_.Variety = source_.Variety; 
     target_.GoledValue = source_.GoledValue;
    
     // Clearing first means a reused target keeps none of its earlier entries. Each entry is
     // cloned with a null target rather than shared with the source.
     target_.Items.Clear(); 
      foreach(var i1 in source_.Items) 
      { 
       target_.Items.Add((ItemOperatorAgr)CoreModelFormatter.ItemOperatorAgrTypeInfo.Clone(i1, null, autoNew)); 
      } 
     target_.ItemValue = source_.ItemValue;
    return target_; 
   } 

   /// <summary>
   /// Nulls on both sides compare equal. Items must match in count and then in each entry at the
   /// same index, so the same entries in a different order are unequal.
   /// </summary>
   public static bool ObjectEqualsCityDonate(object obj1, object obj2)
   { 
    var item1_ = (CityDonate)obj1; 
    var item2_ = (CityDonate)obj2; 
    if(item1_ == null && item2_ == null)
    { 
     return true; 
    }
    if(item1_ == null || item2_ == null)
    { 
     return false;
    }
    if(item1_.City != item2_.City) return false; 
    if(!(item1_.Variety == item2_.Variety)) return false; 
    if(!(item1_.GoledValue == item2_.GoledValue)) return false; 
     if(!(item1_.Items.Count == item2_.Items.Count)) return false; 
      for(int i_ = 0; i_ < item1_.Items.Count; i_++) 
      { 
       if(!CoreModelFormatter.ItemOperatorAgrTypeInfo.ObjectEquals(item1_.Items[i_], item2_.Items[i_])) return false; 
      } 
    if(!(item1_.ItemValue == item2_.ItemValue)) return false;
    return true; 
   } 

   /// <summary>
   /// A null object is left alone. Each field is replaced by what the exchange returns for its
   /// name, cast back to the field type.
   /// </summary>
   public static void ExchangeCityDonate(object obj, Melvitor.IExchange ex)
   { 
    var item_ = (CityDonate)obj; 
    if(item_ == null)
    { 
     return; 
    } 
     item_.City = (string)ex.Exchange("City", item_.City); 
     item_.Variety = (int)ex.Exchange("Variety", item_.Variety); 
     item_.GoledValue = (int)ex.Exchange("GoledValue", item_.GoledValue); 
     item_.Items = (List<ItemOperatorAgr>)ex.Exchange("Items", item_.Items); 
     item_.ItemValue = (int)ex.Exchange("ItemValue", item_.ItemValue); 
   } 
 	 
 } 
 } 
