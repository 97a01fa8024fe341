/*
 * Defines plain data records for NPC extensions, numeric ranges, obstacles and an on-hook dispatch
 * feature, each with five static routines. Read builds a fresh instance from named nodes, Write
 * emits the same names in the same order, Clone copies field by field into a given or new target,
 * ObjectEquals compares field by field, and Exchange passes each field through an IExchange by
 * name and stores what comes back. Nested records and list items of record type are handled by
 * their own type entries, such as CoreModelFormatter.NpcQuestInfoTypeInfo or
 * InventoryModelFormatter.PlayerInventoryItemTypeInfo. String fields named Shop, RewardPool,
 * RewardPools and Item hold keys that Melvitor.DataStorage.GetObject resolves into stored objects
 * on each call.
 */
namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// NPC extension that carries a list of quest records. Its static routines handle only
    /// HasQuests; anything inherited from NpcExInfo is not read, written, cloned, compared or
    /// exchanged here.
    /// </summary>
    public class NpcQuestsExInfo : NpcExInfo
    {
		/// <summary>
		/// Starts as an empty list so Read can append to it directly and Clone and ObjectEquals can
		/// use Clear and Count without a null check; Exchange may later replace this reference with
		/// whatever the exchanger returns.
		/// </summary>
		public System.Collections.Generic.List<NpcQuestInfo> HasQuests = new System.Collections.Generic.List<NpcQuestInfo>();
		/// <summary>
		/// Always returns a new instance; each child node under the repeated HasQuests name becomes
		/// one quest, in node order, decoded by NpcQuestInfoTypeInfo. With no such nodes the list
		/// stays empty.
		/// </summary>
		public static object ReadNpcQuestsExInfo(Melvitor.IDataReader reader)
		{
			NpcQuestsExInfo _out = new NpcQuestsExInfo();
			foreach (Melvitor.IDataReader subreader_HasQuests in reader.Nodes("HasQuests"))
			{
				_out.HasQuests.Add((NpcQuestInfo)CoreModelFormatter.NpcQuestInfoTypeInfo.Read(subreader_HasQuests));
			}
			return _out;
		}

		/// <summary>
		/// A null value writes nothing, so no HasQuests node appears at all; a non-null value of
		/// another type fails at the cast with InvalidCastException.
		/// </summary>
		public static void WriteNpcQuestsExInfo(Melvitor.IDataWriter writer, object value)
		{
			NpcQuestsExInfo _out = (NpcQuestsExInfo)value;
			if (_out == null)
				return;

			if (_out.HasQuests != null)
			{
				// The array writer gets the count up front, then one Item() slot is taken per
				// quest and Finish closes the array; for two quests that is Nodes("HasQuests", 2),
				// two Item() calls, then Finish.
				Melvitor.IDataArrayWriter _array_writer_HasQuests = writer.Nodes("HasQuests", _out.HasQuests.Count);
				foreach (NpcQuestInfo _item_HasQuests in _out.HasQuests)
				{
					CoreModelFormatter.NpcQuestInfoTypeInfo.Write(_array_writer_HasQuests.Item(), _item_HasQuests);
				}
				_array_writer_HasQuests.Finish();
			}
			else
			{
				// A null list is written as an empty array rather than omitted, so reading it back
				// gives an empty list instead of null.
				writer.Nodes("HasQuests", 0).Finish();
			}

		}

		/// <summary>
		/// A null source gives a fresh empty object when autoNew is set and null otherwise. A
		/// non-null target is filled in place and returned, so callers holding that reference see
		/// the change; otherwise a new instance is created.
		/// </summary>
		public static object CloneNpcQuestsExInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
					return new NpcQuestsExInfo();
				else
					return null;
			}

			NpcQuestsExInfo _source = (NpcQuestsExInfo)source;
			NpcQuestsExInfo _target = target != null ? (NpcQuestsExInfo)target : new NpcQuestsExInfo();

			// Clearing first makes the target's list match the source's length instead of
			// appending to old entries; this relies on the target's list being non-null.
			_target.HasQuests.Clear();
			foreach (NpcQuestInfo _item_HasQuests in _source.HasQuests)
			{
				// Each quest is cloned with a null target, so the target gets its own copies
				// rather than references shared with the source; autoNew is forwarded to the
				// nested clone.
				_target.HasQuests.Add((NpcQuestInfo)CoreModelFormatter.NpcQuestInfoTypeInfo.Clone(_item_HasQuests, null, autoNew));
			}

			return _target;
		}

		/// <summary>
		/// Two nulls are equal and one null against a non-null is unequal. Lists compare by count,
		/// then position by position, so the same quests in a different order count as unequal.
		/// </summary>
		public static bool ObjectEqualsNpcQuestsExInfo(object obj1, object obj2)
		{
			NpcQuestsExInfo vObj1 = (NpcQuestsExInfo)obj1;
			NpcQuestsExInfo vObj2 = (NpcQuestsExInfo)obj2;
			if (vObj1 == null && vObj2 == null)
				return true;
			if (vObj1 == null || vObj2 == null)
				return false;

			if (vObj1.HasQuests.Count != vObj2.HasQuests.Count) return false;
			for (int i = 0; i < vObj1.HasQuests.Count; i++)
			{
				if (!CoreModelFormatter.NpcQuestInfoTypeInfo.ObjectEquals(vObj1.HasQuests[i], vObj2.HasQuests[i])) return false;
			}

			return true;
		}

		/// <summary>
		/// Hands the whole list to the exchanger under the name HasQuests and stores the returned
		/// object, which may be a different list instance; a null object makes this a no-op.
		/// </summary>
		public static void ExchangeNpcQuestsExInfo(object obj, Melvitor.IExchange ex)
		{
			NpcQuestsExInfo _out = (NpcQuestsExInfo)obj;
			if (_out == null)
				return;

			_out.HasQuests =(System.Collections.Generic.List<NpcQuestInfo>) ex.Exchange("HasQuests", _out.HasQuests);

		}

    }

    /// <summary>
    /// NPC extension that links to a shop by key; like the quest extension, its routines cover only
    /// the field declared here.
    /// </summary>
    public class NpcShopExInfo : NpcExInfo
    {
		/// <summary>
		/// Key of a ShopInfo record in Melvitor.DataStorage, not the shop itself; GetShopObject
		/// resolves it.
		/// </summary>
		public string Shop;
		public ShopInfo GetShopObject()
		{
			// The key is looked up on every call with no caching; the as-cast yields null if the
			// returned object is null or not a ShopInfo.
			return Melvitor.DataStorage.GetObject(Shop, typeof(ShopInfo)) as ShopInfo;
		}

		public static object ReadNpcShopExInfo(Melvitor.IDataReader reader)
		{
			NpcShopExInfo _out = new NpcShopExInfo();
			_out.Shop = Melvitor.ObjectType.ReadString(reader.Node("Shop"));
			return _out;
		}

		public static void WriteNpcShopExInfo(Melvitor.IDataWriter writer, object value)
		{
			NpcShopExInfo _out = (NpcShopExInfo)value;
			if (_out == null)
				return;

			Melvitor.ObjectType.WriteString(writer.Node("Shop"), _out.Shop);
		}

		public static object CloneNpcShopExInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
					return new NpcShopExInfo();
				else
					return null;
			}

			NpcShopExInfo _source = (NpcShopExInfo)source;
			NpcShopExInfo _target = target != null ? (NpcShopExInfo)target : new NpcShopExInfo();

			// Only the key string is copied, so a clone resolves to the same stored ShopInfo as
			// its source.
			_target.Shop = _source.Shop;

			return _target;
		}

		public static bool ObjectEqualsNpcShopExInfo(object obj1, object obj2)
		{
			NpcShopExInfo vObj1 = (NpcShopExInfo)obj1;
			NpcShopExInfo vObj2 = (NpcShopExInfo)obj2;
			if (vObj1 == null && vObj2 == null)
				return true;
			if (vObj1 == null || vObj2 == null)
				return false;

			// C# string != compares contents ordinally, so two null keys are equal while null and
			// an empty string differ.
			if (vObj1.Shop != vObj2.Shop) return false;

			return true;
		}

		public static void ExchangeNpcShopExInfo(object obj, Melvitor.IExchange ex)
		{
			NpcShopExInfo _out = (NpcShopExInfo)obj;
			if (_out == null)
				return;

			_out.Shop =(string) ex.Exchange("Shop", _out.Shop);

		}

    }

    /// <summary>
    /// Pair of 32-bit integers; every routine copies, compares and serializes Min and Max
    /// independently of each other.
    /// </summary>
    public class NumRangeInfo
    {
		public int Min;
		public int Max;
		public static object ReadNumRangeInfo(Melvitor.IDataReader reader)
		{
			NumRangeInfo _out = new NumRangeInfo();
			// Min is read before Max, the same order WriteNumRangeInfo writes them; keep the two
			// methods aligned when adding fields.
			_out.Min = Melvitor.ObjectType.ReadInt32(reader.Node("Min"));
			_out.Max = Melvitor.ObjectType.ReadInt32(reader.Node("Max"));
			return _out;
		}

		public static void WriteNumRangeInfo(Melvitor.IDataWriter writer, object value)
		{
			NumRangeInfo _out = (NumRangeInfo)value;
			if (_out == null)
				return;

			Melvitor.ObjectType.WriteInt32(writer.Node("Min"), _out.Min);
			Melvitor.ObjectType.WriteInt32(writer.Node("Max"), _out.Max);
		}

		public static object CloneNumRangeInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
					return new NumRangeInfo();
				else
					return null;
			}

			NumRangeInfo _source = (NumRangeInfo)source;
			NumRangeInfo _target = target != null ? (NumRangeInfo)target : new NumRangeInfo();

			// Both fields are value types, so assignment is a full copy and the clone shares
			// nothing with the source.
			_target.Min = _source.Min;
			_target.Max = _source.Max;

			return _target;
		}

		public static bool ObjectEqualsNumRangeInfo(object obj1, object obj2)
		{
			NumRangeInfo vObj1 = (NumRangeInfo)obj1;
			NumRangeInfo vObj2 = (NumRangeInfo)obj2;
			if (vObj1 == null && vObj2 == null)
				return true;
			if (vObj1 == null || vObj2 == null)
				return false;

			// Min is checked first; a range 1..5 against 1..6 passes this line and then fails on
			// Max.
			if (vObj1.Min != vObj2.Min) return false;
			if (vObj1.Max != vObj2.Max) return false;

			return true;
		}

		public static void ExchangeNumRangeInfo(object obj, Melvitor.IExchange ex)
		{
			NumRangeInfo _out = (NumRangeInfo)obj;
			if (_out == null)
				return;

			// Each int is boxed for Exchange and unboxed by the cast, so the exchanger must return
			// a boxed int for these names or the cast throws.
			_out.Min =(int) ex.Exchange("Min", _out.Min);
			_out.Max =(int) ex.Exchange("Max", _out.Max);

		}

    }

    /// <summary>
    /// Record holding a single Name string, with the same five static routines as the other types
    /// in this file.
    /// </summary>
    public class ObstacleInfo
    {
		public string Name;
		public static object ReadObstacleInfo(Melvitor.IDataReader reader)
		{
			ObstacleInfo _out = new ObstacleInfo();
			_out.Name = Melvitor.ObjectType.ReadString(reader.Node("Name"));
			return _out;
		}

		public static void WriteObstacleInfo(Melvitor.IDataWriter writer, object value)
		{
			ObstacleInfo _out = (ObstacleInfo)value;
			if (_out == null)
				return;

			Melvitor.ObjectType.WriteString(writer.Node("Name"), _out.Name);
		}

		public static object CloneObstacleInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
					return new ObstacleInfo();
				else
					return null;
			}

			ObstacleInfo _source = (ObstacleInfo)source;
			ObstacleInfo _target = target != null ? (ObstacleInfo)target : new ObstacleInfo();

			_target.Name = _source.Name;

			return _target;
		}

		public static bool ObjectEqualsObstacleInfo(object obj1, object obj2)
		{
			ObstacleInfo vObj1 = (ObstacleInfo)obj1;
			ObstacleInfo vObj2 = (ObstacleInfo)obj2;
			if (vObj1 == null && vObj2 == null)
				return true;
			if (vObj1 == null || vObj2 == null)
				return false;

			// Name comparison is by value, so two separate instances with equal names are equal.
			if (vObj1.Name != vObj2.Name) return false;

			return true;
		}

		public static void ExchangeObstacleInfo(object obj, Melvitor.IExchange ex)
		{
			ObstacleInfo _out = (ObstacleInfo)obj;
			if (_out == null)
				return;

			_out.Name =(string) ex.Exchange("Name", _out.Name);

		}

    }

    /// <summary>
    /// Settings for the on-hook dispatch feature: level and progress numbers, an ApTimeInfo named
    /// RefreshOrder, a description string, and the items listed in RefreshCost.
    /// </summary>
    public class OnHookDispatchInfo
    {
		public int Level;
		public int Exp;
		public int limitLevel;
		public int MaxShowNum;
		/// <summary>
		/// Nested record delegated to ApTimeInfoTypeInfo in Read, Write, Clone and ObjectEquals;
		/// unlike the list fields it has no initializer, so it is null until Read, Clone or
		/// Exchange assigns it.
		/// </summary>
		public ApTimeInfo RefreshOrder;
		/// <summary>
		/// Each PlayerInventoryItem here is read, written, cloned and compared through
		/// InventoryModelFormatter's entry for that type.
		/// </summary>
		public System.Collections.Generic.List<ZalreRen.Models.InventoryModels.PlayerInventoryItem> RefreshCost = new System.Collections.Generic.List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>();
		public string LevelDec;
		public int RefreshNum;
		public static object ReadOnHookDispatchInfo(Melvitor.IDataReader reader)
		{
			OnHookDispatchInfo _out = new OnHookDispatchInfo();
			_out.Level = Melvitor.ObjectType.ReadInt32(reader.Node("Level"));
			_out.Exp = Melvitor.ObjectType.ReadInt32(reader.Node("Exp"));
			_out.limitLevel = Melvitor.ObjectType.ReadInt32(reader.Node("limitLevel"));
			_out.MaxShowNum = Melvitor.ObjectType.ReadInt32(reader.Node("MaxShowNum"));
			// The nested record is decoded from its own RefreshOrder node by its type entry, not
			// field by field here.
			_out.RefreshOrder =(ApTimeInfo) CoreModelFormatter.ApTimeInfoTypeInfo.Read(reader.Node("RefreshOrder"));
			_out.LevelDec = Melvitor.ObjectType.ReadString(reader.Node("LevelDec"));
			// LevelDec is read before the RefreshCost list and RefreshNum after it, the same
			// sequence WriteOnHookDispatchInfo uses, so a new field belongs at matching positions
			// in both.
			foreach (Melvitor.IDataReader subreader_RefreshCost in reader.Nodes("RefreshCost"))
			{
				_out.RefreshCost.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(subreader_RefreshCost));
			}
			_out.RefreshNum = Melvitor.ObjectType.ReadInt32(reader.Node("RefreshNum"));
			return _out;
		}

		public static void WriteOnHookDispatchInfo(Melvitor.IDataWriter writer, object value)
		{
			OnHookDispatchInfo _out = (OnHookDispatchInfo)value;
			if (_out == null)
				return;

			Melvitor.ObjectType.WriteInt32(writer.Node("Level"), _out.Level);
			Melvitor.ObjectType.WriteInt32(writer.Node("Exp"), _out.Exp);
			Melvitor.ObjectType.WriteInt32(writer.Node("limitLevel"), _out.limitLevel);
			Melvitor.ObjectType.WriteInt32(writer.Node("MaxShowNum"), _out.MaxShowNum);
			CoreModelFormatter.ApTimeInfoTypeInfo.Write(writer.Node("RefreshOrder"), _out.RefreshOrder);
			Melvitor.ObjectType.WriteString(writer.Node("LevelDec"), _out.LevelDec);
			// Same null handling as the quest list: null becomes an empty RefreshCost array, and
			// RefreshNum is written only after the array is finished.
			if (_out.RefreshCost != null)
			{
				Melvitor.IDataArrayWriter _array_writer_RefreshCost = writer.Nodes("RefreshCost", _out.RefreshCost.Count);
				foreach (ZalreRen.Models.InventoryModels.PlayerInventoryItem _item_RefreshCost in _out.RefreshCost)
				{
					ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(_array_writer_RefreshCost.Item(), _item_RefreshCost);
				}
				_array_writer_RefreshCost.Finish();
			}
			else
			{
				writer.Nodes("RefreshCost", 0).Finish();
			}

			Melvitor.ObjectType.WriteInt32(writer.Node("RefreshNum"), _out.RefreshNum);
		}

		public static object CloneOnHookDispatchInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
					return new OnHookDispatchInfo();
				else
					return null;
			}

			OnHookDispatchInfo _source = (OnHookDispatchInfo)source;
			OnHookDispatchInfo _target = target != null ? (OnHookDispatchInfo)target : new OnHookDispatchInfo();

			_target.Level = _source.Level;
			_target.Exp = _source.Exp;
			_target.limitLevel = _source.limitLevel;
			_target.MaxShowNum = _source.MaxShowNum;
			// RefreshOrder is cloned through its type entry with a null target, so the target's
			// previous ApTimeInfo object is replaced rather than updated.
			_target.RefreshOrder =(ApTimeInfo) CoreModelFormatter.ApTimeInfoTypeInfo.Clone(_source.RefreshOrder, null, autoNew);
			_target.LevelDec = _source.LevelDec;
			// Cleared before refilling so the item count matches the source; each item is cloned
			// separately rather than shared.
			_target.RefreshCost.Clear();
			foreach (ZalreRen.Models.InventoryModels.PlayerInventoryItem _item_RefreshCost in _source.RefreshCost)
			{
				_target.RefreshCost.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(_item_RefreshCost, null, autoNew));
			}
			_target.RefreshNum = _source.RefreshNum;

			return _target;
		}

		public static bool ObjectEqualsOnHookDispatchInfo(object obj1, object obj2)
		{
			OnHookDispatchInfo vObj1 = (OnHookDispatchInfo)obj1;
			OnHookDispatchInfo vObj2 = (OnHookDispatchInfo)obj2;
			if (vObj1 == null && vObj2 == null)
				return true;
			if (vObj1 == null || vObj2 == null)
				return false;

			if (vObj1.Level != vObj2.Level) return false;
			if (vObj1.Exp != vObj2.Exp) return false;
			if (vObj1.limitLevel != vObj2.limitLevel) return false;
			if (vObj1.MaxShowNum != vObj2.MaxShowNum) return false;
			// Equality of the nested record is delegated to its type entry, which decides how null
			// RefreshOrder values compare.
			if (!CoreModelFormatter.ApTimeInfoTypeInfo.ObjectEquals(vObj1.RefreshOrder, vObj2.RefreshOrder)) return false;
			if (vObj1.LevelDec != vObj2.LevelDec) return false;
			// Cost items compare by position: a cost list [A, B] against [B, A] fails at index 0
			// even though both hold the same items.
			if (vObj1.RefreshCost.Count != vObj2.RefreshCost.Count) return false;
			for (int i = 0; i < vObj1.RefreshCost.Count; i++)
			{
				if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(vObj1.RefreshCost[i], vObj2.RefreshCost[i])) return false;
			}
			if (vObj1.RefreshNum != vObj2.RefreshNum) return false;

			return true;
		}

		public static void ExchangeOnHookDispatchInfo(object obj, Melvitor.IExchange ex)
		{
			OnHookDispatchInfo _out = (OnHookDispatchInfo)obj;
			if (_out == null)
				return;

			_out.Level =(int) ex.Exchange("Level", _out.Level);
			_out.Exp =(int) ex.Exchange("Exp", _out.Exp);
			_out.limitLevel =(int) ex.Exchange("limitLevel", _out.limitLevel);
			_out.MaxShowNum =(int) ex.Exchange("MaxShowNum", _out.MaxShowNum);
			_out.RefreshOrder =(ApTimeInfo) ex.Exchange("RefreshOrder", _out.RefreshOrder);
			_out.LevelDec =(string) ex.Exchange("LevelDec", _out.LevelDec);
			// The list is passed as one object, so the exchanger sees and may replace the whole
			// list, not individual items.
			_out.RefreshCost =(System.Collections.Generic.List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>) ex.Exchange("RefreshCost", _out.RefreshCost);
			_out.RefreshNum =(int) ex.Exchange("RefreshNum", _out.RefreshNum);

		}

    }

    /// <summary>
    /// Record for one dispatch order: display text and icons, two ApTimeInfo values with their
    /// costs, level, weight and experience numbers, two reward-pool keys, and explicit reward items
    /// and icons.
    /// </summary>
    public class OnHookDispatchOrderInfo
    {
		public string Title;
		public ApTimeInfo SpeedTime;
		public ApTimeInfo DefaultTime;
		public string Icon;
		public string Desc;
		public int Weight;
		public string RewardPool;
		/// <summary>
		/// A second key, resolved by GetRewardPoolsObject to a RewardStrategyInfo separately from
		/// RewardPool; every routine carries both as plain strings.
		/// </summary>
		public string RewardPools;
		public int limitLevel;
		public int SpeedCost;
		public int DefaultCost;
		public int AddExp;
		public bool IsNeedTimeShow;
		public System.Collections.Generic.List<ZalreRen.Models.InventoryModels.PlayerInventoryItem> RewardItems = new System.Collections.Generic.List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>();
		public string LevelDec;
		public int Level;
		/// <summary>
		/// Icon strings stored as repeated RewardIcon nodes; Clone copies the string references
		/// directly because strings are immutable.
		/// </summary>
		public System.Collections.Generic.List<string> RewardIcon = new System.Collections.Generic.List<string>();
		public string QuestionIconTxt;
		/// <summary>
		/// Resolves the key on every call; the as-cast gives null when the returned object is null
		/// or not a RewardStrategyInfo.
		/// </summary>
		public RewardStrategyInfo GetRewardPoolObject()
		{
			return Melvitor.DataStorage.GetObject(RewardPool, typeof(RewardStrategyInfo)) as RewardStrategyInfo;
		}
		/// <summary>
		/// Same lookup as GetRewardPoolObject but keyed by RewardPools, so the two can name
		/// different strategies.
		/// </summary>
		public RewardStrategyInfo GetRewardPoolsObject()
		{
			return Melvitor.DataStorage.GetObject(RewardPools, typeof(RewardStrategyInfo)) as RewardStrategyInfo;
		}
		/// <summary>
		/// The config key this order is stored under in DataStorage (what SendOnHookDispatch.Cell
		/// carries); null for an order that is not a stored config record.
		/// </summary>
		public string GetDataId()
		{
			return Melvitor.DataStorage.GetDataId(this);
		}

		public static object ReadOnHookDispatchOrderInfo(Melvitor.IDataReader reader)
		{
			OnHookDispatchOrderInfo _out = new OnHookDispatchOrderInfo();
			_out.Title = Melvitor.ObjectType.ReadString(reader.Node("Title"));
			// SpeedTime and DefaultTime are read from separate nested nodes, each through
			// ApTimeInfoTypeInfo, so they are independent objects.
			_out.SpeedTime =(ApTimeInfo) CoreModelFormatter.ApTimeInfoTypeInfo.Read(reader.Node("SpeedTime"));
			_out.DefaultTime =(ApTimeInfo) CoreModelFormatter.ApTimeInfoTypeInfo.Read(reader.Node("DefaultTime"));
			_out.Icon = Melvitor.ObjectType.ReadString(reader.Node("Icon"));
			_out.Desc = Melvitor.ObjectType.ReadString(reader.Node("Desc"));
			_out.Weight = Melvitor.ObjectType.ReadInt32(reader.Node("Weight"));
			_out.RewardPool = Melvitor.ObjectType.ReadString(reader.Node("RewardPool"));
			_out.RewardPools = Melvitor.ObjectType.ReadString(reader.Node("RewardPools"));
			_out.limitLevel = Melvitor.ObjectType.ReadInt32(reader.Node("limitLevel"));
			_out.SpeedCost = Melvitor.ObjectType.ReadInt32(reader.Node("SpeedCost"));
			_out.DefaultCost = Melvitor.ObjectType.ReadInt32(reader.Node("DefaultCost"));
			_out.AddExp = Melvitor.ObjectType.ReadInt32(reader.Node("AddExp"));
			_out.IsNeedTimeShow = Melvitor.ObjectType.ReadBoolean(reader.Node("IsNeedTimeShow"));
			foreach (Melvitor.IDataReader subreader_RewardItems in reader.Nodes("RewardItems"))
			{
				_out.RewardItems.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(subreader_RewardItems));
			}
			_out.LevelDec = Melvitor.ObjectType.ReadString(reader.Node("LevelDec"));
			_out.Level = Melvitor.ObjectType.ReadInt32(reader.Node("Level"));
			// Each RewardIcon child node is decoded as a plain string with ObjectType.ReadString
			// rather than through a type entry.
			foreach (Melvitor.IDataReader subreader_RewardIcon in reader.Nodes("RewardIcon"))
			{
				_out.RewardIcon.Add(Melvitor.ObjectType.ReadString(subreader_RewardIcon));
			}
			_out.QuestionIconTxt = Melvitor.ObjectType.ReadString(reader.Node("QuestionIconTxt"));
			return _out;
		}

		public static void WriteOnHookDispatchOrderInfo(Melvitor.IDataWriter writer, object value)
		{
			OnHookDispatchOrderInfo _out = (OnHookDispatchOrderInfo)value;
			if (_out == null)
				return;

			Melvitor.ObjectType.WriteString(writer.Node("Title"), _out.Title);
			CoreModelFormatter.ApTimeInfoTypeInfo.Write(writer.Node("SpeedTime"), _out.SpeedTime);
			CoreModelFormatter.ApTimeInfoTypeInfo.Write(writer.Node("DefaultTime"), _out.DefaultTime);
			Melvitor.ObjectType.WriteString(writer.Node("Icon"), _out.Icon);
			Melvitor.ObjectType.WriteString(writer.Node("Desc"), _out.Desc);
			Melvitor.ObjectType.WriteInt32(writer.Node("Weight"), _out.Weight);
			Melvitor.ObjectType.WriteString(writer.Node("RewardPool"), _out.RewardPool);
			Melvitor.ObjectType.WriteString(writer.Node("RewardPools"), _out.RewardPools);
			Melvitor.ObjectType.WriteInt32(writer.Node("limitLevel"), _out.limitLevel);
			Melvitor.ObjectType.WriteInt32(writer.Node("SpeedCost"), _out.SpeedCost);
			Melvitor.ObjectType.WriteInt32(writer.Node("DefaultCost"), _out.DefaultCost);
			Melvitor.ObjectType.WriteInt32(writer.Node("AddExp"), _out.AddExp);
			Melvitor.ObjectType.WriteBoolean(writer.Node("IsNeedTimeShow"), _out.IsNeedTimeShow);
			// Both lists follow the pattern used elsewhere here: a null list is written as an
			// empty array of the same name, so the node is present after Write.
			if (_out.RewardItems != null)
			{
				Melvitor.IDataArrayWriter _array_writer_RewardItems = writer.Nodes("RewardItems", _out.RewardItems.Count);
				foreach (ZalreRen.Models.InventoryModels.PlayerInventoryItem _item_RewardItems in _out.RewardItems)
				{
					ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(_array_writer_RewardItems.Item(), _item_RewardItems);
				}
				_array_writer_RewardItems.Finish();
			}
			else
			{
				writer.Nodes("RewardItems", 0).Finish();
			}

			Melvitor.ObjectType.WriteString(writer.Node("LevelDec"), _out.LevelDec);
			Melvitor.ObjectType.WriteInt32(writer.Node("Level"), _out.Level);
			if (_out.RewardIcon != null)
			{
				Melvitor.IDataArrayWriter _array_writer_RewardIcon = writer.Nodes("RewardIcon", _out.RewardIcon.Count);
				foreach (string _item_RewardIcon in _out.RewardIcon)
				{
					Melvitor.ObjectType.WriteString(_array_writer_RewardIcon.Item(), _item_RewardIcon);
				}
				_array_writer_RewardIcon.Finish();
			}
			else
			{
				writer.Nodes("RewardIcon", 0).Finish();
			}

			Melvitor.ObjectType.WriteString(writer.Node("QuestionIconTxt"), _out.QuestionIconTxt);
		}

		public static object CloneOnHookDispatchOrderInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
					return new OnHookDispatchOrderInfo();
				else
					return null;
			}

			OnHookDispatchOrderInfo _source = (OnHookDispatchOrderInfo)source;
			OnHookDispatchOrderInfo _target = target != null ? (OnHookDispatchOrderInfo)target : new OnHookDispatchOrderInfo();

			_target.Title = _source.Title;
			// Both times are cloned with null targets, so the target never keeps its previous
			// ApTimeInfo objects.
			_target.SpeedTime =(ApTimeInfo) CoreModelFormatter.ApTimeInfoTypeInfo.Clone(_source.SpeedTime, null, autoNew);
			_target.DefaultTime =(ApTimeInfo) CoreModelFormatter.ApTimeInfoTypeInfo.Clone(_source.DefaultTime, null, autoNew);
			_target.Icon = _source.Icon;
			_target.Desc = _source.Desc;
			_target.Weight = _source.Weight;
			_target.RewardPool = _source.RewardPool;
			_target.RewardPools = _source.RewardPools;
			_target.limitLevel = _source.limitLevel;
			_target.SpeedCost = _source.SpeedCost;
			_target.DefaultCost = _source.DefaultCost;
			_target.AddExp = _source.AddExp;
			_target.IsNeedTimeShow = _source.IsNeedTimeShow;
			_target.RewardItems.Clear();
			foreach (ZalreRen.Models.InventoryModels.PlayerInventoryItem _item_RewardItems in _source.RewardItems)
			{
				_target.RewardItems.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(_item_RewardItems, null, autoNew));
			}
			_target.LevelDec = _source.LevelDec;
			_target.Level = _source.Level;
			_target.RewardIcon.Clear();
			// Copying the string references gives the target its own list without per-item
			// cloning, since the strings themselves cannot change.
			foreach (string _item_RewardIcon in _source.RewardIcon)
			{
				_target.RewardIcon.Add(_item_RewardIcon);
			}
			_target.QuestionIconTxt = _source.QuestionIconTxt;

			return _target;
		}

		public static bool ObjectEqualsOnHookDispatchOrderInfo(object obj1, object obj2)
		{
			OnHookDispatchOrderInfo vObj1 = (OnHookDispatchOrderInfo)obj1;
			OnHookDispatchOrderInfo vObj2 = (OnHookDispatchOrderInfo)obj2;
			if (vObj1 == null && vObj2 == null)
				return true;
			if (vObj1 == null || vObj2 == null)
				return false;

			if (vObj1.Title != vObj2.Title) return false;
			if (!CoreModelFormatter.ApTimeInfoTypeInfo.ObjectEquals(vObj1.SpeedTime, vObj2.SpeedTime)) return false;
			if (!CoreModelFormatter.ApTimeInfoTypeInfo.ObjectEquals(vObj1.DefaultTime, vObj2.DefaultTime)) return false;
			if (vObj1.Icon != vObj2.Icon) return false;
			if (vObj1.Desc != vObj2.Desc) return false;
			if (vObj1.Weight != vObj2.Weight) return false;
			if (vObj1.RewardPool != vObj2.RewardPool) return false;
			if (vObj1.RewardPools != vObj2.RewardPools) return false;
			if (vObj1.limitLevel != vObj2.limitLevel) return false;
			if (vObj1.SpeedCost != vObj2.SpeedCost) return false;
			if (vObj1.DefaultCost != vObj2.DefaultCost) return false;
			if (vObj1.AddExp != vObj2.AddExp) return false;
			if (vObj1.IsNeedTimeShow != vObj2.IsNeedTimeShow) return false;
			// After thirteen scalar and nested checks, the two lists are compared by count and
			// then by position; the first mismatch returns false without looking at later fields.
			if (vObj1.RewardItems.Count != vObj2.RewardItems.Count) return false;
			for (int i = 0; i < vObj1.RewardItems.Count; i++)
			{
				if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(vObj1.RewardItems[i], vObj2.RewardItems[i])) return false;
			}
			if (vObj1.LevelDec != vObj2.LevelDec) return false;
			if (vObj1.Level != vObj2.Level) return false;
			if (vObj1.RewardIcon.Count != vObj2.RewardIcon.Count) return false;
			for (int i = 0; i < vObj1.RewardIcon.Count; i++)
			{
				// Icons compare by string value, so equal text in separately built lists matches.
				if (vObj1.RewardIcon[i] != vObj2.RewardIcon[i]) return false;
			}
			if (vObj1.QuestionIconTxt != vObj2.QuestionIconTxt) return false;

			return true;
		}

		public static void ExchangeOnHookDispatchOrderInfo(object obj, Melvitor.IExchange ex)
		{
			OnHookDispatchOrderInfo _out = (OnHookDispatchOrderInfo)obj;
			if (_out == null)
				return;

			_out.Title =(string) ex.Exchange("Title", _out.Title);
			_out.SpeedTime =(ApTimeInfo) ex.Exchange("SpeedTime", _out.SpeedTime);
			_out.DefaultTime =(ApTimeInfo) ex.Exchange("DefaultTime", _out.DefaultTime);
			_out.Icon =(string) ex.Exchange("Icon", _out.Icon);
			_out.Desc =(string) ex.Exchange("Desc", _out.Desc);
			_out.Weight =(int) ex.Exchange("Weight", _out.Weight);
			_out.RewardPool =(string) ex.Exchange("RewardPool", _out.RewardPool);
			_out.RewardPools =(string) ex.Exchange("RewardPools", _out.RewardPools);
			_out.limitLevel =(int) ex.Exchange("limitLevel", _out.limitLevel);
			_out.SpeedCost =(int) ex.Exchange("SpeedCost", _out.SpeedCost);
			_out.DefaultCost =(int) ex.Exchange("DefaultCost", _out.DefaultCost);
			_out.AddExp =(int) ex.Exchange("AddExp", _out.AddExp);
			_out.IsNeedTimeShow =(bool) ex.Exchange("IsNeedTimeShow", _out.IsNeedTimeShow);
			// The bool and int fields are unboxed by their casts, and both lists are replaced
			// wholesale by what the exchanger returns.
			_out.RewardItems =(System.Collections.Generic.List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>) ex.Exchange("RewardItems", _out.RewardItems);
			_out.LevelDec =(string) ex.Exchange("LevelDec", _out.LevelDec);
			_out.Level =(int) ex.Exchange("Level", _out.Level);
			_out.RewardIcon =(System.Collections.Generic.List<string>) ex.Exchange("RewardIcon", _out.RewardIcon);
			_out.QuestionIconTxt =(string) ex.Exchange("QuestionIconTxt", _out.QuestionIconTxt);

		}

    }

    /// <summary>
    /// Message wrapper around one PlayerOnHookDispatch; Read, Write, Clone and ObjectEquals
    /// delegate that field to PlayerOnHookDispatchTypeInfo.
    /// </summary>
    public class OnHookDispatchUpsertNotify
    {
		public PlayerOnHookDispatch OnHookPlayer;
		public static object ReadOnHookDispatchUpsertNotify(Melvitor.IDataReader reader)
		{
			OnHookDispatchUpsertNotify _out = new OnHookDispatchUpsertNotify();
			_out.OnHookPlayer =(PlayerOnHookDispatch) CoreModelFormatter.PlayerOnHookDispatchTypeInfo.Read(reader.Node("OnHookPlayer"));
			return _out;
		}

		public static void WriteOnHookDispatchUpsertNotify(Melvitor.IDataWriter writer, object value)
		{
			OnHookDispatchUpsertNotify _out = (OnHookDispatchUpsertNotify)value;
			if (_out == null)
				return;

			CoreModelFormatter.PlayerOnHookDispatchTypeInfo.Write(writer.Node("OnHookPlayer"), _out.OnHookPlayer);
		}

		public static object CloneOnHookDispatchUpsertNotify(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
					return new OnHookDispatchUpsertNotify();
				else
					return null;
			}

			OnHookDispatchUpsertNotify _source = (OnHookDispatchUpsertNotify)source;
			OnHookDispatchUpsertNotify _target = target != null ? (OnHookDispatchUpsertNotify)target : new OnHookDispatchUpsertNotify();

			// Even when a target is supplied, its OnHookPlayer is replaced by a fresh clone
			// because the nested call receives a null target.
			_target.OnHookPlayer =(PlayerOnHookDispatch) CoreModelFormatter.PlayerOnHookDispatchTypeInfo.Clone(_source.OnHookPlayer, null, autoNew);

			return _target;
		}

		public static bool ObjectEqualsOnHookDispatchUpsertNotify(object obj1, object obj2)
		{
			OnHookDispatchUpsertNotify vObj1 = (OnHookDispatchUpsertNotify)obj1;
			OnHookDispatchUpsertNotify vObj2 = (OnHookDispatchUpsertNotify)obj2;
			if (vObj1 == null && vObj2 == null)
				return true;
			if (vObj1 == null || vObj2 == null)
				return false;

			if (!CoreModelFormatter.PlayerOnHookDispatchTypeInfo.ObjectEquals(vObj1.OnHookPlayer, vObj2.OnHookPlayer)) return false;

			return true;
		}

		public static void ExchangeOnHookDispatchUpsertNotify(object obj, Melvitor.IExchange ex)
		{
			OnHookDispatchUpsertNotify _out = (OnHookDispatchUpsertNotify)obj;
			if (_out == null)
				return;

			// The nested record goes to the exchanger as one object under OnHookPlayer; its own
			// fields are not exchanged one by one here.
			_out.OnHookPlayer =(PlayerOnHookDispatch) ex.Exchange("OnHookPlayer", _out.OnHookPlayer);

		}

    }

    /// <summary>
    /// Cell entry that refers to an OnHookDispatchOrderInfo by key rather than holding the order
    /// itself.
    /// </summary>
    public class OrderCellData
    {
		public string Item;
		public OnHookDispatchOrderInfo GetItemObject()
		{
			// Looked up on every call; a null or differently typed returned object yields null
			// through the as-cast.
			return Melvitor.DataStorage.GetObject(Item, typeof(OnHookDispatchOrderInfo)) as OnHookDispatchOrderInfo;
		}

		public static object ReadOrderCellData(Melvitor.IDataReader reader)
		{
			OrderCellData _out = new OrderCellData();
			_out.Item = Melvitor.ObjectType.ReadString(reader.Node("Item"));
			return _out;
		}

		public static void WriteOrderCellData(Melvitor.IDataWriter writer, object value)
		{
			OrderCellData _out = (OrderCellData)value;
			if (_out == null)
				return;

			Melvitor.ObjectType.WriteString(writer.Node("Item"), _out.Item);
		}

		public static object CloneOrderCellData(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
					return new OrderCellData();
				else
					return null;
			}

			OrderCellData _source = (OrderCellData)source;
			OrderCellData _target = target != null ? (OrderCellData)target : new OrderCellData();

			// Copying the key means source and clone resolve to the same stored order.
			_target.Item = _source.Item;

			return _target;
		}

		public static bool ObjectEqualsOrderCellData(object obj1, object obj2)
		{
			OrderCellData vObj1 = (OrderCellData)obj1;
			OrderCellData vObj2 = (OrderCellData)obj2;
			if (vObj1 == null && vObj2 == null)
				return true;
			if (vObj1 == null || vObj2 == null)
				return false;

			// Two cells are equal when their keys match as strings, regardless of what those keys
			// resolve to in storage.
			if (vObj1.Item != vObj2.Item) return false;

			return true;
		}

		public static void ExchangeOrderCellData(object obj, Melvitor.IExchange ex)
		{
			OrderCellData _out = (OrderCellData)obj;
			if (_out == null)
				return;

			// The exchanger may return a different key, which changes which order GetItemObject
			// resolves afterwards.
			_out.Item =(string) ex.Exchange("Item", _out.Item);

		}

    }

}
