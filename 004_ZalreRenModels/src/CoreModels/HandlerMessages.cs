/*
 * Message models exchanged through the Melvitor data layer. Each class pairs its public fields
 * with five static functions that take plain objects and cast them: Read builds a new instance
 * from named reader nodes, Write emits the same node names, Clone copies into a given or fresh
 * target, ObjectEquals compares field by field, and Exchange routes each field through an
 * IExchange. Several classes have no fields, so their functions only construct, cast or compare
 * nulls. Two classes add hand-written lookups in their Manually regions that resolve a string key
 * through DataStorage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
    #region GetOnHookWorkerResult

    /// <summary>
    /// This class has no fields, so an instance carries only its type. Read returns a fresh object,
    /// Write and Exchange move nothing, and any two non-null instances compare equal.
    /// </summary>
    public class GetOnHookWorkerResult
    {
        /// <summary>
        /// The reader is never consulted, so any nodes in the incoming data are ignored and every
        /// call yields a new, empty instance.
        /// </summary>
        public static object ReadGetOnHookWorkerResult(IDataReader reader)
        {
            GetOnHookWorkerResult value = new GetOnHookWorkerResult();
            return value;
        }

        public static void WriteGetOnHookWorkerResult(IDataWriter writer, object obj)
        {
            // The cast is the method's only effect. A null passes a reference cast, but an object
            // of any other type throws InvalidCastException, so a mismatched argument fails here
            // instead of silently writing nothing.
            GetOnHookWorkerResult value = (GetOnHookWorkerResult)obj;
        }

        public static object CloneGetOnHookWorkerResult(object source, object target, bool autoNew)
        {
            // A null source yields a new instance only when autoNew is true. Otherwise null comes
            // back and any target passed in is ignored: Clone(null, existing, false) returns null,
            // not existing.
            if (source == null)
            {
                return autoNew ? (new GetOnHookWorkerResult()) : null;
            }

            GetOnHookWorkerResult src = (GetOnHookWorkerResult)source;
            // A non-null target is reused rather than replaced, so a caller holding that reference
            // gets it back. With no fields there is nothing further to copy.
            GetOnHookWorkerResult value = target != null ? (GetOnHookWorkerResult)target : new GetOnHookWorkerResult();
            return value;
        }

        public static bool ObjectEqualsGetOnHookWorkerResult(object obj1, object obj2)
        {
            GetOnHookWorkerResult a = (GetOnHookWorkerResult)obj1;
            GetOnHookWorkerResult b = (GetOnHookWorkerResult)obj2;

            // Null handling comes first: two nulls are equal and exactly one null is unequal. Past
            // that point both are non-null, and with no fields they are always equal.
            if (a == null && b == null)
            {
                return true;
            }
            else if (a == null || b == null)
            {
                return false;
            }

            return true;
        }

        public static void ExchangeGetOnHookWorkerResult(object obj, IExchange ex)
        {
            // Only the cast runs. There is no null check, unlike in the field-bearing classes,
            // because nothing is dereferenced.
            GetOnHookWorkerResult value = (GetOnHookWorkerResult)obj;
        }

        #region Manually

        #endregion
    }

    #endregion

    #region GetOnHookRefreshResult

    /// <summary>
    /// This is another field-free result. Only its runtime type distinguishes it from the other
    /// hook results, and the casts inside each function enforce that type.
    /// </summary>
    public class GetOnHookRefreshResult
    {
        public static object ReadGetOnHookRefreshResult(IDataReader reader)
        {
            // As in every empty class here, Read ignores the reader and returns a default
            // instance.
            GetOnHookRefreshResult value = new GetOnHookRefreshResult();
            return value;
        }

        public static void WriteGetOnHookRefreshResult(IDataWriter writer, object obj)
        {
            // A null obj is accepted by the cast and nothing is written either way.
            GetOnHookRefreshResult value = (GetOnHookRefreshResult)obj;
        }

        public static object CloneGetOnHookRefreshResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? (new GetOnHookRefreshResult()) : null;
            }

            GetOnHookRefreshResult src = (GetOnHookRefreshResult)source;
            // When target is given it must be a GetOnHookRefreshResult, or the cast throws. When
            // it is null a new instance is created, so the result is never null on this path.
            GetOnHookRefreshResult value = target != null ? (GetOnHookRefreshResult)target : new GetOnHookRefreshResult();
            return value;
        }

        public static bool ObjectEqualsGetOnHookRefreshResult(object obj1, object obj2)
        {
            // Both casts run before the null checks, so an object of another type throws
            // InvalidCastException rather than producing false.
            GetOnHookRefreshResult a = (GetOnHookRefreshResult)obj1;
            GetOnHookRefreshResult b = (GetOnHookRefreshResult)obj2;

            if (a == null && b == null)
            {
                return true;
            }
            else if (a == null || b == null)
            {
                return false;
            }

            return true;
        }

        public static void ExchangeGetOnHookRefreshResult(object obj, IExchange ex)
        {
            // Exchange has no fields to route, so it only casts and changes nothing.
            GetOnHookRefreshResult value = (GetOnHookRefreshResult)obj;
        }

        #region Manually

        #endregion
    }

    #endregion

    #region GetOnHookDispatchResult

    /// <summary>
    /// This result also carries no data. Its Clone returns the reused target or a new object, and
    /// its equality reduces to whether both arguments are null or both are non-null.
    /// </summary>
    public class GetOnHookDispatchResult
    {
        public static object ReadGetOnHookDispatchResult(IDataReader reader)
        {
            GetOnHookDispatchResult value = new GetOnHookDispatchResult();
            return value;
        }

        public static void WriteGetOnHookDispatchResult(IDataWriter writer, object obj)
        {
            GetOnHookDispatchResult value = (GetOnHookDispatchResult)obj;
        }

        public static object CloneGetOnHookDispatchResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // Clone(null, anything, true) returns a brand-new instance, so callers that need a
                // non-null result pass autoNew as true.
                return autoNew ? (new GetOnHookDispatchResult()) : null;
            }

            GetOnHookDispatchResult src = (GetOnHookDispatchResult)source;
            GetOnHookDispatchResult value = target != null ? (GetOnHookDispatchResult)target : new GetOnHookDispatchResult();
            return value;
        }

        public static bool ObjectEqualsGetOnHookDispatchResult(object obj1, object obj2)
        {
            GetOnHookDispatchResult a = (GetOnHookDispatchResult)obj1;
            GetOnHookDispatchResult b = (GetOnHookDispatchResult)obj2;

            // For example, (null, null) gives true, (x, null) gives false, and any two non-null
            // instances give true.
            if (a == null && b == null)
            {
                return true;
            }
            else if (a == null || b == null)
            {
                return false;
            }

            return true;
        }

        public static void ExchangeGetOnHookDispatchResult(object obj, IExchange ex)
        {
            GetOnHookDispatchResult value = (GetOnHookDispatchResult)obj;
        }

        #region Manually

        #endregion
    }

    #endregion

    #region GetOnHookDispatchRewardResult

    /// <summary>
    /// This reward result has no fields, so the same empty pattern applies. The reward outcome is
    /// carried by the message type alone, not by any payload.
    /// </summary>
    public class GetOnHookDispatchRewardResult
    {
        public static object ReadGetOnHookDispatchRewardResult(IDataReader reader)
        {
            // No nodes are read, so extra data sent under this type is dropped.
            GetOnHookDispatchRewardResult value = new GetOnHookDispatchRewardResult();
            return value;
        }

        public static void WriteGetOnHookDispatchRewardResult(IDataWriter writer, object obj)
        {
            GetOnHookDispatchRewardResult value = (GetOnHookDispatchRewardResult)obj;
        }

        public static object CloneGetOnHookDispatchRewardResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? (new GetOnHookDispatchRewardResult()) : null;
            }

            GetOnHookDispatchRewardResult src = (GetOnHookDispatchRewardResult)source;
            // The returned object is the caller's target when one is supplied. Identity is
            // preserved for in-place cloning.
            GetOnHookDispatchRewardResult value = target != null ? (GetOnHookDispatchRewardResult)target : new GetOnHookDispatchRewardResult();
            return value;
        }

        public static bool ObjectEqualsGetOnHookDispatchRewardResult(object obj1, object obj2)
        {
            GetOnHookDispatchRewardResult a = (GetOnHookDispatchRewardResult)obj1;
            GetOnHookDispatchRewardResult b = (GetOnHookDispatchRewardResult)obj2;

            if (a == null && b == null)
            {
                return true;
            }
            else if (a == null || b == null)
            {
                return false;
            }

            // Reaching this line means both objects are non-null, which is all that equality
            // requires for this type.
            return true;
        }

        public static void ExchangeGetOnHookDispatchRewardResult(object obj, IExchange ex)
        {
            GetOnHookDispatchRewardResult value = (GetOnHookDispatchRewardResult)obj;
        }

        #region Manually

        #endregion
    }

    #endregion

    #region GetShopData

    /// <summary>
    /// This message carries one string key, Shop, and moves it through every serialization
    /// function. GetShopObject turns that key into a ShopInfo through DataStorage.
    /// </summary>
    public class GetShopData
    {
        /// <summary>
        /// Shop is the key handed to DataStorage.GetObject. It stays null on a new instance until
        /// Read, Clone or Exchange assigns it.
        /// </summary>
        public string Shop;

        public static object ReadGetShopData(IDataReader reader)
        {
            // The "Shop" node name read here matches the one Write emits, so a written message
            // reads back into the same field. Renaming one side alone would break the round trip.
            GetShopData value = new GetShopData();

            // Shop
            value.Shop = ObjectType.ReadString(reader.Node("Shop"));

            return value;
        }

        public static void WriteGetShopData(IDataWriter writer, object obj)
        {
            GetShopData value = (GetShopData)obj;

            // A null message produces no node at all, unlike list fields elsewhere in the file,
            // which write an empty array for null.
            if (value == null)
            {
                return;
            }

            // Shop
            ObjectType.WriteString(writer.Node("Shop"), value.Shop);
        }

        public static object CloneGetShopData(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? (new GetShopData()) : null;
            }

            GetShopData src = (GetShopData)source;
            GetShopData value = target != null ? (GetShopData)target : new GetShopData();
            // Strings are immutable, so copying the reference is a complete copy. Reassigning
            // src.Shop later does not affect the clone.
            value.Shop = src.Shop;
            return value;
        }

        public static bool ObjectEqualsGetShopData(object obj1, object obj2)
        {
            GetShopData a = (GetShopData)obj1;
            GetShopData b = (GetShopData)obj2;

            if (a == null && b == null)
            {
                return true;
            }
            else if (a == null || b == null)
            {
                return false;
            }

            // String != compares contents ordinally and treats two nulls as equal, so "A" and "a"
            // differ while null and null match.
            if (a.Shop != b.Shop) return false;
            return true;
        }

        public static void ExchangeGetShopData(object obj, IExchange ex)
        {
            GetShopData value = (GetShopData)obj;

            if (value == null)
            {
                return;
            }

            // The exchange receives the current value and returns a replacement, which is cast
            // back to string. A null result is accepted, while a non-string result throws
            // InvalidCastException.
            value.Shop = (string)ex.Exchange("Shop", value.Shop);
        }

        #region Manually

        /// <summary>
        /// Resolves the Shop key through DataStorage. The as cast yields null when GetObject
        /// returns null or something that is not a ShopInfo, so callers check for null instead of
        /// catching an exception.
        /// </summary>
        public ShopInfo GetShopObject()
        {
            return DataStorage.GetObject(Shop, typeof(ShopInfo)) as ShopInfo;
        }

        #endregion
    }

    #endregion
    
    #region GetAnswerReward

    /// <summary>
    /// This request type has no fields. The request is identified purely by its type, and any two
    /// non-null instances are equal.
    /// </summary>
    public class GetAnswerReward
    {
        public static object ReadGetAnswerReward(IDataReader reader)
        {
            // A default instance is returned without reading, matching Write, which emits nothing.
            GetAnswerReward value = new GetAnswerReward();
            return value;
        }

        public static void WriteGetAnswerReward(IDataWriter writer, object obj)
        {
            GetAnswerReward value = (GetAnswerReward)obj;
        }

        public static object CloneGetAnswerReward(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? (new GetAnswerReward()) : null;
            }

            GetAnswerReward src = (GetAnswerReward)source;
            // The target is reused when present, otherwise a new instance is made. Nothing is
            // copied since the type has no state.
            GetAnswerReward value = target != null ? (GetAnswerReward)target : new GetAnswerReward();
            return value;
        }

        public static bool ObjectEqualsGetAnswerReward(object obj1, object obj2)
        {
            GetAnswerReward a = (GetAnswerReward)obj1;
            GetAnswerReward b = (GetAnswerReward)obj2;

            if (a == null && b == null)
            {
                return true;
            }
            else if (a == null || b == null)
            {
                return false;
            }

            return true;
        }

        public static void ExchangeGetAnswerReward(object obj, IExchange ex)
        {
            GetAnswerReward value = (GetAnswerReward)obj;
        }

        #region Manually

        #endregion
    }

    #endregion

    #region GetAnswerRewardResult

    /// <summary>
    /// This result carries one flag, succed. The field name doubles as the node name in Read, Write
    /// and Exchange, so renaming the field alone changes what is read and written.
    /// </summary>
    public class GetAnswerRewardResult
    {
        /// <summary>
        /// The flag defaults to false, so a new instance or an autoNew clone of a null source
        /// reports false.
        /// </summary>
        public bool succed;

        public static object ReadGetAnswerRewardResult(IDataReader reader)
        {
            // ObjectType.ReadBoolean parses the "succed" node, which Write produces with
            // WriteBoolean under the same name.
            GetAnswerRewardResult value = new GetAnswerRewardResult();

            // succed
            value.succed = ObjectType.ReadBoolean(reader.Node("succed"));

            return value;
        }

        public static void WriteGetAnswerRewardResult(IDataWriter writer, object obj)
        {
            GetAnswerRewardResult value = (GetAnswerRewardResult)obj;

            // A null message writes nothing and returns early, before value.succed would be
            // dereferenced.
            if (value == null)
            {
                return;
            }

            // succed
            ObjectType.WriteBoolean(writer.Node("succed"), value.succed);
        }

        public static object CloneGetAnswerRewardResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? (new GetAnswerRewardResult()) : null;
            }

            GetAnswerRewardResult src = (GetAnswerRewardResult)source;
            GetAnswerRewardResult value = target != null ? (GetAnswerRewardResult)target : new GetAnswerRewardResult();
            // Bool is a value type, so this assignment fully copies the state.
            value.succed = src.succed;
            return value;
        }

        public static bool ObjectEqualsGetAnswerRewardResult(object obj1, object obj2)
        {
            GetAnswerRewardResult a = (GetAnswerRewardResult)obj1;
            GetAnswerRewardResult b = (GetAnswerRewardResult)obj2;

            if (a == null && b == null)
            {
                return true;
            }
            else if (a == null || b == null)
            {
                return false;
            }

            // Two non-null results are equal exactly when their flags match, e.g. true vs true is
            // equal and true vs false is not.
            if (a.succed != b.succed) return false;
            return true;
        }

        public static void ExchangeGetAnswerRewardResult(object obj, IExchange ex)
        {
            GetAnswerRewardResult value = (GetAnswerRewardResult)obj;

            if (value == null)
            {
                return;
            }

            // Unboxing with (bool) requires the exchange to return a boxed bool. Null or any other
            // type throws here, unlike the string fields, where null is allowed.
            value.succed = (bool)ex.Exchange("succed", value.succed);
        }

        #region Manually

        #endregion
    }

    #endregion

    #region GetLimitReward

    /// <summary>
    /// This message carries a single string key, LimitReward, resolved to a LimitRewardItem by
    /// GetLimitRewardObject. Its functions mirror GetShopData field for field.
    /// </summary>
    public class GetLimitReward
    {
        /// <summary>
        /// LimitReward is the DataStorage key for the reward entry. It is null until set.
        /// </summary>
        public string LimitReward;

        public static object ReadGetLimitReward(IDataReader reader)
        {
            // The node is read under the same name the field carries, matching WriteString in
            // Write.
            GetLimitReward value = new GetLimitReward();

            // LimitReward
            value.LimitReward = ObjectType.ReadString(reader.Node("LimitReward"));

            return value;
        }

        public static void WriteGetLimitReward(IDataWriter writer, object obj)
        {
            GetLimitReward value = (GetLimitReward)obj;

            // Null messages are skipped entirely, so no "LimitReward" node appears in the output.
            if (value == null)
            {
                return;
            }

            // LimitReward
            ObjectType.WriteString(writer.Node("LimitReward"), value.LimitReward);
        }

        public static object CloneGetLimitReward(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? (new GetLimitReward()) : null;
            }

            GetLimitReward src = (GetLimitReward)source;
            GetLimitReward value = target != null ? (GetLimitReward)target : new GetLimitReward();
            // Copying the string reference is enough because strings cannot be changed in place.
            value.LimitReward = src.LimitReward;
            return value;
        }

        public static bool ObjectEqualsGetLimitReward(object obj1, object obj2)
        {
            GetLimitReward a = (GetLimitReward)obj1;
            GetLimitReward b = (GetLimitReward)obj2;

            if (a == null && b == null)
            {
                return true;
            }
            else if (a == null || b == null)
            {
                return false;
            }

            // An ordinal content comparison, so keys that differ only in case are unequal.
            if (a.LimitReward != b.LimitReward) return false;
            return true;
        }

        public static void ExchangeGetLimitReward(object obj, IExchange ex)
        {
            GetLimitReward value = (GetLimitReward)obj;

            if (value == null)
            {
                return;
            }

            // The returned object replaces the field and must be a string or null, or the cast
            // throws.
            value.LimitReward = (string)ex.Exchange("LimitReward", value.LimitReward);
        }

        #region Manually

        /// <summary>
        /// Looks LimitReward up in DataStorage as a LimitRewardItem. The result is null when the
        /// lookup returns nothing or an object of another type.
        /// </summary>
        public LimitRewardItem GetLimitRewardObject()
        {
            return DataStorage.GetObject(LimitReward, typeof(LimitRewardItem)) as LimitRewardItem;
        }

        #endregion
    }

    #endregion

    #region GetLimitRewardResult

    /// <summary>
    /// This result reports one boolean, IsGet, and uses the same single-flag pattern as
    /// GetAnswerRewardResult.
    /// </summary>
    public class GetLimitRewardResult
    {
        /// <summary>
        /// IsGet defaults to false on construction and on autoNew clones of a null source.
        /// </summary>
        public bool IsGet;

        public static object ReadGetLimitRewardResult(IDataReader reader)
        {
            // The flag is filled from the "IsGet" node, which is the exact name Write uses.
            GetLimitRewardResult value = new GetLimitRewardResult();

            // IsGet
            value.IsGet = ObjectType.ReadBoolean(reader.Node("IsGet"));

            return value;
        }

        public static void WriteGetLimitRewardResult(IDataWriter writer, object obj)
        {
            GetLimitRewardResult value = (GetLimitRewardResult)obj;

            // An early return avoids dereferencing a null message, so nothing is emitted for it.
            if (value == null)
            {
                return;
            }

            // IsGet
            ObjectType.WriteBoolean(writer.Node("IsGet"), value.IsGet);
        }

        public static object CloneGetLimitRewardResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? (new GetLimitRewardResult()) : null;
            }

            GetLimitRewardResult src = (GetLimitRewardResult)source;
            GetLimitRewardResult value = target != null ? (GetLimitRewardResult)target : new GetLimitRewardResult();
            // A plain value copy. Later changes to src do not reach the clone.
            value.IsGet = src.IsGet;
            return value;
        }

        public static bool ObjectEqualsGetLimitRewardResult(object obj1, object obj2)
        {
            GetLimitRewardResult a = (GetLimitRewardResult)obj1;
            GetLimitRewardResult b = (GetLimitRewardResult)obj2;

            if (a == null && b == null)
            {
                return true;
            }
            else if (a == null || b == null)
            {
                return false;
            }

            // Only the flag is compared, so two results with the same IsGet are interchangeable.
            if (a.IsGet != b.IsGet) return false;
            return true;
        }

        public static void ExchangeGetLimitRewardResult(object obj, IExchange ex)
        {
            GetLimitRewardResult value = (GetLimitRewardResult)obj;

            if (value == null)
            {
                return;
            }

            // The exchange must return a boxed bool, because unboxing null or another type throws.
            value.IsGet = (bool)ex.Exchange("IsGet", value.IsGet);
        }

        #region Manually

        #endregion
    }

    #endregion

    #region GetCharactersAllAttr

    /// <summary>
    /// This message carries an ordered list of strings. Read, Write, Clone and ObjectEquals all
    /// treat the list as a sequence in which position matters.
    /// </summary>
    public class GetCharactersAllAttr
    {
        /// <summary>
        /// The list is created with the instance, so Read and Clone can Add and Clear without
        /// allocating it. Write still guards against null because Exchange assigns whatever the
        /// exchange returns.
        /// </summary>
        public List<string> Characters = new List<string>();

        public static object ReadGetCharactersAllAttr(IDataReader reader)
        {
            GetCharactersAllAttr value = new GetCharactersAllAttr();

            // Characters
            foreach (IDataReader reader_Characters in reader.Nodes("Characters"))
            {
                // Each child under the "Characters" node becomes one string, in reader order. An
                // array with no items leaves the list empty rather than null.
                value.Characters.Add(ObjectType.ReadString(reader_Characters));
            }

            return value;
        }

        public static void WriteGetCharactersAllAttr(IDataWriter writer, object obj)
        {
            GetCharactersAllAttr value = (GetCharactersAllAttr)obj;

            if (value == null)
            {
                return;
            }

            // Characters
            if (value.Characters != null)
            {
                // Nodes receives the list's Count up front. The loop then calls Item once per
                // element, so three names mean Nodes(..., 3) followed by three Item calls, and
                // Finish closes the array.
                IDataArrayWriter writer_Characters = writer.Nodes("Characters", value.Characters.Count);
                foreach (var item_Characters in value.Characters)
                {
                    ObjectType.WriteString(writer_Characters.Item(), item_Characters);
                }
                writer_Characters.Finish();
            }
            else
            {
                // A null list is written as an empty array rather than omitted, so Read gets back
                // an empty list and the output keeps the same shape.
                writer.Nodes("Characters", 0).Finish();
            }
        }

        public static object CloneGetCharactersAllAttr(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? (new GetCharactersAllAttr()) : null;
            }

            GetCharactersAllAttr src = (GetCharactersAllAttr)source;
            GetCharactersAllAttr value = target != null ? (GetCharactersAllAttr)target : new GetCharactersAllAttr();
            // Clearing first makes the target hold exactly the source items. A target holding
            // ["x"] cloned from ["a","b"] ends as ["a","b"], not ["x","a","b"].
            value.Characters.Clear();
            foreach (var item_Characters in src.Characters)
            {
                value.Characters.Add(item_Characters);
            }
            return value;
        }

        public static bool ObjectEqualsGetCharactersAllAttr(object obj1, object obj2)
        {
            GetCharactersAllAttr a = (GetCharactersAllAttr)obj1;
            GetCharactersAllAttr b = (GetCharactersAllAttr)obj2;

            if (a == null && b == null)
            {
                return true;
            }
            else if (a == null || b == null)
            {
                return false;
            }

            // A count mismatch ends the check early. After that, order matters: ["a","b"] and
            // ["b","a"] have equal counts but differ at index 0, so they are unequal.
            if (a.Characters.Count != b.Characters.Count) return false;
            for (int i = 0; i < a.Characters.Count; i++)
            {
                if (a.Characters[i] != b.Characters[i])
                {
                    return false;
                }
            }
            return true;
        }

        public static void ExchangeGetCharactersAllAttr(object obj, IExchange ex)
        {
            GetCharactersAllAttr value = (GetCharactersAllAttr)obj;

            if (value == null)
            {
                return;
            }

            // The list reference itself is replaced with the exchange's result rather than copied
            // into the existing list. Another holder of the old list keeps the old contents.
            value.Characters = (List<string>)ex.Exchange("Characters", value.Characters);
        }

        #region Manually

        #endregion
    }

    #endregion

    #region GetCharactersAllAttrResult

    /// <summary>
    /// This result type has no fields. Any payload for the request travels elsewhere, and these
    /// functions handle only construction, casting and null comparison.
    /// </summary>
    public class GetCharactersAllAttrResult
    {
        public static object ReadGetCharactersAllAttrResult(IDataReader reader)
        {
            // The reader is ignored and a default instance is returned.
            GetCharactersAllAttrResult value = new GetCharactersAllAttrResult();
            return value;
        }

        public static void WriteGetCharactersAllAttrResult(IDataWriter writer, object obj)
        {
            GetCharactersAllAttrResult value = (GetCharactersAllAttrResult)obj;
        }

        public static object CloneGetCharactersAllAttrResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? (new GetCharactersAllAttrResult()) : null;
            }

            GetCharactersAllAttrResult src = (GetCharactersAllAttrResult)source;
            // The target is reused when supplied. With no state there is nothing to transfer from
            // src.
            GetCharactersAllAttrResult value = target != null ? (GetCharactersAllAttrResult)target : new GetCharactersAllAttrResult();
            return value;
        }

        public static bool ObjectEqualsGetCharactersAllAttrResult(object obj1, object obj2)
        {
            GetCharactersAllAttrResult a = (GetCharactersAllAttrResult)obj1;
            GetCharactersAllAttrResult b = (GetCharactersAllAttrResult)obj2;

            if (a == null && b == null)
            {
                return true;
            }
            else if (a == null || b == null)
            {
                return false;
            }

            // Both arguments are non-null here, which is sufficient for equality.
            return true;
        }

        public static void ExchangeGetCharactersAllAttrResult(object obj, IExchange ex)
        {
            GetCharactersAllAttrResult value = (GetCharactersAllAttrResult)obj;
        }

        #region Manually

        #endregion
    }

    #endregion
    
    #region GetCharactersAllData

    /// <summary>
    /// This message has the same shape as GetCharactersAllAttr: one ordered string list under the
    /// node name "Characters". It is handled identically.
    /// </summary>
    public class GetCharactersAllData
    {
        public List<string> Characters = new List<string>();

        public static object ReadGetCharactersAllData(IDataReader reader)
        {
            GetCharactersAllData value = new GetCharactersAllData();

            // Characters
            foreach (IDataReader reader_Characters in reader.Nodes("Characters"))
            {
                // Strings are appended in the order the reader yields them, onto the list created
                // by the field initializer.
                value.Characters.Add(ObjectType.ReadString(reader_Characters));
            }

            return value;
        }

        public static void WriteGetCharactersAllData(IDataWriter writer, object obj)
        {
            GetCharactersAllData value = (GetCharactersAllData)obj;

            if (value == null)
            {
                return;
            }

            // Characters
            if (value.Characters != null)
            {
                // The array is opened with the element count, and each string is written into its
                // own Item slot before Finish.
                IDataArrayWriter writer_Characters = writer.Nodes("Characters", value.Characters.Count);
                foreach (var item_Characters in value.Characters)
                {
                    ObjectType.WriteString(writer_Characters.Item(), item_Characters);
                }
                writer_Characters.Finish();
            }
            else
            {
                // A null list becomes a zero-length array, keeping Write and Read symmetric: null
                // goes out and an empty list comes back.
                writer.Nodes("Characters", 0).Finish();
            }
        }

        public static object CloneGetCharactersAllData(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? (new GetCharactersAllData()) : null;
            }

            GetCharactersAllData src = (GetCharactersAllData)source;
            GetCharactersAllData value = target != null ? (GetCharactersAllData)target : new GetCharactersAllData();
            // Clearing prevents stale entries from a reused target from surviving the copy.
            value.Characters.Clear();
            foreach (var item_Characters in src.Characters)
            {
                value.Characters.Add(item_Characters);
            }
            return value;
        }

        public static bool ObjectEqualsGetCharactersAllData(object obj1, object obj2)
        {
            GetCharactersAllData a = (GetCharactersAllData)obj1;
            GetCharactersAllData b = (GetCharactersAllData)obj2;

            if (a == null && b == null)
            {
                return true;
            }
            else if (a == null || b == null)
            {
                return false;
            }

            // Lists compare by length and then element by element with ordinal string equality, so
            // duplicates count. For example, ["a","a"] differs from ["a"].
            if (a.Characters.Count != b.Characters.Count) return false;
            for (int i = 0; i < a.Characters.Count; i++)
            {
                if (a.Characters[i] != b.Characters[i])
                {
                    return false;
                }
            }
            return true;
        }

        public static void ExchangeGetCharactersAllData(object obj, IExchange ex)
        {
            GetCharactersAllData value = (GetCharactersAllData)obj;

            if (value == null)
            {
                return;
            }

            // The exchange result replaces the list reference and must be a List<string> or null,
            // or the cast throws.
            value.Characters = (List<string>)ex.Exchange("Characters", value.Characters);
        }

        #region Manually

        #endregion
    }

    #endregion

    #region GetCharactersAllDataResult

    /// <summary>
    /// This result bundles two lists of nested models and one string. The nested elements are read,
    /// written, cloned and compared through the TypeInfo entries on CoreModelFormatter, while this
    /// class handles only the list framing.
    /// </summary>
    public class GetCharactersAllDataResult
    {
        /// <summary>
        /// These elements are handled only through CoreModelFormatter.CharacterAttrChangedTypeInfo,
        /// never field by field here.
        /// </summary>
        public List<CharacterAttrChanged> roleAllAttrs = new List<CharacterAttrChanged>();

        /// <summary>
        /// These elements go through CoreModelFormatter.LoginRoleOtherInfoTypeInfo in the same way.
        /// </summary>
        public List<LoginRoleOtherInfo> roleOtherInfos = new List<LoginRoleOtherInfo>();

        /// <summary>
        /// A plain string copied and compared like the other string fields. It is null until
        /// assigned.
        /// </summary>
        public string DeadBackPos;

        public static object ReadGetCharactersAllDataResult(IDataReader reader)
        {
            GetCharactersAllDataResult value = new GetCharactersAllDataResult();

            // roleAllAttrs
            foreach (IDataReader reader_roleAllAttrs in reader.Nodes("roleAllAttrs"))
            {
                // Each child node is handed to the formatter's Read, and the returned object is
                // cast back to CharacterAttrChanged. A result of another type throws.
                value.roleAllAttrs.Add((CharacterAttrChanged)CoreModelFormatter.CharacterAttrChangedTypeInfo.Read(reader_roleAllAttrs));
            }

            // roleOtherInfos
            foreach (IDataReader reader_roleOtherInfos in reader.Nodes("roleOtherInfos"))
            {
                // The second list is read the same way from the "roleOtherInfos" node through its
                // own TypeInfo.
                value.roleOtherInfos.Add((LoginRoleOtherInfo)CoreModelFormatter.LoginRoleOtherInfoTypeInfo.Read(reader_roleOtherInfos));
            }

            // DeadBackPos
            value.DeadBackPos = ObjectType.ReadString(reader.Node("DeadBackPos"));

            // Both lists and DeadBackPos have now been filled from their named nodes, the same
            // three names Write emits.
            return value;
        }

        public static void WriteGetCharactersAllDataResult(IDataWriter writer, object obj)
        {
            GetCharactersAllDataResult value = (GetCharactersAllDataResult)obj;

            if (value == null)
            {
                return;
            }

            // roleAllAttrs
            if (value.roleAllAttrs != null)
            {
                // Each element is written into its own array slot by the formatter's Write, which
                // receives the element as an object.
                IDataArrayWriter writer_roleAllAttrs = writer.Nodes("roleAllAttrs", value.roleAllAttrs.Count);
                foreach (var item_roleAllAttrs in value.roleAllAttrs)
                {
                    CoreModelFormatter.CharacterAttrChangedTypeInfo.Write(writer_roleAllAttrs.Item(), item_roleAllAttrs);
                }
                writer_roleAllAttrs.Finish();
            }
            else
            {
                // A null roleAllAttrs list is written as an empty array, so Read returns an empty
                // list rather than failing to find the node.
                writer.Nodes("roleAllAttrs", 0).Finish();
            }

            // roleOtherInfos
            if (value.roleOtherInfos != null)
            {
                // The second list follows the same count, Item and Finish sequence with its own
                // TypeInfo.
                IDataArrayWriter writer_roleOtherInfos = writer.Nodes("roleOtherInfos", value.roleOtherInfos.Count);
                foreach (var item_roleOtherInfos in value.roleOtherInfos)
                {
                    CoreModelFormatter.LoginRoleOtherInfoTypeInfo.Write(writer_roleOtherInfos.Item(), item_roleOtherInfos);
                }
                writer_roleOtherInfos.Finish();
            }
            else
            {
                // The null case again yields a zero-length array node.
                writer.Nodes("roleOtherInfos", 0).Finish();
            }

            // DeadBackPos
            ObjectType.WriteString(writer.Node("DeadBackPos"), value.DeadBackPos);
        }

        public static object CloneGetCharactersAllDataResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? (new GetCharactersAllDataResult()) : null;
            }

            GetCharactersAllDataResult src = (GetCharactersAllDataResult)source;
            GetCharactersAllDataResult value = target != null ? (GetCharactersAllDataResult)target : new GetCharactersAllDataResult();
            // The target list is cleared so that a reused target ends with exactly the source's
            // elements.
            value.roleAllAttrs.Clear();
            foreach (var item_roleAllAttrs in src.roleAllAttrs)
            {
                // Each element is cloned with target null, so the copy gets element objects
                // produced by the formatter's Clone rather than the source's references. autoNew
                // is passed down unchanged.
                value.roleAllAttrs.Add((CharacterAttrChanged)CoreModelFormatter.CharacterAttrChangedTypeInfo.Clone(item_roleAllAttrs, null, autoNew));
            }
            value.roleOtherInfos.Clear();
            foreach (var item_roleOtherInfos in src.roleOtherInfos)
            {
                // The second list is deep-copied the same way, element by element through its
                // TypeInfo.
                value.roleOtherInfos.Add((LoginRoleOtherInfo)CoreModelFormatter.LoginRoleOtherInfoTypeInfo.Clone(item_roleOtherInfos, null, autoNew));
            }
            // The string is shared by reference, which is a full copy for an immutable type.
            value.DeadBackPos = src.DeadBackPos;
            return value;
        }

        public static bool ObjectEqualsGetCharactersAllDataResult(object obj1, object obj2)
        {
            GetCharactersAllDataResult a = (GetCharactersAllDataResult)obj1;
            GetCharactersAllDataResult b = (GetCharactersAllDataResult)obj2;

            if (a == null && b == null)
            {
                return true;
            }
            else if (a == null || b == null)
            {
                return false;
            }

            if (a.roleAllAttrs.Count != b.roleAllAttrs.Count) return false;
            for (int i = 0; i < a.roleAllAttrs.Count; i++)
            {
                // Elements are compared pairwise by index through the formatter's ObjectEquals.
                // The first mismatch returns false, so equal contents in a different order are
                // unequal.
                if (!CoreModelFormatter.CharacterAttrChangedTypeInfo.ObjectEquals(a.roleAllAttrs[i], b.roleAllAttrs[i]))
                {
                    return false;
                }
            }
            if (a.roleOtherInfos.Count != b.roleOtherInfos.Count) return false;
            for (int i = 0; i < a.roleOtherInfos.Count; i++)
            {
                // The second list is checked only after the first matches in full.
                if (!CoreModelFormatter.LoginRoleOtherInfoTypeInfo.ObjectEquals(a.roleOtherInfos[i], b.roleOtherInfos[i]))
                {
                    return false;
                }
            }
            // DeadBackPos is compared last with ordinal string equality.
            if (a.DeadBackPos != b.DeadBackPos) return false;
            return true;
        }

        public static void ExchangeGetCharactersAllDataResult(object obj, IExchange ex)
        {
            GetCharactersAllDataResult value = (GetCharactersAllDataResult)obj;

            if (value == null)
            {
                return;
            }

            // Each field is replaced by the exchange's return value and cast to its declared type.
            // A mismatched type from the exchange throws at that cast.
            value.roleAllAttrs = (List<CharacterAttrChanged>)ex.Exchange("roleAllAttrs", value.roleAllAttrs);
            value.roleOtherInfos = (List<LoginRoleOtherInfo>)ex.Exchange("roleOtherInfos", value.roleOtherInfos);
            value.DeadBackPos = (string)ex.Exchange("DeadBackPos", value.DeadBackPos);
        }

        #region Manually

        #endregion
    }

    #endregion

    #region GetAllItemsWh

    /// <summary>
    /// This request carries no fields. Its type alone asks for the item list that
    /// GetAllItemsWhResult returns.
    /// </summary>
    public class GetAllItemsWh
    {
        public static object ReadGetAllItemsWh(IDataReader reader)
        {
            // No reader access takes place, and a default instance is returned.
            GetAllItemsWh value = new GetAllItemsWh();
            return value;
        }

        public static void WriteGetAllItemsWh(IDataWriter writer, object obj)
        {
            GetAllItemsWh value = (GetAllItemsWh)obj;
        }

        public static object CloneGetAllItemsWh(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? (new GetAllItemsWh()) : null;
            }

            GetAllItemsWh src = (GetAllItemsWh)source;
            // The target is returned if given, otherwise a new instance. No fields need copying.
            GetAllItemsWh value = target != null ? (GetAllItemsWh)target : new GetAllItemsWh();
            return value;
        }

        public static bool ObjectEqualsGetAllItemsWh(object obj1, object obj2)
        {
            GetAllItemsWh a = (GetAllItemsWh)obj1;
            GetAllItemsWh b = (GetAllItemsWh)obj2;

            if (a == null && b == null)
            {
                return true;
            }
            else if (a == null || b == null)
            {
                return false;
            }

            // Both arguments are non-null here, which is enough for equality.
            return true;
        }

        public static void ExchangeGetAllItemsWh(object obj, IExchange ex)
        {
            GetAllItemsWh value = (GetAllItemsWh)obj;
        }

        #region Manually

        #endregion
    }

    #endregion

    #region GetAllItemsWhResult

    /// <summary>
    /// This result holds a list of PlayerInventoryItem plus two integers. The list elements are
    /// delegated to InventoryModelFormatter's TypeInfo, and the integers are read and written
    /// directly.
    /// </summary>
    public class GetAllItemsWhResult
    {
        /// <summary>
        /// Elements belong to another namespace and are handled through
        /// ZalreRen.Models.InventoryModels.InventoryModelFormatter, not through CoreModelFormatter.
        /// </summary>
        public List<ZalreRen.Models.InventoryModels.PlayerInventoryItem> items = new List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>();

        /// <summary>
        /// A 32-bit integer that defaults to 0 until Read, Clone or Exchange sets it.
        /// </summary>
        public int MaxInventorySlot;

        /// <summary>
        /// A 32-bit integer, also 0 on construction, written and read with the Int32 helpers.
        /// </summary>
        public int WarehouseActivated;

        public static object ReadGetAllItemsWhResult(IDataReader reader)
        {
            GetAllItemsWhResult value = new GetAllItemsWhResult();

            // items
            foreach (IDataReader reader_items in reader.Nodes("items"))
            {
                // Each "items" child is read by PlayerInventoryItemTypeInfo and cast back to
                // PlayerInventoryItem.
                value.items.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(reader_items));
            }

            // MaxInventorySlot
            value.MaxInventorySlot = ObjectType.ReadInt32(reader.Node("MaxInventorySlot"));

            // WarehouseActivated
            value.WarehouseActivated = ObjectType.ReadInt32(reader.Node("WarehouseActivated"));

            // Reaching here, the list and both integers have been filled from the nodes Write
            // emits under the same names.
            return value;
        }

        public static void WriteGetAllItemsWhResult(IDataWriter writer, object obj)
        {
            GetAllItemsWhResult value = (GetAllItemsWhResult)obj;

            if (value == null)
            {
                return;
            }

            // items
            if (value.items != null)
            {
                // The count comes from items.Count, and the loop writes one Item per element
                // through the inventory formatter before Finish.
                IDataArrayWriter writer_items = writer.Nodes("items", value.items.Count);
                foreach (var item_items in value.items)
                {
                    ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(writer_items.Item(), item_items);
                }
                writer_items.Finish();
            }
            else
            {
                // A null items list is written as an empty array, so Read returns an empty list.
                writer.Nodes("items", 0).Finish();
            }

            // MaxInventorySlot
            ObjectType.WriteInt32(writer.Node("MaxInventorySlot"), value.MaxInventorySlot);

            // WarehouseActivated
            ObjectType.WriteInt32(writer.Node("WarehouseActivated"), value.WarehouseActivated);
        }

        public static object CloneGetAllItemsWhResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? (new GetAllItemsWhResult()) : null;
            }

            GetAllItemsWhResult src = (GetAllItemsWhResult)source;
            GetAllItemsWhResult value = target != null ? (GetAllItemsWhResult)target : new GetAllItemsWhResult();
            // Clearing the target's list first means a reused target ends with only the source's
            // items.
            value.items.Clear();
            foreach (var item_items in src.items)
            {
                // Each item is cloned through the inventory formatter with a null target, giving
                // the copy its own item objects. autoNew is passed along.
                value.items.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item_items, null, autoNew));
            }
            value.MaxInventorySlot = src.MaxInventorySlot;
            // The integers copy by value, completing the clone.
            value.WarehouseActivated = src.WarehouseActivated;
            return value;
        }

        public static bool ObjectEqualsGetAllItemsWhResult(object obj1, object obj2)
        {
            GetAllItemsWhResult a = (GetAllItemsWhResult)obj1;
            GetAllItemsWhResult b = (GetAllItemsWhResult)obj2;

            if (a == null && b == null)
            {
                return true;
            }
            else if (a == null || b == null)
            {
                return false;
            }

            if (a.items.Count != b.items.Count) return false;
            for (int i = 0; i < a.items.Count; i++)
            {
                // Items must match in both order and content according to the inventory
                // formatter's ObjectEquals.
                if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(a.items[i], b.items[i]))
                {
                    return false;
                }
            }
            if (a.MaxInventorySlot != b.MaxInventorySlot) return false;
            // The two integers are compared only after every item has matched.
            if (a.WarehouseActivated != b.WarehouseActivated) return false;
            return true;
        }

        public static void ExchangeGetAllItemsWhResult(object obj, IExchange ex)
        {
            GetAllItemsWhResult value = (GetAllItemsWhResult)obj;

            if (value == null)
            {
                return;
            }

            value.items = (List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange("items", value.items);
            // Unboxing with (int) needs a boxed Int32 back from the exchange. A boxed long or a
            // null would throw InvalidCastException or NullReferenceException here.
            value.MaxInventorySlot = (int)ex.Exchange("MaxInventorySlot", value.MaxInventorySlot);
            value.WarehouseActivated = (int)ex.Exchange("WarehouseActivated", value.WarehouseActivated);
        }

        #region Manually

        #endregion
    }

    #endregion
}
