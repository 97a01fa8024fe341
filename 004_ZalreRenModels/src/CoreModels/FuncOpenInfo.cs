/*
 * Describes one unlockable game function. It holds the conditions that trigger it (player level, a
 * completed or accepted quest, an obtained item), the open points it turns on, the reward items it
 * grants, and display data such as introduction text, icon, animation and help or tip flags.
 * Condition fields hold string ids, and the Get...Object helpers resolve them through DataStorage
 * to quest, item or recipe records. The static Read, Write, Clone, ObjectEquals and Exchange hooks
 * move the whole record to and from a data tree, writing both lists as arrays of child nodes.
 * FunctionOpenManager scans every FuncOpenInfo in DataStorage to decide what a player unlocks.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.RecipeModel;


namespace ZalreRen.Models.CoreModels
{
    public class FuncOpenInfo
    {
		/// <summary>
		/// When the function is unlocked, each entry becomes an open point keyed by its integer
		/// enum value. The list starts empty so Read and Clone can add to it directly.
		/// </summary>
		public List<FunctionOpenType> OpenPoints = new List<FunctionOpenType>();
		public string Introduction;
		public string FunctionIcon;
		/// <summary>
		/// Zero means there is no level requirement, and the manager skips entries with 0 when
		/// checking level-ups.
		/// </summary>
		public int LevelCondition;
		/// <summary>
		/// Quest id that must be completed; it is matched by exact string equality against the
		/// finished quest's id.
		/// </summary>
		public string TaskCondition;
		/// <summary>
		/// Item record id; the manager resolves it and matches the record's ExId, not this string,
		/// against the obtained item.
		/// </summary>
		public string ItemGetCondition;
		/// <summary>
		/// Granted once, wrapped into a RewardInfo, when the function is first unlocked; an empty
		/// list grants nothing and raises no reward callback.
		/// </summary>
		public List<PlayerInventoryItem> RewardItems = new List<PlayerInventoryItem>();
		public AnimationType AnimationType;
		public string RecipeId;
		public string Id;
		/// <summary>
		/// Quest id whose acceptance, rather than its completion, unlocks the function.
		/// </summary>
		public string ReceiveTaskCondition;
		public bool IsShowHelp;
		public bool IsShowTips;
        public QuestInfo GetTaskConditionObject()
        {
            // The as cast yields null when the object stored under this id is not a QuestInfo, so
            // callers must check for null.
            return DataStorage.GetObject(TaskCondition, typeof(QuestInfo)) as QuestInfo;
        }
        public InventoryItemInfo GetItemGetConditionObject()
        {
            return DataStorage.GetObject(ItemGetCondition, typeof(InventoryItemInfo)) as InventoryItemInfo;
        }
        public RecipeInfo GetRecipeIdObject()
        {
            return DataStorage.GetObject(RecipeId, typeof(RecipeInfo)) as RecipeInfo;
        }
        public QuestInfo GetReceiveTaskConditionObject()
        {
            return DataStorage.GetObject(ReceiveTaskCondition, typeof(QuestInfo)) as QuestInfo;
        }
        public static object ReadFuncOpenInfo(IDataReader reader)
        {
            FuncOpenInfo value = new FuncOpenInfo();
            value.Introduction = ObjectType.ReadString(reader.Node("Introduction"));
            value.FunctionIcon = ObjectType.ReadString(reader.Node("FunctionIcon"));
            value.LevelCondition = ObjectType.ReadInt32(reader.Node("LevelCondition"));
            value.TaskCondition = ObjectType.ReadString(reader.Node("TaskCondition"));
            value.ItemGetCondition = ObjectType.ReadString(reader.Node("ItemGetCondition"));
            value.AnimationType = (AnimationType)ObjectType.ReadEnum(reader.Node("AnimationType") , typeof(AnimationType));
            value.RecipeId = ObjectType.ReadString(reader.Node("RecipeId"));
            value.Id = ObjectType.ReadString(reader.Node("Id"));
            value.ReceiveTaskCondition = ObjectType.ReadString(reader.Node("ReceiveTaskCondition"));
            // The lists are filled after the scalar fields. Each child node under OpenPoints is
            // read as one enum value and appended in order.
            foreach (var n in reader.Nodes("OpenPoints"))
            {
                value.OpenPoints.Add( (FunctionOpenType)ObjectType.ReadEnum(n , typeof(FunctionOpenType)));
            }
            foreach (var n in reader.Nodes("RewardItems"))
            {
                // Each reward node is read by the inventory model's formatter, so its layout is
                // defined there.
                value.RewardItems.Add( (PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(n));
            }
            value.IsShowHelp = ObjectType.ReadBoolean(reader.Node("IsShowHelp"));
            value.IsShowTips = ObjectType.ReadBoolean(reader.Node("IsShowTips"));
            return value;
        }
        public static void WriteFuncOpenInfo(IDataWriter writer , object value)
        {
            FuncOpenInfo v = (FuncOpenInfo)value;
            if (v == null)
            {
                return;
            }
            
            ObjectType.WriteString(writer.Node("Introduction") , v.Introduction);
            ObjectType.WriteString(writer.Node("FunctionIcon") , v.FunctionIcon);
            ObjectType.WriteInt32(writer.Node("LevelCondition") , v.LevelCondition);
            ObjectType.WriteString(writer.Node("TaskCondition") , v.TaskCondition);
            ObjectType.WriteString(writer.Node("ItemGetCondition") , v.ItemGetCondition);
            ObjectType.WriteEnum(writer.Node("AnimationType") , (Enum)v.AnimationType);
            ObjectType.WriteString(writer.Node("RecipeId") , v.RecipeId);
            ObjectType.WriteString(writer.Node("Id") , v.Id);
            ObjectType.WriteString(writer.Node("ReceiveTaskCondition") , v.ReceiveTaskCondition);
            // A null list is written as an empty array rather than skipped, so it reads back as an
            // empty list and never as null.
            if (v.OpenPoints != null)
            {
                var arr = writer.Nodes("OpenPoints" , v.OpenPoints.Count);
                foreach (var i in v.OpenPoints)
                {
                    ObjectType.WriteEnum(arr.Item() , (Enum)i);    
                }
                arr.Finish();
            }
            else
            {
                writer.Nodes("OpenPoints" , 0).Finish();
            }
            if (v.RewardItems != null)
            {
                var arr = writer.Nodes("RewardItems" , v.RewardItems.Count);
                foreach (var i in v.RewardItems)
                {
                    InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(arr.Item() , i);    
                }
                arr.Finish();
            }
            else
            {
                writer.Nodes("RewardItems" , 0).Finish();
            }
            ObjectType.WriteBoolean(writer.Node("IsShowHelp") , v.IsShowHelp);
            ObjectType.WriteBoolean(writer.Node("IsShowTips") , v.IsShowTips);
        }
        public static object CloneFuncOpenInfo(object source , object target , bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new FuncOpenInfo();
                }
                return null;
            }

            FuncOpenInfo s = (FuncOpenInfo)source;
            FuncOpenInfo v = target != null  ? (FuncOpenInfo)target : new FuncOpenInfo();
            v.Introduction  = s.Introduction;
            v.FunctionIcon  = s.FunctionIcon;
            v.LevelCondition  = s.LevelCondition;
            v.TaskCondition  = s.TaskCondition;
            v.ItemGetCondition  = s.ItemGetCondition;
            v.AnimationType  = s.AnimationType;
            v.RecipeId  = s.RecipeId;
            v.Id  = s.Id;
            v.ReceiveTaskCondition  = s.ReceiveTaskCondition;
            // Clearing first makes a reused target end with exactly the source's entries instead
            // of appending to its old ones. Enum values are copied directly, while reward items
            // are cloned one by one.
            v.OpenPoints.Clear();
            foreach (var i in s.OpenPoints)
            {
                v.OpenPoints.Add(i);    
            }
            v.RewardItems.Clear();
            foreach (var i in s.RewardItems)
            {
                v.RewardItems.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(i , null , autoNew));    
            }
            v.IsShowHelp  = s.IsShowHelp;
            v.IsShowTips  = s.IsShowTips;

            return v;
        }
        public static bool ObjectEqualsFuncOpenInfo(object obj1, object obj2)
        {
            FuncOpenInfo v1 = (FuncOpenInfo)obj1;
            FuncOpenInfo v2 = (FuncOpenInfo)obj2;
            if (v1 == null && v2 == null)
                return true;
            if (v1 == null || v2 == null)
                return false;
        
            // String fields compare by value with the C# string operator, so equal texts from
            // different sources match and null equals only null.
            if (v1.Introduction != v2.Introduction)
                return false;
            if (v1.FunctionIcon != v2.FunctionIcon)
                return false;
            if (!(v1.LevelCondition == v2.LevelCondition))
                return false;
            if (v1.TaskCondition != v2.TaskCondition)
                return false;
            if (v1.ItemGetCondition != v2.ItemGetCondition)
                return false;
            if (!(v1.AnimationType == v2.AnimationType))
                return false;
            if (v1.RecipeId != v2.RecipeId)
                return false;
            if (v1.Id != v2.Id)
                return false;
            if (v1.ReceiveTaskCondition != v2.ReceiveTaskCondition)
                return false;
                
            // Lists must match in length and then element by element in order, so [A, B] and [B,
            // A] are unequal.
            if (!(v1.OpenPoints.Count == v2.OpenPoints.Count))
                return false;
            for (int _i = 0; _i < v1.OpenPoints.Count; _i++)
            {
                if (!(v1.OpenPoints[_i] == v2.OpenPoints[_i]))
                    return false;
            }
                
            if (!(v1.RewardItems.Count == v2.RewardItems.Count))
                return false;
            for (int _i = 0; _i < v1.RewardItems.Count; _i++)
            {
                if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(v1.RewardItems[_i], v2.RewardItems[_i]))
                    return false;
            }
                
            if (!(v1.IsShowHelp == v2.IsShowHelp))
                return false;
            if (!(v1.IsShowTips == v2.IsShowTips))
                return false;

            return true;
        }
        public static void ExchangeFuncOpenInfo(object obj , IExchange ex)
        {
            FuncOpenInfo v = (FuncOpenInfo)obj;
            if (v == null)
                return;
        
			v.Introduction = (string)ex.Exchange("Introduction" , v.Introduction);
			v.FunctionIcon = (string)ex.Exchange("FunctionIcon" , v.FunctionIcon);
			v.LevelCondition = (int)ex.Exchange("LevelCondition" , v.LevelCondition);
			v.TaskCondition = (string)ex.Exchange("TaskCondition" , v.TaskCondition);
			v.ItemGetCondition = (string)ex.Exchange("ItemGetCondition" , v.ItemGetCondition);
			v.AnimationType = (AnimationType)ex.Exchange("AnimationType" , v.AnimationType);
			v.RecipeId = (string)ex.Exchange("RecipeId" , v.RecipeId);
			v.Id = (string)ex.Exchange("Id" , v.Id);
			v.ReceiveTaskCondition = (string)ex.Exchange("ReceiveTaskCondition" , v.ReceiveTaskCondition);
			// Lists are exchanged as whole objects, so the exchange may replace the list instance
			// this record holds.
			v.OpenPoints = (List<FunctionOpenType>)ex.Exchange("OpenPoints" , v.OpenPoints);
			v.RewardItems = (List<PlayerInventoryItem>)ex.Exchange("RewardItems" , v.RewardItems);
			v.IsShowHelp = (bool)ex.Exchange("IsShowHelp" , v.IsShowHelp);
			v.IsShowTips = (bool)ex.Exchange("IsShowTips" , v.IsShowTips);
        }
    }
}
