/*
 * Defines four serializable data shapes: two lists of strings, a string key with an integer value,
 * and a list of inventory items with a count. Each shape has static read, write, clone, equality
 * and exchange routines that take and return plain objects. Read builds a new instance from named
 * reader nodes, and write emits those same node names in the same order, so the two must stay in
 * step. Clone copies fields into a supplied or fresh target, equality compares fields and list
 * elements by position, and exchange passes each field through an IExchange and stores what comes
 * back. LimitRewardItem hands its element work to the inventory item type info.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using Melvitor.Rex;

namespace ZalreRen.Models.CoreModels
{
    public class JoinInCharacters
    {
        /// <summary>
        /// Starts from a new instance whose list is already empty and appends one string per
        /// "Characters" node, keeping the order in which the reader yields them.
        /// </summary>
        public static object ReadJoinInCharacters(IDataReader reader)
        {
            JoinInCharacters _Obj = new JoinInCharacters();
            
            foreach (var _Node in reader.Nodes("Characters"))
            {
                _Obj.Characters.Add(ObjectType.ReadString(_Node));
            }
            
            return _Obj;
        }

        public static void WriteJoinInCharacters(IDataWriter writer, object value)
        {
            // A value of another type makes this cast throw, while null passes the cast and is
            // caught by the next line, so writing null emits no nodes at all.
            JoinInCharacters _Obj = (JoinInCharacters)value;
            if (_Obj == null) return;

            if (_Obj.Characters != null)
            {
                // The element count is given to the writer up front, then exactly one Item slot is
                // filled per element, and Finish closes the array.
                IDataArrayWriter _Array = writer.Nodes("Characters", _Obj.Characters.Count);
                foreach (string _Item in _Obj.Characters)
                {
                    ObjectType.WriteString(_Array.Item(), _Item);
                }
                _Array.Finish();
            }
            else
            {
                // A null list is written as a zero-length array, so null and empty lists give the
                // same output and read back as an empty list.
                writer.Nodes("Characters", 0).Finish();
            }
        }

        public static object CloneJoinInCharacters(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // With no source, autoNew alone decides between a fresh default instance and null,
                // and any target passed in is left untouched.
                return autoNew ? new JoinInCharacters() : null;
            }
            else
            {
                JoinInCharacters _Source = (JoinInCharacters)source;
                // When a target is supplied it is filled in place and returned, so the caller gets
                // back the very object it passed.
                JoinInCharacters _Target = target != null ? ((JoinInCharacters)target) : new JoinInCharacters();

                // Clearing first stops old target entries from surviving: a target holding ["x"]
                // cloned from ["a","b"] ends as ["a","b"], not ["x","a","b"].
                _Target.Characters.Clear();
                foreach (var _SourceItem in _Source.Characters)
                {
                    _Target.Characters.Add(_SourceItem);
                }

                return _Target;
            }
        }

        public static bool ObjectEqualsJoinInCharacters(object obj1, object obj2)
        {
            JoinInCharacters _Obj1 = (JoinInCharacters)obj1;
            JoinInCharacters _Obj2 = (JoinInCharacters)obj2;

            // Two nulls count as equal, and exactly one null counts as unequal, before any field
            // is touched.
            if (_Obj1 == null && _Obj2 == null) return true;
            if (_Obj1 == null || _Obj2 == null) return false;

            if (_Obj1.Characters.Count != _Obj2.Characters.Count) return false;
            for (int i = 0; i < _Obj1.Characters.Count; i++)
            {
                // The string operator compares values by position, so ["a","b"] and ["b","a"] are
                // unequal even though they hold the same items.
                if (_Obj1.Characters[i] != _Obj2.Characters[i]) return false;
            }
            
            return true;
        }

        public static void ExchangeJoinInCharacters(object obj, IExchange ex)
        {
            JoinInCharacters _Obj = (JoinInCharacters)obj;
            if (_Obj == null) return;

            // Whatever the exchange returns replaces the field reference, not just its contents.
            _Obj.Characters = (System.Collections.Generic.List<System.String>)ex.Exchange("Characters", _Obj.Characters);
            
        }

        public List<string> Characters = new List<string>();
    }

    /// <summary>
    /// Holds two independent string lists that are serialized, cloned and compared in the fixed
    /// order Characters then OnBattleRoles.
    /// </summary>
    public class JoinInCharactersResult
    {
        public static object ReadJoinInCharactersResult(IDataReader reader)
        {
            JoinInCharactersResult _Obj = new JoinInCharactersResult();
            
            foreach (var _Node in reader.Nodes("Characters"))
            {
                _Obj.Characters.Add(ObjectType.ReadString(_Node));
            }
            
            // OnBattleRoles is read under its own node name after Characters, matching the order
            // the write routine emits.
            foreach (var _Node in reader.Nodes("OnBattleRoles"))
            {
                _Obj.OnBattleRoles.Add(ObjectType.ReadString(_Node));
            }
            
            return _Obj;
        }

        public static void WriteJoinInCharactersResult(IDataWriter writer, object value)
        {
            JoinInCharactersResult _Obj = (JoinInCharactersResult)value;
            if (_Obj == null) return;

            if (_Obj.Characters != null)
            {
                IDataArrayWriter _Array = writer.Nodes("Characters", _Obj.Characters.Count);
                foreach (string _Item in _Obj.Characters)
                {
                    ObjectType.WriteString(_Array.Item(), _Item);
                }
                _Array.Finish();
            }
            else
            {
                writer.Nodes("Characters", 0).Finish();
            }
            
            // Handled exactly like Characters above: a null list is written as an empty array
            // rather than skipped, so the node is always present.
            if (_Obj.OnBattleRoles != null)
            {
                IDataArrayWriter _Array = writer.Nodes("OnBattleRoles", _Obj.OnBattleRoles.Count);
                foreach (string _Item in _Obj.OnBattleRoles)
                {
                    ObjectType.WriteString(_Array.Item(), _Item);
                }
                _Array.Finish();
            }
            else
            {
                writer.Nodes("OnBattleRoles", 0).Finish();
            }
        }

        public static object CloneJoinInCharactersResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new JoinInCharactersResult() : null;
            }
            else
            {
                JoinInCharactersResult _Source = (JoinInCharactersResult)source;
                JoinInCharactersResult _Target = target != null ? ((JoinInCharactersResult)target) : new JoinInCharactersResult();

                _Target.Characters.Clear();
                foreach (var _SourceItem in _Source.Characters)
                {
                    _Target.Characters.Add(_SourceItem);
                }
                
                // Each list is cleared and refilled on its own, so a target's previous
                // OnBattleRoles never leaks into the copy.
                _Target.OnBattleRoles.Clear();
                foreach (var _SourceItem in _Source.OnBattleRoles)
                {
                    _Target.OnBattleRoles.Add(_SourceItem);
                }

                return _Target;
            }
        }

        public static bool ObjectEqualsJoinInCharactersResult(object obj1, object obj2)
        {
            JoinInCharactersResult _Obj1 = (JoinInCharactersResult)obj1;
            JoinInCharactersResult _Obj2 = (JoinInCharactersResult)obj2;

            if (_Obj1 == null && _Obj2 == null) return true;
            if (_Obj1 == null || _Obj2 == null) return false;

            if (_Obj1.Characters.Count != _Obj2.Characters.Count) return false;
            for (int i = 0; i < _Obj1.Characters.Count; i++)
            {
                if (_Obj1.Characters[i] != _Obj2.Characters[i]) return false;
            }
            
            // Reached only after every Characters element has matched, so any difference there
            // ends the comparison early.
            if (_Obj1.OnBattleRoles.Count != _Obj2.OnBattleRoles.Count) return false;
            for (int i = 0; i < _Obj1.OnBattleRoles.Count; i++)
            {
                if (_Obj1.OnBattleRoles[i] != _Obj2.OnBattleRoles[i]) return false;
            }
            
            return true;
        }

        public static void ExchangeJoinInCharactersResult(object obj, IExchange ex)
        {
            JoinInCharactersResult _Obj = (JoinInCharactersResult)obj;
            if (_Obj == null) return;

            _Obj.Characters = (System.Collections.Generic.List<System.String>)ex.Exchange("Characters", _Obj.Characters);
            
            _Obj.OnBattleRoles = (System.Collections.Generic.List<System.String>)ex.Exchange("OnBattleRoles", _Obj.OnBattleRoles);
            
        }

        public List<string> Characters = new List<string>();
        public List<string> OnBattleRoles = new List<string>();
    }

    /// <summary>
    /// Pairs a string key with an integer; a new instance has a null Key and a Value of 0.
    /// </summary>
    public class KeyValue
    {
        public static object ReadKeyValue(IDataReader reader)
        {
            KeyValue _Obj = new KeyValue();
            
            // Both fields are read as single nodes, Key before Value, mirroring the write order.
            _Obj.Key = ObjectType.ReadString(reader.Node("Key"));
            _Obj.Value = ObjectType.ReadInt32(reader.Node("Value"));
            
            return _Obj;
        }

        public static void WriteKeyValue(IDataWriter writer, object value)
        {
            KeyValue _Obj = (KeyValue)value;
            if (_Obj == null) return;

            ObjectType.WriteString(writer.Node("Key"), _Obj.Key);
            ObjectType.WriteInt32(writer.Node("Value"), _Obj.Value);
        }

        public static object CloneKeyValue(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new KeyValue() : null;
            }
            else
            {
                KeyValue _Source = (KeyValue)source;
                KeyValue _Target = target != null ? ((KeyValue)target) : new KeyValue();

                // Both fields are copied directly; the string is shared, which is harmless because
                // strings cannot be modified.
                _Target.Key = _Source.Key;
                _Target.Value = _Source.Value;

                return _Target;
            }
        }

        public static bool ObjectEqualsKeyValue(object obj1, object obj2)
        {
            KeyValue _Obj1 = (KeyValue)obj1;
            KeyValue _Obj2 = (KeyValue)obj2;

            if (_Obj1 == null && _Obj2 == null) return true;
            if (_Obj1 == null || _Obj2 == null) return false;

            // Keys compare by string value, so two null keys are equal, and Value must match
            // exactly as well.
            if (_Obj1.Key != _Obj2.Key) return false;
            if (_Obj1.Value != _Obj2.Value) return false;
            
            return true;
        }

        public static void ExchangeKeyValue(object obj, IExchange ex)
        {
            KeyValue _Obj = (KeyValue)obj;
            if (_Obj == null) return;

            _Obj.Key = (System.String)ex.Exchange("Key", _Obj.Key);
            
            // The exchanged result is cast back to int, so the exchange must hand back a boxed
            // Int32 for this field.
            _Obj.Value = (System.Int32)ex.Exchange("Value", _Obj.Value);
            
        }

        public string Key;
        public int Value;
    }

    /// <summary>
    /// Combines a list of inventory items with an integer count, delegating every per-element
    /// operation to the inventory item type info.
    /// </summary>
    public class LimitRewardItem
    {
        public static object ReadLimitRewardItem(IDataReader reader)
        {
            LimitRewardItem _Obj = new LimitRewardItem();
            
            foreach (var _Node in reader.Nodes("Items"))
            {
                // Each element node is decoded by the inventory type info and cast to the item
                // type; the items come before Count in the stream.
                _Obj.Items.Add((global::ZalreRen.Models.InventoryModels.PlayerInventoryItem)global::ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(_Node));
            }
            
            _Obj.Count = ObjectType.ReadInt32(reader.Node("Count"));
            
            return _Obj;
        }

        public static void WriteLimitRewardItem(IDataWriter writer, object value)
        {
            LimitRewardItem _Obj = (LimitRewardItem)value;
            if (_Obj == null) return;

            if (_Obj.Items != null)
            {
                IDataArrayWriter _Array = writer.Nodes("Items", _Obj.Items.Count);
                foreach (global::ZalreRen.Models.InventoryModels.PlayerInventoryItem _Item in _Obj.Items)
                {
                    // Each element is written through the same type info that reads it, so the
                    // node format of an item is defined in one place.
                    global::ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(_Array.Item(), _Item);
                }
                _Array.Finish();
            }
            else
            {
                writer.Nodes("Items", 0).Finish();
            }
            
            // Count is written after the Items array, matching the read order above.
            ObjectType.WriteInt32(writer.Node("Count"), _Obj.Count);
        }

        public static object CloneLimitRewardItem(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new LimitRewardItem() : null;
            }
            else
            {
                LimitRewardItem _Source = (LimitRewardItem)source;
                LimitRewardItem _Target = target != null ? ((LimitRewardItem)target) : new LimitRewardItem();

                _Target.Items.Clear();
                foreach (var _SourceItem in _Source.Items)
                {
                    // Each element is cloned with a null target, so existing target elements are
                    // never reused, and autoNew passes through to the element clone.
                    _Target.Items.Add((global::ZalreRen.Models.InventoryModels.PlayerInventoryItem)global::ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(_SourceItem, null, autoNew));
                }
                
                _Target.Count = _Source.Count;

                return _Target;
            }
        }

        public static bool ObjectEqualsLimitRewardItem(object obj1, object obj2)
        {
            LimitRewardItem _Obj1 = (LimitRewardItem)obj1;
            LimitRewardItem _Obj2 = (LimitRewardItem)obj2;

            if (_Obj1 == null && _Obj2 == null) return true;
            if (_Obj1 == null || _Obj2 == null) return false;

            if (_Obj1.Items.Count != _Obj2.Items.Count) return false;
            for (int i = 0; i < _Obj1.Items.Count; i++)
            {
                // Element equality is the inventory type info's decision, checked position by
                // position, so reordered items compare unequal.
                if (!global::ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(_Obj1.Items[i], _Obj2.Items[i])) return false;
            }
            
            // Count is compared only after all items have matched.
            if (_Obj1.Count != _Obj2.Count) return false;
            
            return true;
        }

        public static void ExchangeLimitRewardItem(object obj, IExchange ex)
        {
            LimitRewardItem _Obj = (LimitRewardItem)obj;
            if (_Obj == null) return;

            // The exchanged list replaces the field wholesale, and Count goes through its own
            // separate exchange.
            _Obj.Items = (System.Collections.Generic.List<global::ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange("Items", _Obj.Items);
            
            _Obj.Count = (System.Int32)ex.Exchange("Count", _Obj.Count);
            
        }

        public List<global::ZalreRen.Models.InventoryModels.PlayerInventoryItem> Items = new List<global::ZalreRen.Models.InventoryModels.PlayerInventoryItem>();
        public int Count;
    }
}
