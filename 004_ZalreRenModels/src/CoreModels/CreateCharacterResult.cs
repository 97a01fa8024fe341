/*
 * Holds the reply to character creation: whether the character is active, and the player's name.
 * Read and Write move the two fields through reader and writer nodes named after them. Clone
 * copies them into a given or new instance, ObjectEquals compares them, and Exchange routes each
 * through an IExchange under the same names.
 */
using Melvitor;
using Melvitor.Rex;
using System;

namespace ZalreRen.Models.CoreModels
{
    public class CreateCharacterResult
    {
        // generated section @TypeField
        public bool IsCharacterActive;
        public string PlayerName;
        // end generated section @TypeField

        // generated section @TypeIO
        public static object ReadCreateCharacterResult(Melvitor.IDataReader reader)
        {
            // Each call builds a new instance, and the fields are read under the same names that
            // Write uses.
            ZalreRen.Models.CoreModels.CreateCharacterResult value = new ZalreRen.Models.CoreModels.CreateCharacterResult();
            value.IsCharacterActive = Melvitor.ObjectType.ReadBoolean(reader.Node("IsCharacterActive"));
            value.PlayerName = Melvitor.ObjectType.ReadString(reader.Node("PlayerName"));
            return value;
        }

        public static void WriteCreateCharacterResult(Melvitor.IDataWriter writer, object value)
        {
            ZalreRen.Models.CoreModels.CreateCharacterResult obj = ((ZalreRen.Models.CoreModels.CreateCharacterResult)value);
            // A null value writes no nodes at all, and a value of another type makes the cast
            // above throw.
            if (obj == null)
                return;

            Melvitor.ObjectType.WriteBoolean(writer.Node("IsCharacterActive"), obj.IsCharacterActive);
            Melvitor.ObjectType.WriteString(writer.Node("PlayerName"), obj.PlayerName);
        }

        public static object CloneCreateCharacterResult(object source, object target, bool autoNew)
        {
            // With no source, autoNew picks a blank instance (IsCharacterActive false, PlayerName
            // null) or null.
            if (source == null)
            {
                if (autoNew)
                    return new ZalreRen.Models.CoreModels.CreateCharacterResult();
                else
                    return null;
            }

            ZalreRen.Models.CoreModels.CreateCharacterResult obj1 = (ZalreRen.Models.CoreModels.CreateCharacterResult)source;
            // An existing target is overwritten in place. The fields are a bool value and an
            // immutable string, so the copy shares nothing that could change later.
            ZalreRen.Models.CoreModels.CreateCharacterResult obj2 = target != null ? (ZalreRen.Models.CoreModels.CreateCharacterResult)target : new ZalreRen.Models.CoreModels.CreateCharacterResult();
            obj2.IsCharacterActive = obj1.IsCharacterActive;
            obj2.PlayerName = obj1.PlayerName;
            return obj2;
        }

        public static bool ObjectEqualsCreateCharacterResult(object obj1, object obj2)
        {
            ZalreRen.Models.CoreModels.CreateCharacterResult a = (ZalreRen.Models.CoreModels.CreateCharacterResult)obj1;
            ZalreRen.Models.CoreModels.CreateCharacterResult b = (ZalreRen.Models.CoreModels.CreateCharacterResult)obj2;

            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;
            // Null instances match only each other; otherwise the flag and the name text must both
            // match.
            if (a.IsCharacterActive != b.IsCharacterActive) return false;
            if (a.PlayerName != b.PlayerName) return false;
            return true;
        }

        public static void ExchangeCreateCharacterResult(object obj, IExchange ex)
        {
            ZalreRen.Models.CoreModels.CreateCharacterResult value = (ZalreRen.Models.CoreModels.CreateCharacterResult)obj;
            if (value == null)
                return;

            // The exchange returns an object, which is unboxed to Boolean and stored back.
            value.IsCharacterActive = (Boolean)ex.Exchange("IsCharacterActive", value.IsCharacterActive);
            value.PlayerName = (String)ex.Exchange("PlayerName", value.PlayerName);
        }
        // end generated section @TypeIO

    }
}
