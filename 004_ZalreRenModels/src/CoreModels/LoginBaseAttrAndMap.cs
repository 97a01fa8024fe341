/*
 * Defines two login data models, each paired with static handlers that read it from an
 * IDataReader, write it to an IDataWriter, copy it, compare it field by field and pass each field
 * through an IExchange. Every handler takes and returns plain object values, so callers cast and a
 * wrong type fails at the cast. All the handlers walk the fields in the same order. Nested model
 * types are handled by calling the matching TypeInfo on CoreModelFormatter,
 * InventoryModelFormatter, EquipModelFormatter, BattleModelFormatter, QuestModelFormatter or
 * MapModelFormatter. Because Write sends a null list as an empty array, a round trip through Write
 * and Read turns a null list into an empty one.
 */
using Melvitor;
using Melvitor.Collections;
using Melvitor.Synchonizing;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using ZalreRen;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.EquipModels;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// Holds a player's scalar values, strings, two single nested objects (toolItems and CollectLv)
    /// and fourteen lists. Its five static handlers all work on this one field set, so a field
    /// added here must also be added to Read, Write, Clone, ObjectEquals and Exchange or it will be
    /// lost or ignored in that path.
    /// </summary>
    public class LoginBaseAttr
    {
        public long playerId;
        public string playerName;
        public string mainRoleInfo;
        public int stamina;
        public int maxStamina;
        public int todayStamina;
        public int MaxInventorySlot;
        public int InventoryExtensionMax;
        public int TimberPileCount;
        /// <summary>
        /// Every list field starts as an empty list, not null. Read adds to these lists directly,
        /// and Clone and ObjectEquals call Clear, Count and the indexer on them without a null
        /// check.
        /// </summary>
        public List<LoginRoleBaseInfo> roleBaseInfos = new List<LoginRoleBaseInfo>();
        public List<string> onBattleRoles = new List<string>();
        public List<PlayerInventoryItem> moneyItem = new List<PlayerInventoryItem>();
        /// <summary>
        /// toolItems and CollectLv have no initializer, so they are null on a new instance until
        /// Read, Clone or Exchange assigns them.
        /// </summary>
        public ToolItems toolItems;
        public bool isCharacterActive;
        public List<string> PlayerCharacters = new List<string>();
        public List<PlayerRoutineInfo> RoutineBag = new List<PlayerRoutineInfo>();
        public CollectActionValue CollectLv;
        public string LastMainNode;
        public string CurrMainNode;
        public List<PlayerAdventureEventItem> AdventureEvents = new List<PlayerAdventureEventItem>();
        public int AdventureEventStaminaLog;
        public List<string> CurrAdventureEvent = new List<string>();
        public List<PlayerQuest> quests = new List<PlayerQuest>();
        public List<Int2> openPointDatas = new List<Int2>();
        public List<string> succeedOpen = new List<string>();
        public List<Int2> redPointDatas = new List<Int2>();

        /// <summary>
        /// Leaves numbers at zero, bools false, strings and the two nested objects null, and every
        /// list empty. Clone returns exactly this state when the source is null and autoNew is
        /// true.
        /// </summary>
        public LoginBaseAttr()
        {
        }

        /// <summary>
        /// Builds a fresh instance and fills it from named nodes of the reader; nothing is reused
        /// from an earlier object. Each node name here must match the name Write uses for the same
        /// field, or the value will not come back on a round trip.
        /// </summary>
        public static object ReadLoginBaseAttr(IDataReader reader)
        {
            LoginBaseAttr attr = new LoginBaseAttr();
            // Scalars and strings are read one node at a time by name, using the ObjectType reader
            // that matches the field's type (Int64 for playerId, Int32 for the counters).
            attr.playerId = ObjectType.ReadInt64(reader.Node("playerId"));
            attr.playerName = ObjectType.ReadString(reader.Node("playerName"));
            attr.mainRoleInfo = ObjectType.ReadString(reader.Node("mainRoleInfo"));
            attr.stamina = ObjectType.ReadInt32(reader.Node("stamina"));
            attr.maxStamina = ObjectType.ReadInt32(reader.Node("maxStamina"));
            attr.todayStamina = ObjectType.ReadInt32(reader.Node("todayStamina"));
            attr.MaxInventorySlot = ObjectType.ReadInt32(reader.Node("MaxInventorySlot"));
            attr.InventoryExtensionMax = ObjectType.ReadInt32(reader.Node("InventoryExtensionMax"));
            attr.TimberPileCount = ObjectType.ReadInt32(reader.Node("TimberPileCount"));
            // Each element of the named array is appended to the list the field initializer
            // created. An array with zero elements leaves the list empty rather than null.
            foreach (IDataReader item in reader.Nodes("roleBaseInfos"))
            {
                // Nested elements are read by another formatter's TypeInfo, which returns object.
                // The cast requires that object to be a LoginRoleBaseInfo (or null).
                attr.roleBaseInfos.Add((LoginRoleBaseInfo)CoreModelFormatter.LoginRoleBaseInfoTypeInfo.Read(item));
            }
            foreach (IDataReader item in reader.Nodes("onBattleRoles"))
            {
                // String arrays need no nested formatter; each element is read directly with
                // ObjectType.ReadString.
                attr.onBattleRoles.Add(ObjectType.ReadString(item));
            }
            foreach (IDataReader item in reader.Nodes("moneyItem"))
            {
                attr.moneyItem.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(item));
            }
            // A single nested object comes from one node rather than from an array. Whatever the
            // nested reader returns, null included, is stored as is.
            attr.toolItems = (ToolItems)EquipModelFormatter.ToolItemsTypeInfo.Read(reader.Node("toolItems"));
            attr.isCharacterActive = ObjectType.ReadBoolean(reader.Node("isCharacterActive"));
            foreach (IDataReader item in reader.Nodes("PlayerCharacters"))
            {
                attr.PlayerCharacters.Add(ObjectType.ReadString(item));
            }
            foreach (IDataReader item in reader.Nodes("RoutineBag"))
            {
                attr.RoutineBag.Add((PlayerRoutineInfo)BattleModelFormatter.PlayerRoutineInfoTypeInfo.Read(item));
            }
            // CollectLv is read the same way as toolItems: one node, handed to the nested TypeInfo
            // and cast back.
            attr.CollectLv = (CollectActionValue)CoreModelFormatter.CollectActionValueTypeInfo.Read(reader.Node("CollectLv"));
            attr.LastMainNode = ObjectType.ReadString(reader.Node("LastMainNode"));
            attr.CurrMainNode = ObjectType.ReadString(reader.Node("CurrMainNode"));
            foreach (IDataReader item in reader.Nodes("AdventureEvents"))
            {
                attr.AdventureEvents.Add((PlayerAdventureEventItem)QuestModelFormatter.PlayerAdventureEventItemTypeInfo.Read(item));
            }
            attr.AdventureEventStaminaLog = ObjectType.ReadInt32(reader.Node("AdventureEventStaminaLog"));
            foreach (IDataReader item in reader.Nodes("CurrAdventureEvent"))
            {
                attr.CurrAdventureEvent.Add(ObjectType.ReadString(item));
            }
            foreach (IDataReader item in reader.Nodes("quests"))
            {
                attr.quests.Add((PlayerQuest)QuestModelFormatter.PlayerQuestTypeInfo.Read(item));
            }
            // openPointDatas and redPointDatas both hold Int2 elements and go through the same
            // Int2TypeInfo reader.
            foreach (IDataReader item in reader.Nodes("openPointDatas"))
            {
                attr.openPointDatas.Add((Int2)CoreModelFormatter.Int2TypeInfo.Read(item));
            }
            foreach (IDataReader item in reader.Nodes("succeedOpen"))
            {
                attr.succeedOpen.Add(ObjectType.ReadString(item));
            }
            foreach (IDataReader item in reader.Nodes("redPointDatas"))
            {
                attr.redPointDatas.Add((Int2)CoreModelFormatter.Int2TypeInfo.Read(item));
            }
            // Returned as object; the caller casts it back to LoginBaseAttr.
            return attr;
        }

        /// <summary>
        /// Writes every field under the same node names Read uses. A value that is not a
        /// LoginBaseAttr throws at the cast before anything is written.
        /// </summary>
        public static void WriteLoginBaseAttr(IDataWriter writer, object value)
        {
            LoginBaseAttr attr = (LoginBaseAttr)value;
            // A null value writes nothing at all, not even empty nodes for the lists.
            if (attr == null)
            {
                return;
            }

            // Scalars and strings are written straight from the fields; what a null string
            // produces in the output is up to ObjectType.WriteString.
            ObjectType.WriteInt64(writer.Node("playerId"), attr.playerId);
            ObjectType.WriteString(writer.Node("playerName"), attr.playerName);
            ObjectType.WriteString(writer.Node("mainRoleInfo"), attr.mainRoleInfo);
            ObjectType.WriteInt32(writer.Node("stamina"), attr.stamina);
            ObjectType.WriteInt32(writer.Node("maxStamina"), attr.maxStamina);
            ObjectType.WriteInt32(writer.Node("todayStamina"), attr.todayStamina);
            ObjectType.WriteInt32(writer.Node("MaxInventorySlot"), attr.MaxInventorySlot);
            ObjectType.WriteInt32(writer.Node("InventoryExtensionMax"), attr.InventoryExtensionMax);
            ObjectType.WriteInt32(writer.Node("TimberPileCount"), attr.TimberPileCount);

            // Every list follows one pattern: if it exists, declare its length, write each element
            // into a new array item, then call Finish; if it is null, write an empty array
            // instead.
            if (attr.roleBaseInfos != null)
            {
                // The element count is passed when the array is opened. For example, with three
                // roleBaseInfos this opens a three-element array, calls Item three times inside
                // the loop, then closes it.
                IDataArrayWriter array = writer.Nodes("roleBaseInfos", attr.roleBaseInfos.Count);
                foreach (LoginRoleBaseInfo item in attr.roleBaseInfos)
                {
                    CoreModelFormatter.LoginRoleBaseInfoTypeInfo.Write(array.Item(), item);
                }
                // Finish is called only after the loop, once every element has its own item.
                array.Finish();
            }
            else
            {
                // A null list is written as a zero-length array, so Read will later produce an
                // empty list, not null.
                writer.Nodes("roleBaseInfos", 0).Finish();
            }

            if (attr.onBattleRoles != null)
            {
                IDataArrayWriter array = writer.Nodes("onBattleRoles", attr.onBattleRoles.Count);
                foreach (string item in attr.onBattleRoles)
                {
                    ObjectType.WriteString(array.Item(), item);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("onBattleRoles", 0).Finish();
            }

            if (attr.moneyItem != null)
            {
                IDataArrayWriter array = writer.Nodes("moneyItem", attr.moneyItem.Count);
                foreach (PlayerInventoryItem item in attr.moneyItem)
                {
                    InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(array.Item(), item);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("moneyItem", 0).Finish();
            }

            // The nested writer receives toolItems even when it is null; this method does no null
            // check for single nested objects.
            EquipModelFormatter.ToolItemsTypeInfo.Write(writer.Node("toolItems"), attr.toolItems);
            ObjectType.WriteBoolean(writer.Node("isCharacterActive"), attr.isCharacterActive);

            if (attr.PlayerCharacters != null)
            {
                IDataArrayWriter array = writer.Nodes("PlayerCharacters", attr.PlayerCharacters.Count);
                foreach (string item in attr.PlayerCharacters)
                {
                    ObjectType.WriteString(array.Item(), item);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("PlayerCharacters", 0).Finish();
            }

            if (attr.RoutineBag != null)
            {
                IDataArrayWriter array = writer.Nodes("RoutineBag", attr.RoutineBag.Count);
                foreach (PlayerRoutineInfo item in attr.RoutineBag)
                {
                    BattleModelFormatter.PlayerRoutineInfoTypeInfo.Write(array.Item(), item);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("RoutineBag", 0).Finish();
            }

            // CollectLv is written like toolItems, through its own TypeInfo, with no null check
            // here.
            CoreModelFormatter.CollectActionValueTypeInfo.Write(writer.Node("CollectLv"), attr.CollectLv);
            ObjectType.WriteString(writer.Node("LastMainNode"), attr.LastMainNode);
            ObjectType.WriteString(writer.Node("CurrMainNode"), attr.CurrMainNode);

            if (attr.AdventureEvents != null)
            {
                IDataArrayWriter array = writer.Nodes("AdventureEvents", attr.AdventureEvents.Count);
                foreach (PlayerAdventureEventItem item in attr.AdventureEvents)
                {
                    QuestModelFormatter.PlayerAdventureEventItemTypeInfo.Write(array.Item(), item);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("AdventureEvents", 0).Finish();
            }

            ObjectType.WriteInt32(writer.Node("AdventureEventStaminaLog"), attr.AdventureEventStaminaLog);

            if (attr.CurrAdventureEvent != null)
            {
                IDataArrayWriter array = writer.Nodes("CurrAdventureEvent", attr.CurrAdventureEvent.Count);
                foreach (string item in attr.CurrAdventureEvent)
                {
                    ObjectType.WriteString(array.Item(), item);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("CurrAdventureEvent", 0).Finish();
            }

            if (attr.quests != null)
            {
                IDataArrayWriter array = writer.Nodes("quests", attr.quests.Count);
                foreach (PlayerQuest item in attr.quests)
                {
                    QuestModelFormatter.PlayerQuestTypeInfo.Write(array.Item(), item);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("quests", 0).Finish();
            }

            if (attr.openPointDatas != null)
            {
                IDataArrayWriter array = writer.Nodes("openPointDatas", attr.openPointDatas.Count);
                foreach (Int2 item in attr.openPointDatas)
                {
                    CoreModelFormatter.Int2TypeInfo.Write(array.Item(), item);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("openPointDatas", 0).Finish();
            }

            if (attr.succeedOpen != null)
            {
                IDataArrayWriter array = writer.Nodes("succeedOpen", attr.succeedOpen.Count);
                foreach (string item in attr.succeedOpen)
                {
                    ObjectType.WriteString(array.Item(), item);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("succeedOpen", 0).Finish();
            }

            if (attr.redPointDatas != null)
            {
                IDataArrayWriter array = writer.Nodes("redPointDatas", attr.redPointDatas.Count);
                foreach (Int2 item in attr.redPointDatas)
                {
                    CoreModelFormatter.Int2TypeInfo.Write(array.Item(), item);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("redPointDatas", 0).Finish();
            }
        }

        /// <summary>
        /// Copies source into target, or into a new instance if target is null. Nested objects are
        /// copied by their own Clone, so the result shares no nested model objects with source.
        /// </summary>
        public static object CloneLoginBaseAttr(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // When source is null, target is ignored. The result is a new empty instance if
                // autoNew is true and null if it is false.
                return autoNew ? new LoginBaseAttr() : null;
            }

            LoginBaseAttr src = (LoginBaseAttr)source;
            // If a target is given, the same object is filled and returned, so any caller holding
            // a reference to it sees the new values.
            LoginBaseAttr dest = target != null ? (LoginBaseAttr)target : new LoginBaseAttr();
            dest.playerId = src.playerId;
            // Strings are copied by reference. They are immutable, so assigning a new string to
            // one side later does not change the other.
            dest.playerName = src.playerName;
            dest.mainRoleInfo = src.mainRoleInfo;
            dest.stamina = src.stamina;
            dest.maxStamina = src.maxStamina;
            dest.todayStamina = src.todayStamina;
            dest.MaxInventorySlot = src.MaxInventorySlot;
            dest.InventoryExtensionMax = src.InventoryExtensionMax;
            dest.TimberPileCount = src.TimberPileCount;
            // The target's list instance is kept and cleared before it is refilled, so the cloned
            // list stays the same object as before. Old elements are dropped, not merged. Clear
            // and foreach are called directly, so the target and source lists are expected to be
            // non-null.
            dest.roleBaseInfos.Clear();
            foreach (LoginRoleBaseInfo item in src.roleBaseInfos)
            {
                // Each element is cloned with a null target, so new element objects are made
                // rather than reusing the ones that were just cleared. autoNew is passed down to
                // the nested clone.
                dest.roleBaseInfos.Add((LoginRoleBaseInfo)CoreModelFormatter.LoginRoleBaseInfoTypeInfo.Clone(item, null, autoNew));
            }
            dest.onBattleRoles.Clear();
            foreach (string item in src.onBattleRoles)
            {
                // String elements are added as they are, with no nested clone, because strings
                // cannot be changed.
                dest.onBattleRoles.Add(item);
            }
            dest.moneyItem.Clear();
            foreach (PlayerInventoryItem item in src.moneyItem)
            {
                dest.moneyItem.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item, null, autoNew));
            }
            // toolItems is cloned with a null target, so the object dest held before is replaced,
            // not refilled.
            dest.toolItems = (ToolItems)EquipModelFormatter.ToolItemsTypeInfo.Clone(src.toolItems, null, autoNew);
            dest.isCharacterActive = src.isCharacterActive;
            dest.PlayerCharacters.Clear();
            foreach (string item in src.PlayerCharacters)
            {
                dest.PlayerCharacters.Add(item);
            }
            dest.RoutineBag.Clear();
            foreach (PlayerRoutineInfo item in src.RoutineBag)
            {
                dest.RoutineBag.Add((PlayerRoutineInfo)BattleModelFormatter.PlayerRoutineInfoTypeInfo.Clone(item, null, autoNew));
            }
            // CollectLv is replaced the same way as toolItems.
            dest.CollectLv = (CollectActionValue)CoreModelFormatter.CollectActionValueTypeInfo.Clone(src.CollectLv, null, autoNew);
            dest.LastMainNode = src.LastMainNode;
            dest.CurrMainNode = src.CurrMainNode;
            dest.AdventureEvents.Clear();
            foreach (PlayerAdventureEventItem item in src.AdventureEvents)
            {
                dest.AdventureEvents.Add((PlayerAdventureEventItem)QuestModelFormatter.PlayerAdventureEventItemTypeInfo.Clone(item, null, autoNew));
            }
            dest.AdventureEventStaminaLog = src.AdventureEventStaminaLog;
            dest.CurrAdventureEvent.Clear();
            foreach (string item in src.CurrAdventureEvent)
            {
                dest.CurrAdventureEvent.Add(item);
            }
            dest.quests.Clear();
            foreach (PlayerQuest item in src.quests)
            {
                dest.quests.Add((PlayerQuest)QuestModelFormatter.PlayerQuestTypeInfo.Clone(item, null, autoNew));
            }
            dest.openPointDatas.Clear();
            foreach (Int2 item in src.openPointDatas)
            {
                // Int2 elements go through Int2TypeInfo.Clone like the other nested elements, even
                // though they are small.
                dest.openPointDatas.Add((Int2)CoreModelFormatter.Int2TypeInfo.Clone(item, null, autoNew));
            }
            dest.succeedOpen.Clear();
            foreach (string item in src.succeedOpen)
            {
                dest.succeedOpen.Add(item);
            }
            dest.redPointDatas.Clear();
            foreach (Int2 item in src.redPointDatas)
            {
                dest.redPointDatas.Add((Int2)CoreModelFormatter.Int2TypeInfo.Clone(item, null, autoNew));
            }
            return dest;
        }

        /// <summary>
        /// Compares two instances field by field and stops at the first difference. Lists must
        /// match in length and element by element at the same index, so order matters.
        /// </summary>
        public static bool ObjectEqualsLoginBaseAttr(object obj1, object obj2)
        {
            LoginBaseAttr left = (LoginBaseAttr)obj1;
            LoginBaseAttr right = (LoginBaseAttr)obj2;
            // Two nulls are equal; exactly one null is unequal. A non-null argument of another
            // type throws at the cast before this check.
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }

            // Scalars and strings are checked first, before any list. String != in C# compares
            // contents, not references.
            if (left.playerId != right.playerId) return false;
            if (left.playerName != right.playerName) return false;
            if (left.mainRoleInfo != right.mainRoleInfo) return false;
            if (left.stamina != right.stamina) return false;
            if (left.maxStamina != right.maxStamina) return false;
            if (left.todayStamina != right.todayStamina) return false;
            if (left.MaxInventorySlot != right.MaxInventorySlot) return false;
            if (left.InventoryExtensionMax != right.InventoryExtensionMax) return false;
            if (left.TimberPileCount != right.TimberPileCount) return false;

            // Length is checked before the loop, so the indexer on right never goes past its end.
            // Both lists must be non-null, since Count is read without a check.
            if (left.roleBaseInfos.Count != right.roleBaseInfos.Count) return false;
            for (int i = 0; i < left.roleBaseInfos.Count; i++)
            {
                // Elements are compared by position, not as a set. For example, lists [A, B] and
                // [B, A] both have Count 2, but index 0 differs, so the result is false.
                if (!CoreModelFormatter.LoginRoleBaseInfoTypeInfo.ObjectEquals(left.roleBaseInfos[i], right.roleBaseInfos[i])) return false;
            }

            if (left.onBattleRoles.Count != right.onBattleRoles.Count) return false;
            for (int i = 0; i < left.onBattleRoles.Count; i++)
            {
                // String elements also use value comparison, so two equal strings held in
                // different instances still match.
                if (left.onBattleRoles[i] != right.onBattleRoles[i]) return false;
            }

            if (left.moneyItem.Count != right.moneyItem.Count) return false;
            for (int i = 0; i < left.moneyItem.Count; i++)
            {
                if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(left.moneyItem[i], right.moneyItem[i])) return false;
            }

            // Whether two null toolItems count as equal is decided by the nested ObjectEquals, not
            // here.
            if (!EquipModelFormatter.ToolItemsTypeInfo.ObjectEquals(left.toolItems, right.toolItems)) return false;
            if (left.isCharacterActive != right.isCharacterActive) return false;

            if (left.PlayerCharacters.Count != right.PlayerCharacters.Count) return false;
            for (int i = 0; i < left.PlayerCharacters.Count; i++)
            {
                if (left.PlayerCharacters[i] != right.PlayerCharacters[i]) return false;
            }

            if (left.RoutineBag.Count != right.RoutineBag.Count) return false;
            for (int i = 0; i < left.RoutineBag.Count; i++)
            {
                if (!BattleModelFormatter.PlayerRoutineInfoTypeInfo.ObjectEquals(left.RoutineBag[i], right.RoutineBag[i])) return false;
            }

            // CollectLv equality is likewise left to its own TypeInfo.
            if (!CoreModelFormatter.CollectActionValueTypeInfo.ObjectEquals(left.CollectLv, right.CollectLv)) return false;
            if (left.LastMainNode != right.LastMainNode) return false;
            if (left.CurrMainNode != right.CurrMainNode) return false;

            if (left.AdventureEvents.Count != right.AdventureEvents.Count) return false;
            for (int i = 0; i < left.AdventureEvents.Count; i++)
            {
                if (!QuestModelFormatter.PlayerAdventureEventItemTypeInfo.ObjectEquals(left.AdventureEvents[i], right.AdventureEvents[i])) return false;
            }

            if (left.AdventureEventStaminaLog != right.AdventureEventStaminaLog) return false;

            if (left.CurrAdventureEvent.Count != right.CurrAdventureEvent.Count) return false;
            for (int i = 0; i < left.CurrAdventureEvent.Count; i++)
            {
                if (left.CurrAdventureEvent[i] != right.CurrAdventureEvent[i]) return false;
            }

            if (left.quests.Count != right.quests.Count) return false;
            for (int i = 0; i < left.quests.Count; i++)
            {
                if (!QuestModelFormatter.PlayerQuestTypeInfo.ObjectEquals(left.quests[i], right.quests[i])) return false;
            }

            if (left.openPointDatas.Count != right.openPointDatas.Count) return false;
            for (int i = 0; i < left.openPointDatas.Count; i++)
            {
                if (!CoreModelFormatter.Int2TypeInfo.ObjectEquals(left.openPointDatas[i], right.openPointDatas[i])) return false;
            }

            if (left.succeedOpen.Count != right.succeedOpen.Count) return false;
            for (int i = 0; i < left.succeedOpen.Count; i++)
            {
                if (left.succeedOpen[i] != right.succeedOpen[i]) return false;
            }

            if (left.redPointDatas.Count != right.redPointDatas.Count) return false;
            for (int i = 0; i < left.redPointDatas.Count; i++)
            {
                if (!CoreModelFormatter.Int2TypeInfo.ObjectEquals(left.redPointDatas[i], right.redPointDatas[i])) return false;
            }

            // Reached only when every scalar, nested object and list element matched.
            return true;
        }

        /// <summary>
        /// Passes each field through the exchange under its name, with its current value, and
        /// stores the result back in the field. A null object is skipped.
        /// </summary>
        public static void ExchangeLoginBaseAttr(object obj, IExchange ex)
        {
            LoginBaseAttr attr = (LoginBaseAttr)obj;
            if (attr == null)
            {
                return;
            }

            // Exchange returns object, and casts such as (long) or (int) unbox it. In C#, unboxing
            // requires the boxed value to be exactly that type, so a boxed int returned for
            // playerId would throw InvalidCastException.
            attr.playerId = (long)ex.Exchange("playerId", attr.playerId);
            attr.playerName = (string)ex.Exchange("playerName", attr.playerName);
            attr.mainRoleInfo = (string)ex.Exchange("mainRoleInfo", attr.mainRoleInfo);
            attr.stamina = (int)ex.Exchange("stamina", attr.stamina);
            attr.maxStamina = (int)ex.Exchange("maxStamina", attr.maxStamina);
            attr.todayStamina = (int)ex.Exchange("todayStamina", attr.todayStamina);
            attr.MaxInventorySlot = (int)ex.Exchange("MaxInventorySlot", attr.MaxInventorySlot);
            attr.InventoryExtensionMax = (int)ex.Exchange("InventoryExtensionMax", attr.InventoryExtensionMax);
            attr.TimberPileCount = (int)ex.Exchange("TimberPileCount", attr.TimberPileCount);
            // The whole list reference is replaced by what Exchange returns; the list is not
            // cleared and refilled as Clone does. The field ends up holding whatever instance
            // comes back.
            attr.roleBaseInfos = (List<LoginRoleBaseInfo>)ex.Exchange("roleBaseInfos", attr.roleBaseInfos);
            attr.onBattleRoles = (List<string>)ex.Exchange("onBattleRoles", attr.onBattleRoles);
            attr.moneyItem = (List<PlayerInventoryItem>)ex.Exchange("moneyItem", attr.moneyItem);
            // Reference fields take the returned object after a cast, which accepts null and
            // throws if the object is of another type.
            attr.toolItems = (ToolItems)ex.Exchange("toolItems", attr.toolItems);
            attr.isCharacterActive = (bool)ex.Exchange("isCharacterActive", attr.isCharacterActive);
            attr.PlayerCharacters = (List<string>)ex.Exchange("PlayerCharacters", attr.PlayerCharacters);
            attr.RoutineBag = (List<PlayerRoutineInfo>)ex.Exchange("RoutineBag", attr.RoutineBag);
            attr.CollectLv = (CollectActionValue)ex.Exchange("CollectLv", attr.CollectLv);
            attr.LastMainNode = (string)ex.Exchange("LastMainNode", attr.LastMainNode);
            attr.CurrMainNode = (string)ex.Exchange("CurrMainNode", attr.CurrMainNode);
            attr.AdventureEvents = (List<PlayerAdventureEventItem>)ex.Exchange("AdventureEvents", attr.AdventureEvents);
            attr.AdventureEventStaminaLog = (int)ex.Exchange("AdventureEventStaminaLog", attr.AdventureEventStaminaLog);
            attr.CurrAdventureEvent = (List<string>)ex.Exchange("CurrAdventureEvent", attr.CurrAdventureEvent);
            attr.quests = (List<PlayerQuest>)ex.Exchange("quests", attr.quests);
            attr.openPointDatas = (List<Int2>)ex.Exchange("openPointDatas", attr.openPointDatas);
            attr.succeedOpen = (List<string>)ex.Exchange("succeedOpen", attr.succeedOpen);
            // The last field exchanged, redPointDatas, follows the same order as in Read, Write
            // and Clone.
            attr.redPointDatas = (List<Int2>)ex.Exchange("redPointDatas", attr.redPointDatas);
        }

    }

    /// <summary>
    /// Holds a player's current map name, its nested map data and the dead back position string,
    /// with the same five static handlers as LoginBaseAttr but no list fields.
    /// </summary>
    public class LoginBaseMap
    {
        public long playerId;
        public string currentMap;
        public PlayerMapData currentMapData;
        public string deadBackPos;

        /// <summary>
        /// Leaves playerId at zero and the two strings and currentMapData null.
        /// </summary>
        public LoginBaseMap()
        {
        }

        /// <summary>
        /// Builds a new instance and reads the four fields by node name. currentMapData goes
        /// through MapModelFormatter.PlayerMapDataTypeInfo and is cast back.
        /// </summary>
        public static object ReadLoginBaseMap(IDataReader reader)
        {
            LoginBaseMap map = new LoginBaseMap();
            map.playerId = ObjectType.ReadInt64(reader.Node("playerId"));
            map.currentMap = ObjectType.ReadString(reader.Node("currentMap"));
            map.currentMapData = (PlayerMapData)MapModelFormatter.PlayerMapDataTypeInfo.Read(reader.Node("currentMapData"));
            map.deadBackPos = ObjectType.ReadString(reader.Node("deadBackPos"));
            return map;
        }

        /// <summary>
        /// A null value writes nothing. currentMapData is handed to the nested writer without a
        /// null check.
        /// </summary>
        public static void WriteLoginBaseMap(IDataWriter writer, object value)
        {
            LoginBaseMap map = (LoginBaseMap)value;
            if (map == null)
            {
                return;
            }

            ObjectType.WriteInt64(writer.Node("playerId"), map.playerId);
            ObjectType.WriteString(writer.Node("currentMap"), map.currentMap);
            MapModelFormatter.PlayerMapDataTypeInfo.Write(writer.Node("currentMapData"), map.currentMapData);
            ObjectType.WriteString(writer.Node("deadBackPos"), map.deadBackPos);
        }

        /// <summary>
        /// Follows the same rules as CloneLoginBaseAttr: a null source gives a new empty instance
        /// or null depending on autoNew, and a given target is filled and returned.
        /// </summary>
        public static object CloneLoginBaseMap(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new LoginBaseMap() : null;
            }

            LoginBaseMap src = (LoginBaseMap)source;
            LoginBaseMap dest = target != null ? (LoginBaseMap)target : new LoginBaseMap();
            dest.playerId = src.playerId;
            dest.currentMap = src.currentMap;
            // currentMapData is cloned with a null target, so dest gets a new map data object
            // instead of refilling the one it held.
            dest.currentMapData = (PlayerMapData)MapModelFormatter.PlayerMapDataTypeInfo.Clone(src.currentMapData, null, autoNew);
            dest.deadBackPos = src.deadBackPos;
            return dest;
        }

        /// <summary>
        /// Two nulls are equal and exactly one null is unequal. Otherwise the id and the two
        /// strings are compared by value, and the map data by its own ObjectEquals.
        /// </summary>
        public static bool ObjectEqualsLoginBaseMap(object obj1, object obj2)
        {
            LoginBaseMap left = (LoginBaseMap)obj1;
            LoginBaseMap right = (LoginBaseMap)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }

            if (left.playerId != right.playerId) return false;
            if (left.currentMap != right.currentMap) return false;
            if (!MapModelFormatter.PlayerMapDataTypeInfo.ObjectEquals(left.currentMapData, right.currentMapData)) return false;
            if (left.deadBackPos != right.deadBackPos) return false;
            return true;
        }

        /// <summary>
        /// Exchanges the four fields in declaration order. The (long) unboxing on playerId needs a
        /// boxed long back from the exchange.
        /// </summary>
        public static void ExchangeLoginBaseMap(object obj, IExchange ex)
        {
            LoginBaseMap map = (LoginBaseMap)obj;
            if (map == null)
            {
                return;
            }

            map.playerId = (long)ex.Exchange("playerId", map.playerId);
            map.currentMap = (string)ex.Exchange("currentMap", map.currentMap);
            map.currentMapData = (PlayerMapData)ex.Exchange("currentMapData", map.currentMapData);
            map.deadBackPos = (string)ex.Exchange("deadBackPos", map.deadBackPos);
        }

    }

}
