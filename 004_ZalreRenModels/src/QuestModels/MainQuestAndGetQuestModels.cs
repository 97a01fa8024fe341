/*
 * Defines quest-related data classes that keep their values in public fields, each with the same
 * five static routines: read an instance from an IDataReader, write it to an IDataWriter, copy it
 * into a new or existing instance, compare two instances field by field, and pass each field
 * through an IExchange. Each routine handles its instance as a plain Object and casts it to its
 * own class, so the signatures match the Read, Write, Clone and ObjectEquals calls this file makes
 * on the KeyValue and PlayerQuest type-info objects. The Get...Object methods use string fields as
 * lookup keys and resolve them through DataStorage. List fields hand each element to the type-info
 * object of its element type, so KeyValue and PlayerQuest items are read, written, cloned and
 * compared outside these classes.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.CityModel;

namespace ZalreRen.Models.QuestModels
{
    /// <summary>
    /// Four plain values, each stored under a node named exactly like its field; every routine
    /// below touches them in the order Name, Group, SortId, ListId.
    /// </summary>
    public class MainQuestMenuInfo
    {
        public String Name;
        public Int32 Group;
        public Int32 SortId;
        public Int32 ListId;


        #region Type Info Operate

        /// <summary>
        /// Builds a fresh instance and fills each field from the node of the same name, so nothing
        /// carries over from any earlier object; the caller casts the returned Object back.
        /// </summary>
        public static Object ReadMainQuestMenuInfo(IDataReader reader)
        {
            MainQuestMenuInfo _obj = new MainQuestMenuInfo();

            _obj.Name = ObjectType.ReadString(reader.Node("Name"));
            _obj.Group = ObjectType.ReadInt32(reader.Node("Group"));
            _obj.SortId = ObjectType.ReadInt32(reader.Node("SortId"));
            _obj.ListId = ObjectType.ReadInt32(reader.Node("ListId"));

            return _obj;
        }

        /// <summary>
        /// A null value writes no nodes at all, so the output for null is empty rather than a set
        /// of default fields. The cast comes first: a value of another class throws
        /// InvalidCastException, while null passes the cast and reaches the early return.
        /// </summary>
        public static void WriteMainQuestMenuInfo(IDataWriter writer, Object value)
        {
            MainQuestMenuInfo _obj = (MainQuestMenuInfo)value;
            if (_obj == null) return;

            ObjectType.WriteString(writer.Node("Name"), _obj.Name);
            ObjectType.WriteInt32(writer.Node("Group"), _obj.Group);
            ObjectType.WriteInt32(writer.Node("SortId"), _obj.SortId);
            ObjectType.WriteInt32(writer.Node("ListId"), _obj.ListId);

        }

        /// <summary>
        /// With a null source, autoNew chooses between a new default instance and null. Otherwise
        /// the fields are copied onto target when one is given, so the caller's object is
        /// overwritten in place and returned, or onto a new instance when target is null. Example:
        /// Clone(a, b, false) sets b.Name to a.Name and the three ints likewise, and returns b
        /// itself.
        /// </summary>
        public static Object CloneMainQuestMenuInfo(Object source, Object target, Boolean autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new MainQuestMenuInfo();
                }
                else
                {
                    return null;
                }
            }

            MainQuestMenuInfo _source = (MainQuestMenuInfo)source;
            // Reusing target keeps the caller's reference valid; only the four fields below are
            // replaced on it.
            MainQuestMenuInfo _obj = target == null ? new MainQuestMenuInfo() : (MainQuestMenuInfo)target;

            // Strings are immutable, so sharing the reference gives the copy its own value in
            // effect.
            _obj.Name = _source.Name;
            _obj.Group = _source.Group;
            _obj.SortId = _source.SortId;
            _obj.ListId = _source.ListId;

            return _obj;
        }

        /// <summary>
        /// Two nulls count as equal and a single null as unequal; otherwise fields are compared in
        /// declared order and the first difference returns false. Both arguments are cast, so an
        /// object of another class throws instead of giving false.
        /// </summary>
        public static Boolean ObjectEqualsMainQuestMenuInfo(Object obj1, Object obj2)
        {
            var _lobj = (MainQuestMenuInfo)obj1;
            var _robj = (MainQuestMenuInfo)obj2;
            if (_lobj == null && _robj == null)
            {
                return true;
            }
            else if (_lobj == null || _robj == null)
            {
                return false;
            }

            // The string != operator compares by value, ordinally and case-sensitively: "Main" and
            // "main" differ, and null differs from an empty string.
            if (_lobj.Name != _robj.Name)
            {
                return false;
            }
            if (_lobj.Group != _robj.Group)
            {
                return false;
            }
            if (_lobj.SortId != _robj.SortId)
            {
                return false;
            }
            if (_lobj.ListId != _robj.ListId)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each field is handed to the exchange under its own name together with its current value,
        /// and whatever comes back is stored, so the exchange can either keep or replace the value.
        /// A null object is skipped.
        /// </summary>
        public static void ExchangeMainQuestMenuInfo(Object obj, IExchange ex)
        {
            MainQuestMenuInfo _obj = (MainQuestMenuInfo)obj;
            if (_obj == null) return;

            _obj.Name = (String)ex.Exchange("Name", _obj.Name);
            // Unboxing to Int32 requires the exchange to return a boxed Int32; a null or any other
            // type here throws.
            _obj.Group = (Int32)ex.Exchange("Group", _obj.Group);
            _obj.SortId = (Int32)ex.Exchange("SortId", _obj.SortId);
            _obj.ListId = (Int32)ex.Exchange("ListId", _obj.ListId);

        }
        #endregion

    }
}

namespace ZalreRen.Models.QuestModels
{
    /// <summary>
    /// Adds one string field, NextQuest, to QuestExInfo; the routines below read, write, copy,
    /// compare and exchange only that field, not any members inherited from QuestExInfo.
    /// </summary>
    public class MainQuestExInfo : QuestExInfo
    {
        public String NextQuest;

        #region Custom Functions


        /// <summary>
        /// Looks up the NextQuest key in DataStorage as a QuestInfo; the as cast yields null when
        /// the lookup returns null or an object of another type, so callers must check the result.
        /// </summary>
        public QuestInfo GetNextQuestObject()
        {
            return DataStorage.GetObject(NextQuest, typeof(QuestInfo)) as QuestInfo;
        }

        #endregion


        #region Type Info Operate

        /// <summary>
        /// Only the NextQuest node is read, into a new instance.
        /// </summary>
        public static Object ReadMainQuestExInfo(IDataReader reader)
        {
            MainQuestExInfo _obj = new MainQuestExInfo();

            _obj.NextQuest = ObjectType.ReadString(reader.Node("NextQuest"));

            return _obj;
        }

        /// <summary>
        /// A null value writes nothing; otherwise exactly one NextQuest node is written.
        /// </summary>
        public static void WriteMainQuestExInfo(IDataWriter writer, Object value)
        {
            MainQuestExInfo _obj = (MainQuestExInfo)value;
            if (_obj == null) return;

            ObjectType.WriteString(writer.Node("NextQuest"), _obj.NextQuest);

        }

        /// <summary>
        /// Same null-source and target rules as the other Clone routines; when target is an
        /// existing MainQuestExInfo only its NextQuest is overwritten, so any inherited state on it
        /// stays as it was.
        /// </summary>
        public static Object CloneMainQuestExInfo(Object source, Object target, Boolean autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new MainQuestExInfo();
                }
                else
                {
                    return null;
                }
            }

            MainQuestExInfo _source = (MainQuestExInfo)source;
            MainQuestExInfo _obj = target == null ? new MainQuestExInfo() : (MainQuestExInfo)target;

            _obj.NextQuest = _source.NextQuest;

            return _obj;
        }

        /// <summary>
        /// The result depends on NextQuest alone, so two objects that differ only in inherited
        /// fields compare equal here.
        /// </summary>
        public static Boolean ObjectEqualsMainQuestExInfo(Object obj1, Object obj2)
        {
            var _lobj = (MainQuestExInfo)obj1;
            var _robj = (MainQuestExInfo)obj2;
            if (_lobj == null && _robj == null)
            {
                return true;
            }
            else if (_lobj == null || _robj == null)
            {
                return false;
            }

            if (_lobj.NextQuest != _robj.NextQuest)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// One exchange call for NextQuest; a null object is ignored.
        /// </summary>
        public static void ExchangeMainQuestExInfo(Object obj, IExchange ex)
        {
            MainQuestExInfo _obj = (MainQuestExInfo)obj;
            if (_obj == null) return;

            _obj.NextQuest = (String)ex.Exchange("NextQuest", _obj.NextQuest);

        }
        #endregion

    }
}

namespace ZalreRen.Models.QuestModels
{
    /// <summary>
    /// Holds one quest key string; GetQuestObject resolves it to a QuestInfo.
    /// </summary>
    public class GetQuest
    {
        public String Quest;


        #region Custom Functions


        /// <summary>
        /// Returns null when DataStorage gives back nothing or an object that is not a QuestInfo,
        /// because of the as cast.
        /// </summary>
        public QuestInfo GetQuestObject()
        {
            return DataStorage.GetObject(Quest, typeof(QuestInfo)) as QuestInfo;
        }

        #endregion


        #region Type Info Operate

        /// <summary>
        /// Reads only the Quest node into a fresh instance.
        /// </summary>
        public static  Object ReadGetQuest(IDataReader reader)
        {
            GetQuest _obj = new GetQuest();

            _obj.Quest = ObjectType.ReadString(reader.Node("Quest"));

            return _obj;
        }

        public  static void WriteGetQuest(IDataWriter writer, Object value)
        {
            GetQuest _obj = (GetQuest)value;
            if (_obj == null) return;

            ObjectType.WriteString(writer.Node("Quest"), _obj.Quest);

        }

        /// <summary>
        /// Copies Quest onto target or a new instance; a null source yields a new empty GetQuest
        /// only when autoNew is true, and null otherwise.
        /// </summary>
        public static  Object CloneGetQuest(Object source, Object target, Boolean autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new GetQuest();
                }
                else
                {
                    return null;
                }
            }

            GetQuest _source = (GetQuest)source;
            GetQuest _obj = target == null ? new GetQuest() : (GetQuest)target;

            _obj.Quest = _source.Quest;

            return _obj;
        }

        /// <summary>
        /// Two non-null instances are equal exactly when their Quest strings match by ordinal value
        /// comparison.
        /// </summary>
        public static  Boolean ObjectEqualsGetQuest(Object obj1, Object obj2)
        {
            var _lobj = (GetQuest)obj1;
            var _robj = (GetQuest)obj2;
            if (_lobj == null && _robj == null)
            {
                return true;
            }
            else if (_lobj == null || _robj == null)
            {
                return false;
            }

            if (_lobj.Quest != _robj.Quest)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Stores whatever the exchange returns for Quest; a null return is stored as null, while
        /// any non-string return makes the cast throw.
        /// </summary>
        public static  void ExchangeGetQuest(Object obj, IExchange ex)
        {
            GetQuest _obj = (GetQuest)obj;
            if (_obj == null) return;

            _obj.Quest = (String)ex.Exchange("Quest", _obj.Quest);

        }
        #endregion

    }
}

namespace ZalreRen.Models.QuestModels
{
    /// <summary>
    /// Carries no fields, so every routine below only creates, casts or returns instances.
    /// </summary>
    public class GetQuestResult
    {
        #region Type Info Operate

        /// <summary>
        /// Nothing is read from the reader; a new empty instance is returned each time.
        /// </summary>
        public static Object ReadGetQuestResult(IDataReader reader)
        {
            GetQuestResult _obj = new GetQuestResult();

            return _obj;
        }

        /// <summary>
        /// Writes nothing in either case; the cast still throws when value is of another class.
        /// </summary>
        public static void WriteGetQuestResult(IDataWriter writer, Object value)
        {
            GetQuestResult _obj = (GetQuestResult)value;
            if (_obj == null) return;

        }

        /// <summary>
        /// The source cast is the only check here: a wrong-typed source throws, and otherwise
        /// target, or a new instance when target is null, is returned unchanged.
        /// </summary>
        public static Object CloneGetQuestResult(Object source, Object target, Boolean autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new GetQuestResult();
                }
                else
                {
                    return null;
                }
            }

            GetQuestResult _source = (GetQuestResult)source;
            GetQuestResult _obj = target == null ? new GetQuestResult() : (GetQuestResult)target;

            return _obj;
        }

        /// <summary>
        /// Any two non-null instances are equal because there are no fields to compare; only a
        /// single null makes the result false.
        /// </summary>
        public static Boolean ObjectEqualsGetQuestResult(Object obj1, Object obj2)
        {
            var _lobj = (GetQuestResult)obj1;
            var _robj = (GetQuestResult)obj2;
            if (_lobj == null && _robj == null)
            {
                return true;
            }
            else if (_lobj == null || _robj == null)
            {
                return false;
            }


            return true;
        }

        /// <summary>
        /// There are no fields to exchange, so the exchange object is never used.
        /// </summary>
        public static void ExchangeGetQuestResult(Object obj, IExchange ex)
        {
            GetQuestResult _obj = (GetQuestResult)obj;
            if (_obj == null) return;

        }
        #endregion

    }
}

namespace ZalreRen.Models.QuestModels
{
    /// <summary>
    /// Keeps a lookup key for an AdventureEventInfo in Info together with two integers, Count and
    /// LastAp.
    /// </summary>
    public class PlayerAdventureEventItem
    {
        public String Info;
        public Int32 Count;
        public Int32 LastAp;


        #region Custom Functions


        /// <summary>
        /// Resolves Info through DataStorage; the result is null when nothing comes back or the
        /// object is not an AdventureEventInfo.
        /// </summary>
        public AdventureEventInfo GetInfoObject()
        {
            return DataStorage.GetObject(Info, typeof(AdventureEventInfo)) as AdventureEventInfo;
        }

        #endregion


        #region Type Info Operate

        /// <summary>
        /// Fills Info, Count and LastAp from the nodes of the same names into a new instance.
        /// </summary>
        public static Object ReadPlayerAdventureEventItem(IDataReader reader)
        {
            PlayerAdventureEventItem _obj = new PlayerAdventureEventItem();

            _obj.Info = ObjectType.ReadString(reader.Node("Info"));
            _obj.Count = ObjectType.ReadInt32(reader.Node("Count"));
            _obj.LastAp = ObjectType.ReadInt32(reader.Node("LastAp"));

            return _obj;
        }

        /// <summary>
        /// A null value writes no nodes; otherwise three nodes are written, one per field.
        /// </summary>
        public static void WritePlayerAdventureEventItem(IDataWriter writer, Object value)
        {
            PlayerAdventureEventItem _obj = (PlayerAdventureEventItem)value;
            if (_obj == null) return;

            ObjectType.WriteString(writer.Node("Info"), _obj.Info);
            ObjectType.WriteInt32(writer.Node("Count"), _obj.Count);
            ObjectType.WriteInt32(writer.Node("LastAp"), _obj.LastAp);

        }

        /// <summary>
        /// Same clone rules as the other classes; all three fields are overwritten on target when
        /// one is given.
        /// </summary>
        public static Object ClonePlayerAdventureEventItem(Object source, Object target, Boolean autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new PlayerAdventureEventItem();
                }
                else
                {
                    return null;
                }
            }

            PlayerAdventureEventItem _source = (PlayerAdventureEventItem)source;
            PlayerAdventureEventItem _obj = target == null ? new PlayerAdventureEventItem() : (PlayerAdventureEventItem)target;

            _obj.Info = _source.Info;
            _obj.Count = _source.Count;
            _obj.LastAp = _source.LastAp;

            return _obj;
        }

        /// <summary>
        /// Compares Info by string value, then Count and LastAp exactly. Example: {"x", 2, 5}
        /// against {"x", 2, 6} passes the first two checks and returns false at LastAp.
        /// </summary>
        public static Boolean ObjectEqualsPlayerAdventureEventItem(Object obj1, Object obj2)
        {
            var _lobj = (PlayerAdventureEventItem)obj1;
            var _robj = (PlayerAdventureEventItem)obj2;
            if (_lobj == null && _robj == null)
            {
                return true;
            }
            else if (_lobj == null || _robj == null)
            {
                return false;
            }

            if (_lobj.Info != _robj.Info)
            {
                return false;
            }
            if (_lobj.Count != _robj.Count)
            {
                return false;
            }
            if (_lobj.LastAp != _robj.LastAp)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Count and LastAp must come back from the exchange as boxed Int32 values, or the unboxing
        /// cast throws.
        /// </summary>
        public static void ExchangePlayerAdventureEventItem(Object obj, IExchange ex)
        {
            PlayerAdventureEventItem _obj = (PlayerAdventureEventItem)obj;
            if (_obj == null) return;

            _obj.Info = (String)ex.Exchange("Info", _obj.Info);
            _obj.Count = (Int32)ex.Exchange("Count", _obj.Count);
            _obj.LastAp = (Int32)ex.Exchange("LastAp", _obj.LastAp);

        }
        #endregion

    }
}

namespace ZalreRen.Models.QuestModels
{
    /// <summary>
    /// Groups three KeyValue lists around an integer Type; each list starts empty, so a new or
    /// freshly read instance never holds a null list.
    /// </summary>
    public class KeyValueSwitchGroupInfo
    {
        /// <summary>
        /// Initialized here so that Read, Clone and equality can add to or count the list without
        /// creating it first.
        /// </summary>
        public List<KeyValue> Listeners = new List<KeyValue>();
        public Int32 Type;
        public List<KeyValue> Conform = new List<KeyValue>();
        public List<KeyValue> UnConform = new List<KeyValue>();

        #region Type Info Operate

        /// <summary>
        /// Each list is rebuilt from the nodes under its name: one KeyValue per node, read by the
        /// KeyValue type-info object and appended in node order, so an empty group leaves the list
        /// empty.
        /// </summary>
        public static Object ReadKeyValueSwitchGroupInfo(IDataReader reader)
        {
            KeyValueSwitchGroupInfo _obj = new KeyValueSwitchGroupInfo();

            foreach(var item in reader.Nodes("Listeners"))
            {
				// The returned Object is cast to KeyValue, so the type-info reader must produce
				// that class or the cast throws.
				_obj.Listeners.Add((KeyValue)CoreModels.CoreModelFormatter.KeyValueTypeInfo.Read(item));
            }
            _obj.Type = ObjectType.ReadInt32(reader.Node("Type"));
            foreach(var item in reader.Nodes("Conform"))
            {
				_obj.Conform.Add((KeyValue)CoreModels.CoreModelFormatter.KeyValueTypeInfo.Read(item));
            }
            foreach(var item in reader.Nodes("UnConform"))
            {
				_obj.UnConform.Add((KeyValue)CoreModels.CoreModelFormatter.KeyValueTypeInfo.Read(item));
            }

            return _obj;
        }

        /// <summary>
        /// Each list is written as a node group: the group is opened with the list's Count, each
        /// element is written into the slot that Item() returns, and Finish closes the group. A
        /// null list still writes a group with count zero, so reading it back gives an empty list
        /// rather than null.
        /// </summary>
        public static void WriteKeyValueSwitchGroupInfo(IDataWriter writer, Object value)
        {
            KeyValueSwitchGroupInfo _obj = (KeyValueSwitchGroupInfo)value;
            if (_obj == null) return;

            if (_obj.Listeners != null)
			{
				
                // The declared count and the number of Item calls both come from the same list, so
                // the declared size matches the number of elements written.
                var _items = writer.Nodes("Listeners", _obj.Listeners.Count);
                foreach (KeyValue item in _obj.Listeners)
                {
                    CoreModels.CoreModelFormatter.KeyValueTypeInfo.Write(_items.Item(), item);
                }
                _items.Finish();
            }
            else
            {
                // Opening and finishing an empty group makes the same calls as the non-null branch
                // does for an empty list, so null and empty lists produce identical output.
                writer.Nodes("Listeners", 0).Finish();
            }

            // Type is written between Listeners and Conform, in the same order the fields are
            // declared and read.
            ObjectType.WriteInt32(writer.Node("Type"), _obj.Type);
            if (_obj.Conform != null)
			{
				
                var _items = writer.Nodes("Conform", _obj.Conform.Count);
                foreach (KeyValue item in _obj.Conform)
                {
                    CoreModels.CoreModelFormatter.KeyValueTypeInfo.Write(_items.Item(), item);
                }
                _items.Finish();
            }
            else
            {
                writer.Nodes("Conform", 0).Finish();
            }

            if (_obj.UnConform != null)
			{
				
                var _items = writer.Nodes("UnConform", _obj.UnConform.Count);
                foreach (KeyValue item in _obj.UnConform)
                {
                    CoreModels.CoreModelFormatter.KeyValueTypeInfo.Write(_items.Item(), item);
                }
                _items.Finish();
            }
            else
            {
                writer.Nodes("UnConform", 0).Finish();
            }

        }

        /// <summary>
        /// Each target list is cleared and refilled with what the KeyValue type-info Clone returns
        /// for each source item given a null target, keeping the source order. autoNew is passed
        /// down, so a null item becomes a new KeyValue when autoNew is true and stays null when
        /// false. Example: source Conform [k1, null] with autoNew false gives [clone of k1, null].
        /// </summary>
        public static Object CloneKeyValueSwitchGroupInfo(Object source, Object target, Boolean autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new KeyValueSwitchGroupInfo();
                }
                else
                {
                    return null;
                }
            }

            KeyValueSwitchGroupInfo _source = (KeyValueSwitchGroupInfo)source;
            KeyValueSwitchGroupInfo _obj = target == null ? new KeyValueSwitchGroupInfo() : (KeyValueSwitchGroupInfo)target;

            // Clearing first matters when target is an existing instance; without it the source
            // items would be appended after the old ones.
            _obj.Listeners.Clear();
            foreach (KeyValue item in _source.Listeners)
            {
				_obj.Listeners.Add((KeyValue)CoreModels.CoreModelFormatter.KeyValueTypeInfo.Clone(item, null, autoNew));
            }
            // Type is a plain int and is copied directly.
            _obj.Type = _source.Type;
            _obj.Conform.Clear();
            foreach (KeyValue item in _source.Conform)
            {
				_obj.Conform.Add((KeyValue)CoreModels.CoreModelFormatter.KeyValueTypeInfo.Clone(item, null, autoNew));
            }
            _obj.UnConform.Clear();
            foreach (KeyValue item in _source.UnConform)
            {
				_obj.UnConform.Add((KeyValue)CoreModels.CoreModelFormatter.KeyValueTypeInfo.Clone(item, null, autoNew));
            }

            return _obj;
        }

        /// <summary>
        /// Lists must have equal counts and equal items at each index, checked through the KeyValue
        /// type-info equality, so the same items in a different order compare unequal. Example:
        /// Conform [a, b] against [b, a] has matching counts but fails at index 0. Checks run in
        /// field order and stop at the first difference.
        /// </summary>
        public static Boolean ObjectEqualsKeyValueSwitchGroupInfo(Object obj1, Object obj2)
        {
            var _lobj = (KeyValueSwitchGroupInfo)obj1;
            var _robj = (KeyValueSwitchGroupInfo)obj2;
            if (_lobj == null && _robj == null)
            {
                return true;
            }
            else if (_lobj == null || _robj == null)
            {
                return false;
            }

            // Comparing counts first keeps the index loop from reading past the end of the shorter
            // list.
            if (_lobj.Listeners.Count != _robj.Listeners.Count)
            {
                return false;
            }
            for (int i = 0; i < _lobj.Listeners.Count; i++)
            {
                if (!CoreModels.CoreModelFormatter.KeyValueTypeInfo.ObjectEquals(_lobj.Listeners[i], _robj.Listeners[i]))
                {
                    return false;
                }
            }
            if (_lobj.Type != _robj.Type)
            {
                return false;
            }
            if (_lobj.Conform.Count != _robj.Conform.Count)
            {
                return false;
            }
            for (int i = 0; i < _lobj.Conform.Count; i++)
            {
                if (!CoreModels.CoreModelFormatter.KeyValueTypeInfo.ObjectEquals(_lobj.Conform[i], _robj.Conform[i]))
                {
                    return false;
                }
            }
            if (_lobj.UnConform.Count != _robj.UnConform.Count)
            {
                return false;
            }
            for (int i = 0; i < _lobj.UnConform.Count; i++)
            {
                if (!CoreModels.CoreModelFormatter.KeyValueTypeInfo.ObjectEquals(_lobj.UnConform[i], _robj.UnConform[i]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The exchange receives each list object itself and may hand back the same list or another
        /// one; the returned list replaces the field.
        /// </summary>
        public static void ExchangeKeyValueSwitchGroupInfo(Object obj, IExchange ex)
        {
            KeyValueSwitchGroupInfo _obj = (KeyValueSwitchGroupInfo)obj;
            if (_obj == null) return;

            _obj.Listeners = (List<KeyValue>)ex.Exchange("Listeners", _obj.Listeners);
            _obj.Type = (Int32)ex.Exchange("Type", _obj.Type);
            _obj.Conform = (List<KeyValue>)ex.Exchange("Conform", _obj.Conform);
            _obj.UnConform = (List<KeyValue>)ex.Exchange("UnConform", _obj.UnConform);

        }
        #endregion

    }
}

namespace ZalreRen.Models.QuestModels
{
    /// <summary>
    /// Wraps a list of PlayerQuest objects that starts empty; work on each element is handed to the
    /// PlayerQuest type-info object of QuestModelFormatter.
    /// </summary>
    public class GenQuestsResult
    {
        public List<PlayerQuest> Quests = new List<PlayerQuest>();

        #region Type Info Operate

        /// <summary>
        /// Appends one PlayerQuest per node under Quests, in node order.
        /// </summary>
        public static Object ReadGenQuestsResult(IDataReader reader)
        {
            GenQuestsResult _obj = new GenQuestsResult();

            foreach(var item in reader.Nodes("Quests"))
            {
				_obj.Quests.Add((PlayerQuest)QuestModelFormatter.PlayerQuestTypeInfo.Read(item));
            }

            return _obj;
        }

        /// <summary>
        /// A null Quests list writes a zero-count group, the same calls as an empty list makes, so
        /// both read back as an empty list.
        /// </summary>
        public static void WriteGenQuestsResult(IDataWriter writer, Object value)
        {
            GenQuestsResult _obj = (GenQuestsResult)value;
            if (_obj == null) return;

            if (_obj.Quests != null)
			{
				
                var _items = writer.Nodes("Quests", _obj.Quests.Count);
                foreach (PlayerQuest item in _obj.Quests)
                {
                    QuestModelFormatter.PlayerQuestTypeInfo.Write(_items.Item(), item);
                }
                _items.Finish();
            }
            else
            {
                writer.Nodes("Quests", 0).Finish();
            }

        }

        /// <summary>
        /// Clears Quests on the target first, then appends the PlayerQuest type-info clone of each
        /// source item; autoNew is forwarded, so null items become new PlayerQuest instances only
        /// when it is true.
        /// </summary>
        public static Object CloneGenQuestsResult(Object source, Object target, Boolean autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new GenQuestsResult();
                }
                else
                {
                    return null;
                }
            }

            GenQuestsResult _source = (GenQuestsResult)source;
            GenQuestsResult _obj = target == null ? new GenQuestsResult() : (GenQuestsResult)target;

            _obj.Quests.Clear();
            foreach (PlayerQuest item in _source.Quests)
            {
				_obj.Quests.Add((PlayerQuest)QuestModelFormatter.PlayerQuestTypeInfo.Clone(item, null, autoNew));
            }

            return _obj;
        }

        /// <summary>
        /// Lists are equal only with the same count and pairwise-equal items at each index; order
        /// matters, so [q1, q2] and [q2, q1] differ.
        /// </summary>
        public static Boolean ObjectEqualsGenQuestsResult(Object obj1, Object obj2)
        {
            var _lobj = (GenQuestsResult)obj1;
            var _robj = (GenQuestsResult)obj2;
            if (_lobj == null && _robj == null)
            {
                return true;
            }
            else if (_lobj == null || _robj == null)
            {
                return false;
            }

            if (_lobj.Quests.Count != _robj.Quests.Count)
            {
                return false;
            }
            for (int i = 0; i < _lobj.Quests.Count; i++)
            {
                if (!QuestModelFormatter.PlayerQuestTypeInfo.ObjectEquals(_lobj.Quests[i], _robj.Quests[i]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The list returned by the exchange replaces Quests; a returned object of another type
        /// makes the cast throw.
        /// </summary>
        public static void ExchangeGenQuestsResult(Object obj, IExchange ex)
        {
            GenQuestsResult _obj = (GenQuestsResult)obj;
            if (_obj == null) return;

            _obj.Quests = (List<PlayerQuest>)ex.Exchange("Quests", _obj.Quests);

        }
        #endregion

    }
}

namespace ZalreRen.Models.QuestModels
{
    /// <summary>
    /// Holds one lookup key string for a CommunityBoradWeekInfo, resolved through DataStorage by
    /// GetCommunityBoradWeekIdObject.
    /// </summary>
    public class GetComminityWeekReward
    {
        public String CommunityBoradWeekId;


        #region Custom Functions


        /// <summary>
        /// The as cast gives null when the lookup returns nothing or an object of another type.
        /// </summary>
        public CommunityBoradWeekInfo GetCommunityBoradWeekIdObject()
        {
            return DataStorage.GetObject(CommunityBoradWeekId, typeof(CommunityBoradWeekInfo)) as CommunityBoradWeekInfo;
        }

        #endregion


        #region Type Info Operate

        /// <summary>
        /// Reads the single CommunityBoradWeekId node into a new instance.
        /// </summary>
        public static Object ReadGetComminityWeekReward(IDataReader reader)
        {
            GetComminityWeekReward _obj = new GetComminityWeekReward();

            _obj.CommunityBoradWeekId = ObjectType.ReadString(reader.Node("CommunityBoradWeekId"));

            return _obj;
        }

        public static void WriteGetComminityWeekReward(IDataWriter writer, Object value)
        {
            GetComminityWeekReward _obj = (GetComminityWeekReward)value;
            if (_obj == null) return;

            ObjectType.WriteString(writer.Node("CommunityBoradWeekId"), _obj.CommunityBoradWeekId);

        }

        /// <summary>
        /// Copies the key onto target or a new instance; a null source gives a new instance only
        /// when autoNew is true, and null otherwise.
        /// </summary>
        public static Object CloneGetComminityWeekReward(Object source, Object target, Boolean autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new GetComminityWeekReward();
                }
                else
                {
                    return null;
                }
            }

            GetComminityWeekReward _source = (GetComminityWeekReward)source;
            GetComminityWeekReward _obj = target == null ? new GetComminityWeekReward() : (GetComminityWeekReward)target;

            _obj.CommunityBoradWeekId = _source.CommunityBoradWeekId;

            return _obj;
        }

        /// <summary>
        /// Equal exactly when both objects are null, or both keys match by value.
        /// </summary>
        public static Boolean ObjectEqualsGetComminityWeekReward(Object obj1, Object obj2)
        {
            var _lobj = (GetComminityWeekReward)obj1;
            var _robj = (GetComminityWeekReward)obj2;
            if (_lobj == null && _robj == null)
            {
                return true;
            }
            else if (_lobj == null || _robj == null)
            {
                return false;
            }

            if (_lobj.CommunityBoradWeekId != _robj.CommunityBoradWeekId)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// One exchange call for CommunityBoradWeekId; a null object is ignored.
        /// </summary>
        public static void ExchangeGetComminityWeekReward(Object obj, IExchange ex)
        {
            GetComminityWeekReward _obj = (GetComminityWeekReward)obj;
            if (_obj == null) return;

            _obj.CommunityBoradWeekId = (String)ex.Exchange("CommunityBoradWeekId", _obj.CommunityBoradWeekId);

        }
        #endregion

    }
}

namespace ZalreRen.Models.QuestModels
{
    /// <summary>
    /// Has no fields, so reading, writing and exchange carry no data, and any two non-null
    /// instances compare equal.
    /// </summary>
    public class GetComminityWeekRewardResult
    {
        #region Type Info Operate

        public static Object ReadGetComminityWeekRewardResult(IDataReader reader)
        {
            GetComminityWeekRewardResult _obj = new GetComminityWeekRewardResult();

            return _obj;
        }

        public static void WriteGetComminityWeekRewardResult(IDataWriter writer, Object value)
        {
            GetComminityWeekRewardResult _obj = (GetComminityWeekRewardResult)value;
            if (_obj == null) return;

        }

        /// <summary>
        /// Returns target unchanged, or a new instance when target is null; the source cast throws
        /// if source is of another class.
        /// </summary>
        public static Object CloneGetComminityWeekRewardResult(Object source, Object target, Boolean autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new GetComminityWeekRewardResult();
                }
                else
                {
                    return null;
                }
            }

            GetComminityWeekRewardResult _source = (GetComminityWeekRewardResult)source;
            GetComminityWeekRewardResult _obj = target == null ? new GetComminityWeekRewardResult() : (GetComminityWeekRewardResult)target;

            return _obj;
        }

        /// <summary>
        /// Only a single null argument gives false, because there are no fields to compare.
        /// </summary>
        public static Boolean ObjectEqualsGetComminityWeekRewardResult(Object obj1, Object obj2)
        {
            var _lobj = (GetComminityWeekRewardResult)obj1;
            var _robj = (GetComminityWeekRewardResult)obj2;
            if (_lobj == null && _robj == null)
            {
                return true;
            }
            else if (_lobj == null || _robj == null)
            {
                return false;
            }


            return true;
        }

        public static void ExchangeGetComminityWeekRewardResult(Object obj, IExchange ex)
        {
            GetComminityWeekRewardResult _obj = (GetComminityWeekRewardResult)obj;
            if (_obj == null) return;

        }
        #endregion

    }
}

namespace ZalreRen.Models.QuestModels
{
    /// <summary>
    /// Same one-field shape as GetQuest, a Quest key resolved to a QuestInfo, with its own set of
    /// routines.
    /// </summary>
    public class GetQuestReward
    {
        public String Quest;


        #region Custom Functions


        /// <summary>
        /// Null when the lookup gives nothing or an object that is not a QuestInfo.
        /// </summary>
        public QuestInfo GetQuestObject()
        {
            return DataStorage.GetObject(Quest, typeof(QuestInfo)) as QuestInfo;
        }

        #endregion


        #region Type Info Operate

        /// <summary>
        /// Reads the Quest node into a fresh instance.
        /// </summary>
        public static Object ReadGetQuestReward(IDataReader reader)
        {
            GetQuestReward _obj = new GetQuestReward();

            _obj.Quest = ObjectType.ReadString(reader.Node("Quest"));

            return _obj;
        }

        public static void WriteGetQuestReward(IDataWriter writer, Object value)
        {
            GetQuestReward _obj = (GetQuestReward)value;
            if (_obj == null) return;

            ObjectType.WriteString(writer.Node("Quest"), _obj.Quest);

        }

        /// <summary>
        /// Quest is copied onto target or a new instance; a null source follows the autoNew rule.
        /// </summary>
        public static Object CloneGetQuestReward(Object source, Object target, Boolean autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new GetQuestReward();
                }
                else
                {
                    return null;
                }
            }

            GetQuestReward _source = (GetQuestReward)source;
            GetQuestReward _obj = target == null ? new GetQuestReward() : (GetQuestReward)target;

            _obj.Quest = _source.Quest;

            return _obj;
        }

        /// <summary>
        /// Equal when the Quest strings match ordinally, so "q1" and "Q1" are different.
        /// </summary>
        public static Boolean ObjectEqualsGetQuestReward(Object obj1, Object obj2)
        {
            var _lobj = (GetQuestReward)obj1;
            var _robj = (GetQuestReward)obj2;
            if (_lobj == null && _robj == null)
            {
                return true;
            }
            else if (_lobj == null || _robj == null)
            {
                return false;
            }

            if (_lobj.Quest != _robj.Quest)
            {
                return false;
            }

            return true;
        }

        public static void ExchangeGetQuestReward(Object obj, IExchange ex)
        {
            GetQuestReward _obj = (GetQuestReward)obj;
            if (_obj == null) return;

            _obj.Quest = (String)ex.Exchange("Quest", _obj.Quest);

        }
        #endregion

    }
}

namespace ZalreRen.Models.QuestModels
{
    /// <summary>
    /// No fields; the routines only create, cast or return instances.
    /// </summary>
    public class GetQuestRewardResult
    {
        #region Type Info Operate

        public static Object ReadGetQuestRewardResult(IDataReader reader)
        {
            GetQuestRewardResult _obj = new GetQuestRewardResult();

            return _obj;
        }

        public static void WriteGetQuestRewardResult(IDataWriter writer, Object value)
        {
            GetQuestRewardResult _obj = (GetQuestRewardResult)value;
            if (_obj == null) return;

        }

        /// <summary>
        /// Source is cast to check its class and is then unused; target, or a new instance, is
        /// returned as it is.
        /// </summary>
        public static Object CloneGetQuestRewardResult(Object source, Object target, Boolean autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new GetQuestRewardResult();
                }
                else
                {
                    return null;
                }
            }

            GetQuestRewardResult _source = (GetQuestRewardResult)source;
            GetQuestRewardResult _obj = target == null ? new GetQuestRewardResult() : (GetQuestRewardResult)target;

            return _obj;
        }

        /// <summary>
        /// Two non-null instances always compare equal.
        /// </summary>
        public static Boolean ObjectEqualsGetQuestRewardResult(Object obj1, Object obj2)
        {
            var _lobj = (GetQuestRewardResult)obj1;
            var _robj = (GetQuestRewardResult)obj2;
            if (_lobj == null && _robj == null)
            {
                return true;
            }
            else if (_lobj == null || _robj == null)
            {
                return false;
            }


            return true;
        }

        public static void ExchangeGetQuestRewardResult(Object obj, IExchange ex)
        {
            GetQuestRewardResult _obj = (GetQuestRewardResult)obj;
            if (_obj == null) return;

        }
        #endregion

    }
}

namespace ZalreRen.Models.QuestModels
{
    /// <summary>
    /// Pairs a City key with a Quest key, which DataStorage resolves to a CityInfo and a QuestInfo
    /// respectively.
    /// </summary>
    public class GetCityQuest
    {
        public String City;
        public String Quest;


        #region Custom Functions


        /// <summary>
        /// Null when the lookup gives nothing or an object that is not a CityInfo.
        /// </summary>
        public CityInfo GetCityObject()
        {
            return DataStorage.GetObject(City, typeof(CityInfo)) as CityInfo;
        }
        public QuestInfo GetQuestObject()
        {
            return DataStorage.GetObject(Quest, typeof(QuestInfo)) as QuestInfo;
        }

        #endregion


        #region Type Info Operate

        /// <summary>
        /// Reads City, then Quest, from the nodes of the same names.
        /// </summary>
        public static Object ReadGetCityQuest(IDataReader reader)
        {
            GetCityQuest _obj = new GetCityQuest();

            _obj.City = ObjectType.ReadString(reader.Node("City"));
            _obj.Quest = ObjectType.ReadString(reader.Node("Quest"));

            return _obj;
        }

        /// <summary>
        /// A null value writes nothing; otherwise City and then Quest are written.
        /// </summary>
        public static void WriteGetCityQuest(IDataWriter writer, Object value)
        {
            GetCityQuest _obj = (GetCityQuest)value;
            if (_obj == null) return;

            ObjectType.WriteString(writer.Node("City"), _obj.City);
            ObjectType.WriteString(writer.Node("Quest"), _obj.Quest);

        }

        /// <summary>
        /// Both keys are copied onto target or a new instance; a null source follows the autoNew
        /// rule.
        /// </summary>
        public static Object CloneGetCityQuest(Object source, Object target, Boolean autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new GetCityQuest();
                }
                else
                {
                    return null;
                }
            }

            GetCityQuest _source = (GetCityQuest)source;
            GetCityQuest _obj = target == null ? new GetCityQuest() : (GetCityQuest)target;

            _obj.City = _source.City;
            _obj.Quest = _source.Quest;

            return _obj;
        }

        /// <summary>
        /// City is checked before Quest, and either mismatch returns false. Example: {"c1", "q1"}
        /// against {"c1", "q2"} passes City and fails at Quest.
        /// </summary>
        public static Boolean ObjectEqualsGetCityQuest(Object obj1, Object obj2)
        {
            var _lobj = (GetCityQuest)obj1;
            var _robj = (GetCityQuest)obj2;
            if (_lobj == null && _robj == null)
            {
                return true;
            }
            else if (_lobj == null || _robj == null)
            {
                return false;
            }

            if (_lobj.City != _robj.City)
            {
                return false;
            }
            if (_lobj.Quest != _robj.Quest)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each key goes through the exchange and is replaced by the string it returns.
        /// </summary>
        public static void ExchangeGetCityQuest(Object obj, IExchange ex)
        {
            GetCityQuest _obj = (GetCityQuest)obj;
            if (_obj == null) return;

            _obj.City = (String)ex.Exchange("City", _obj.City);
            _obj.Quest = (String)ex.Exchange("Quest", _obj.Quest);

        }
        #endregion

    }
}

namespace ZalreRen.Models.QuestModels
{
    /// <summary>
    /// No fields; each routine only creates, casts or returns instances.
    /// </summary>
    public class GetCityQuestResult
    {
        #region Type Info Operate

        public static Object ReadGetCityQuestResult(IDataReader reader)
        {
            GetCityQuestResult _obj = new GetCityQuestResult();

            return _obj;
        }

        public static void WriteGetCityQuestResult(IDataWriter writer, Object value)
        {
            GetCityQuestResult _obj = (GetCityQuestResult)value;
            if (_obj == null) return;

        }

        /// <summary>
        /// Target, or a new instance, is returned untouched; a wrong-typed source throws on the
        /// cast.
        /// </summary>
        public static Object CloneGetCityQuestResult(Object source, Object target, Boolean autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new GetCityQuestResult();
                }
                else
                {
                    return null;
                }
            }

            GetCityQuestResult _source = (GetCityQuestResult)source;
            GetCityQuestResult _obj = target == null ? new GetCityQuestResult() : (GetCityQuestResult)target;

            return _obj;
        }

        /// <summary>
        /// True for two nulls or for two non-null instances, and false when only one is null.
        /// </summary>
        public static Boolean ObjectEqualsGetCityQuestResult(Object obj1, Object obj2)
        {
            var _lobj = (GetCityQuestResult)obj1;
            var _robj = (GetCityQuestResult)obj2;
            if (_lobj == null && _robj == null)
            {
                return true;
            }
            else if (_lobj == null || _robj == null)
            {
                return false;
            }


            return true;
        }

        /// <summary>
        /// There is nothing to exchange, so the exchange argument is unused.
        /// </summary>
        public static void ExchangeGetCityQuestResult(Object obj, IExchange ex)
        {
            GetCityQuestResult _obj = (GetCityQuestResult)obj;
            if (_obj == null) return;

        }
        #endregion

    }
}
