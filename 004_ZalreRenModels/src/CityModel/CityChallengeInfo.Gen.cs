/*
 * Holds one city challenge entry: a city key, challenge level, cost, reward and weekly reward item
 * lists, required player level, recorded rank, contest zone key, dialog key and reward display
 * text. Static routines read it from an IDataReader, write it to an IDataWriter, copy, compare and
 * exchange it field by field. Read, Write and Exchange use the same node names, so renaming a node
 * means changing its string in all three. City, Contest and DialogTxt are lookup keys that the
 * Get...Object methods resolve through DataStorage. Each item list element is handled by
 * InventoryModelFormatter.PlayerInventoryItemTypeInfo.
 */
using System; 
using Melvitor; 
using Melvitor.Rex; 
using System.Collections.Generic; 
using System.Resources; 
namespace ZalreRen.Models.CityModel 
 { 
 using ZalreRen.Models.ZoneModel; 
 using ZalreRen.Models.ViewModels; 
 using ZalreRen.Models.InventoryModels; 
  /// <summary>
  /// 可挑战的城市信息
  /// </summary> 
  public class CityChallengeInfo
  {
   /// <summary>
   /// 城市
   /// </summary> 
   public string City; //[CityInfo] 
   /// <summary>
   /// 挑战等级
   /// </summary> 
   public int Level; 
   /// <summary>
   /// 消耗
   /// </summary> 
   public List<PlayerInventoryItem> Gold = new List<PlayerInventoryItem>(); 
   /// <summary>
   /// 奖励
   /// </summary> 
   public List<PlayerInventoryItem> Reward = new List<PlayerInventoryItem>(); 
   /// <summary>
   /// 周奖励
   /// </summary> 
   public List<PlayerInventoryItem> WeekReward = new List<PlayerInventoryItem>(); 
   /// <summary>
   /// 限制的用户等级
   /// </summary> 
   public int LimitLevel; 
   /// <summary>
   /// 记录用名次
   /// </summary> 
   public int Recorded; 
   /// <summary>
   /// 挑战的赛区
   /// </summary> 
   public string Contest; //[ZoneInfo] 
   /// <summary>
   /// 挑战的对话,点击挑战该挑战NPC显示的对话
   /// </summary> 
   public string DialogTxt; //[DialogBase] 
   /// <summary>
   /// 挑战赛奖励
   /// </summary> 
   public string RewardShow; 
   /// <summary>
   /// 获取City属性的CityInfo对象实例
   /// </summary> 
   public CityInfo GetCityObject()
   {
     // Looks up the City key in DataStorage; the as cast gives null instead of throwing when the
     // stored object is not a CityInfo.
     return DataStorage.GetObject(City, typeof(CityInfo)) as CityInfo; 
   }
   /// <summary>
   /// 获取Contest属性的ZoneInfo对象实例
   /// </summary> 
   public ZoneInfo GetContestObject()
   {
     // Same lookup for the Contest key, giving null when the result is not a ZoneInfo.
     return DataStorage.GetObject(Contest, typeof(ZoneInfo)) as ZoneInfo; 
   }
   /// <summary>
   /// 获取DialogTxt属性的DialogBase对象实例
   /// </summary> 
   public DialogBase GetDialogTxtObject()
   {
     // Same lookup for the DialogTxt key, giving null when the result is not a DialogBase.
     return DataStorage.GetObject(DialogTxt, typeof(DialogBase)) as DialogBase; 
   }

   /// <summary>
   /// Builds a fresh instance and fills it from named child nodes. The three item lists start empty
   /// from their field initializers, so each array element is appended, and an array with no
   /// elements leaves its list empty.
   /// </summary>
   public static object ReadCityChallengeInfo(Melvitor.IDataReader reader)
   { 
    CityChallengeInfo item_ = new CityChallengeInfo();
     item_.City = ObjectType.ReadString(reader.Node("City")); 
     item_.Level = ObjectType.ReadInt32(reader.Node("Level")); 
     foreach(var i1 in reader.Nodes("Gold")) 
     { 
      // Each array element is decoded by the inventory item formatter and cast back to
      // PlayerInventoryItem.
      PlayerInventoryItem v_ =  (PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(i1); 
      item_.Gold.Add(v_); 
     } 
     foreach(var i1 in reader.Nodes("Reward")) 
     { 
      PlayerInventoryItem v_ =  (PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(i1); 
      item_.Reward.Add(v_); 
     } 
     foreach(var i1 in reader.Nodes("WeekReward")) 
     { 
      PlayerInventoryItem v_ =  (PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(i1); 
      item_.WeekReward.Add(v_); 
     } 
     item_.LimitLevel = ObjectType.ReadInt32(reader.Node("LimitLevel")); 
     item_.Recorded = ObjectType.ReadInt32(reader.Node("Recorded")); 
     item_.Contest = ObjectType.ReadString(reader.Node("Contest")); 
     item_.DialogTxt = ObjectType.ReadString(reader.Node("DialogTxt")); 
     item_.RewardShow = ObjectType.ReadString(reader.Node("RewardShow")); 
    return item_; 
   } 

   /// <summary>
   /// A null value writes nothing at all; otherwise each field goes out under the node name Read
   /// expects.
   /// </summary>
   public static void WriteCityChallengeInfo(Melvitor.IDataWriter writer, object value)
   { 
    CityChallengeInfo value_ = (CityChallengeInfo)value;
    if(value_ == null)
    { 
     return; 
    }
     ObjectType.WriteString(writer.Node("City"), value_.City); 
     ObjectType.WriteInt32(writer.Node("Level"), value_.Level); 
     // A null list is still written, as an empty array of count 0 that is finished at once, so the
     // Gold node exists and reads back as an empty list.
     if(value_.Gold != null) 
     { 
      // The array writer gets the element count up front, one Item call is made per element, and
      // Finish closes it after the last one.
      IDataArrayWriter arr_ = writer.Nodes("Gold", value_.Gold.Count); 
       foreach(var i1 in value_.Gold) 
       { 
        InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(arr_.Item(), i1); 
       } 
       arr_.Finish(); 
     } 
     else 
     { 
      writer.Nodes("Gold", 0).Finish(); 
     } 
     if(value_.Reward != null) 
     { 
      IDataArrayWriter arr_ = writer.Nodes("Reward", value_.Reward.Count); 
       foreach(var i1 in value_.Reward) 
       { 
        InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(arr_.Item(), i1); 
       } 
       arr_.Finish(); 
     } 
     else 
     { 
      writer.Nodes("Reward", 0).Finish(); 
     } 
     if(value_.WeekReward != null) 
     { 
      IDataArrayWriter arr_ = writer.Nodes("WeekReward", value_.WeekReward.Count); 
       foreach(var i1 in value_.WeekReward) 
       { 
        InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(arr_.Item(), i1); 
       } 
       arr_.Finish(); 
     } 
     else 
     { 
      writer.Nodes("WeekReward", 0).Finish(); 
     } 
     ObjectType.WriteInt32(writer.Node("LimitLevel"), value_.LimitLevel); 
     ObjectType.WriteInt32(writer.Node("Recorded"), value_.Recorded); 
     ObjectType.WriteString(writer.Node("Contest"), value_.Contest); 
     ObjectType.WriteString(writer.Node("DialogTxt"), value_.DialogTxt); 
     ObjectType.WriteString(writer.Node("RewardShow"), value_.RewardShow); 
   } 

   /// <summary>
   /// A null source returns a new empty instance only when autoNew is true, otherwise null. A
   /// non-null target is overwritten in place; with no target a new instance is filled.
   /// </summary>
   public static object CloneCityChallengeInfo(object source, object target, bool autoNew)
   { 
    var source_ = (CityChallengeInfo)source; 
    if(source_ == null)
    { 
     return autoNew ? new CityChallengeInfo() : null;
    }
    var target_ = target != null ? (CityChallengeInfo)target : new CityChallengeInfo();
     // Strings are copied by reference, which is enough because strings are immutable.
     target_.City = source_.City; 
     target_.Level = source_.Level;
    
     // Target lists are cleared before refilling, so no old entries survive: a target with 3 Gold
     // items cloned from a source with 1 ends with exactly 1. Each element is cloned with a null
     // target rather than shared.
     target_.Gold.Clear(); 
      foreach(var i1 in source_.Gold) 
      { 
       target_.Gold.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(i1, null, autoNew)); 
      } 
     target_.Reward.Clear(); 
      foreach(var i1 in source_.Reward) 
      { 
       target_.Reward.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(i1, null, autoNew)); 
      } 
     target_.WeekReward.Clear(); 
      foreach(var i1 in source_.WeekReward) 
      { 
       target_.WeekReward.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(i1, null, autoNew)); 
      } 
     target_.LimitLevel = source_.LimitLevel; 
     target_.Recorded = source_.Recorded; 
     target_.Contest = source_.Contest; 
     target_.DialogTxt = source_.DialogTxt; 
     target_.RewardShow = source_.RewardShow;
    return target_; 
   } 

   /// <summary>
   /// Two nulls are equal and one null against an object is not. Otherwise fields are compared in
   /// order, and the first difference returns false.
   /// </summary>
   public static bool ObjectEqualsCityChallengeInfo(object obj1, object obj2)
   { 
    var item1_ = (CityChallengeInfo)obj1; 
    var item2_ = (CityChallengeInfo)obj2; 
    if(item1_ == null && item2_ == null)
    { 
     return true; 
    }
    if(item1_ == null || item2_ == null)
    { 
     return false;
    }
    // Strings compare by content through the string != operator.
    if(item1_.City != item2_.City) return false; 
    if(!(item1_.Level == item2_.Level)) return false; 
     // Lists must have the same length and equal elements at each index, so [A, B] against [B, A]
     // is unequal. A length mismatch returns before any element is compared.
     if(!(item1_.Gold.Count == item2_.Gold.Count)) return false; 
      for(int i_ = 0; i_ < item1_.Gold.Count; i_++) 
      { 
       if(!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(item1_.Gold[i_], item2_.Gold[i_])) return false; 
      } 
     if(!(item1_.Reward.Count == item2_.Reward.Count)) return false; 
      for(int i_ = 0; i_ < item1_.Reward.Count; i_++) 
      { 
       if(!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(item1_.Reward[i_], item2_.Reward[i_])) return false; 
      } 
     if(!(item1_.WeekReward.Count == item2_.WeekReward.Count)) return false; 
      for(int i_ = 0; i_ < item1_.WeekReward.Count; i_++) 
      { 
       if(!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(item1_.WeekReward[i_], item2_.WeekReward[i_])) return false; 
      } 
    if(!(item1_.LimitLevel == item2_.LimitLevel)) return false; 
    if(!(item1_.Recorded == item2_.Recorded)) return false; 
    if(item1_.Contest != item2_.Contest) return false; 
    if(item1_.DialogTxt != item2_.DialogTxt) return false; 
    if(item1_.RewardShow != item2_.RewardShow) return false;
    return true; 
   } 

   /// <summary>
   /// Skips a null object. Each field is passed with its node name and current value, and whatever
   /// the exchange returns is cast back to the field type and stored; the casts throw if it returns
   /// another type.
   /// </summary>
   public static void ExchangeCityChallengeInfo(object obj, Melvitor.IExchange ex)
   { 
    var item_ = (CityChallengeInfo)obj; 
    if(item_ == null)
    { 
     return; 
    } 
     item_.City = (string)ex.Exchange("City", item_.City); 
     item_.Level = (int)ex.Exchange("Level", item_.Level); 
     item_.Gold = (List<PlayerInventoryItem>)ex.Exchange("Gold", item_.Gold); 
     item_.Reward = (List<PlayerInventoryItem>)ex.Exchange("Reward", item_.Reward); 
     item_.WeekReward = (List<PlayerInventoryItem>)ex.Exchange("WeekReward", item_.WeekReward); 
     item_.LimitLevel = (int)ex.Exchange("LimitLevel", item_.LimitLevel); 
     item_.Recorded = (int)ex.Exchange("Recorded", item_.Recorded); 
     item_.Contest = (string)ex.Exchange("Contest", item_.Contest); 
     item_.DialogTxt = (string)ex.Exchange("DialogTxt", item_.DialogTxt); 
     item_.RewardShow = (string)ex.Exchange("RewardShow", item_.RewardShow); 
   } 
 	 
 } 
 } 
