/*
 * Holds the data for a character-creation request: an Info string, a list of DestinySkill strings,
 * three nested role-shape objects and a PlayerName. Five static routines work on the type as an
 * untyped object. Read builds a fresh instance from named reader nodes, and Write emits the same
 * node names. Clone copies into a given or new target, ObjectEquals compares field by field, and
 * Exchange passes each field through an IExchange and stores what comes back. Read, Write, Clone
 * and ObjectEquals hand the nested role-shape objects to the matching type info on
 * CoreModelFormatter instead of touching their fields.
 */
using Melvitor;
using Melvitor.Rex;
using System;
using System.Collections.Generic;

namespace ZalreRen.Models.CoreModels
{
    public class CreateCharacter
    {
        // generated section @TypeField
        public string Info;
        /// <summary>
        /// Starts as an empty list so Read can append to it directly; Write and ObjectEquals also
        /// accept null here and treat it as empty.
        /// </summary>
        public List<string> DestinySkill = new List<string>();
        public RoleShapeInfo RoleShape;
        public RoleShapeAvatarInfo RoleShapeAvatar;
        public RoleShapeBmAvatarInfo RoleShapeBmAvatar;
        public string PlayerName;
        // end generated section @TypeField

        // generated section @TypeIO
        public static object ReadCreateCharacter(Melvitor.IDataReader reader)
        {
            // Read always starts from a new instance, so DestinySkill is the empty list from the
            // field initializer and items are appended without clearing.
            ZalreRen.Models.CoreModels.CreateCharacter value = new ZalreRen.Models.CoreModels.CreateCharacter();
            value.Info = Melvitor.ObjectType.ReadString(reader.Node("Info"));
            // The type info's result is cast to RoleShapeInfo; a null result passes through, while
            // an object of another type makes the cast throw InvalidCastException.
            value.RoleShape = (ZalreRen.Models.CoreModels.RoleShapeInfo)ZalreRen.Models.CoreModels.CoreModelFormatter.RoleShapeInfoTypeInfo.Read(reader.Node("RoleShape"));
            value.RoleShapeAvatar = (ZalreRen.Models.CoreModels.RoleShapeAvatarInfo)ZalreRen.Models.CoreModels.CoreModelFormatter.RoleShapeAvatarInfoTypeInfo.Read(reader.Node("RoleShapeAvatar"));
            value.RoleShapeBmAvatar = (ZalreRen.Models.CoreModels.RoleShapeBmAvatarInfo)ZalreRen.Models.CoreModels.CoreModelFormatter.RoleShapeBmAvatarInfoTypeInfo.Read(reader.Node("RoleShapeBmAvatar"));
            value.PlayerName = Melvitor.ObjectType.ReadString(reader.Node("PlayerName"));
            // Each child node under DestinySkill becomes one string, in reader order; with no
            // child nodes the list stays empty.
            foreach (var item in reader.Nodes("DestinySkill"))
            {
                value.DestinySkill.Add(Melvitor.ObjectType.ReadString(item));
            }
            return value;
        }

        public static void WriteCreateCharacter(Melvitor.IDataWriter writer, object value)
        {
            // The cast throws if value is some other type; a null value passes the cast and is
            // caught by the check below, which writes nothing at all.
            ZalreRen.Models.CoreModels.CreateCharacter obj = ((ZalreRen.Models.CoreModels.CreateCharacter)value);
            if (obj == null)
                return;

            Melvitor.ObjectType.WriteString(writer.Node("Info"), obj.Info);
            ZalreRen.Models.CoreModels.CoreModelFormatter.RoleShapeInfoTypeInfo.Write(writer.Node("RoleShape"), obj.RoleShape);
            ZalreRen.Models.CoreModels.CoreModelFormatter.RoleShapeAvatarInfoTypeInfo.Write(writer.Node("RoleShapeAvatar"), obj.RoleShapeAvatar);
            ZalreRen.Models.CoreModels.CoreModelFormatter.RoleShapeBmAvatarInfoTypeInfo.Write(writer.Node("RoleShapeBmAvatar"), obj.RoleShapeBmAvatar);
            Melvitor.ObjectType.WriteString(writer.Node("PlayerName"), obj.PlayerName);
            // DestinySkill is written last, with the item count passed to Nodes up front and
            // Finish called once every Item slot is filled.
            if (obj.DestinySkill != null)
            {
                var arrWriter = writer.Nodes("DestinySkill", obj.DestinySkill.Count);
                foreach (var item in obj.DestinySkill)
                {
                    Melvitor.ObjectType.WriteString(arrWriter.Item(), item);
                }
                arrWriter.Finish();
            }
            else
            {
                // A null list is written as a zero-length array, so the DestinySkill node is
                // present either way and a later Read yields an empty list.
                writer.Nodes("DestinySkill", 0).Finish();
            }
        }

        public static object CloneCreateCharacter(object source, object target, bool autoNew)
        {
            // With no source, autoNew decides between a blank instance and null, and target is
            // ignored.
            if (source == null)
            {
                if (autoNew)
                    return new ZalreRen.Models.CoreModels.CreateCharacter();
                else
                    return null;
            }

            ZalreRen.Models.CoreModels.CreateCharacter obj1 = (ZalreRen.Models.CoreModels.CreateCharacter)source;
            // Passing a target copies into it in place, so callers holding that instance see the
            // new values; otherwise a new instance is filled.
            ZalreRen.Models.CoreModels.CreateCharacter obj2 = target != null ? (ZalreRen.Models.CoreModels.CreateCharacter)target : new ZalreRen.Models.CoreModels.CreateCharacter();
            // Strings are immutable, so sharing the reference is enough for Info and PlayerName.
            obj2.Info = obj1.Info;
            // Nested objects go through their type infos' Clone with the same autoNew flag instead
            // of being assigned directly.
            obj2.RoleShape = (ZalreRen.Models.CoreModels.RoleShapeInfo)ZalreRen.Models.CoreModels.CoreModelFormatter.RoleShapeInfoTypeInfo.Clone(obj1.RoleShape, autoNew: autoNew);
            obj2.RoleShapeAvatar = (ZalreRen.Models.CoreModels.RoleShapeAvatarInfo)ZalreRen.Models.CoreModels.CoreModelFormatter.RoleShapeAvatarInfoTypeInfo.Clone(obj1.RoleShapeAvatar, autoNew: autoNew);
            obj2.RoleShapeBmAvatar = (ZalreRen.Models.CoreModels.RoleShapeBmAvatarInfo)ZalreRen.Models.CoreModels.CoreModelFormatter.RoleShapeBmAvatarInfoTypeInfo.Clone(obj1.RoleShapeBmAvatar, autoNew: autoNew);
            obj2.PlayerName = obj1.PlayerName;
            // The target's list is kept and refilled rather than replaced, and a null list on the
            // target is recreated first so Clear cannot fail. For example, if the target holds [x]
            // and the source holds [a, b], the target holds [a, b] after Clear and the loop. A
            // null source list leaves the target list empty.
            if (obj2.DestinySkill == null)
                obj2.DestinySkill = new List<string>();
            obj2.DestinySkill.Clear();
            if (obj1.DestinySkill != null)
            foreach (var item in obj1.DestinySkill)
            {
                obj2.DestinySkill.Add(item);
            }
            return obj2;
        }

        public static bool ObjectEqualsCreateCharacter(object obj1, object obj2)
        {
            ZalreRen.Models.CoreModels.CreateCharacter a = (ZalreRen.Models.CoreModels.CreateCharacter)obj1;
            ZalreRen.Models.CoreModels.CreateCharacter b = (ZalreRen.Models.CoreModels.CreateCharacter)obj2;

            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;
            // != on strings compares contents, so two distinct string objects with the same text
            // count as equal; the checks stop at the first mismatch.
            if (a.Info != b.Info) return false;
            if (!ZalreRen.Models.CoreModels.CoreModelFormatter.RoleShapeInfoTypeInfo.ObjectEquals(a.RoleShape, b.RoleShape)) return false;
            if (!ZalreRen.Models.CoreModels.CoreModelFormatter.RoleShapeAvatarInfoTypeInfo.ObjectEquals(a.RoleShapeAvatar, b.RoleShapeAvatar)) return false;
            if (!ZalreRen.Models.CoreModels.CoreModelFormatter.RoleShapeBmAvatarInfoTypeInfo.ObjectEquals(a.RoleShapeBmAvatar, b.RoleShapeBmAvatar)) return false;
            if (a.PlayerName != b.PlayerName) return false;
            // A null list counts as length zero, so null and an empty list compare equal. Items
            // are compared by position, so [a, b] and [b, a] differ.
            int countA = a.DestinySkill != null ? a.DestinySkill.Count : 0;
            int countB = b.DestinySkill != null ? b.DestinySkill.Count : 0;
            if (countA != countB) return false;
            for (int i = 0; i < countA; i++)
            {
                if (a.DestinySkill[i] != b.DestinySkill[i]) return false;
            }
            return true;
        }

        public static void ExchangeCreateCharacter(object obj, IExchange ex)
        {
            // Each field is handed to the exchange under its own name with its current value, and
            // the returned object, cast to the field's type, replaces the field.
            ZalreRen.Models.CoreModels.CreateCharacter value = (ZalreRen.Models.CoreModels.CreateCharacter)obj;
            if (value == null)
                return;

            value.Info = (String)ex.Exchange("Info", value.Info);
            value.RoleShape = (ZalreRen.Models.CoreModels.RoleShapeInfo)ex.Exchange("RoleShape", value.RoleShape);
            value.RoleShapeAvatar = (ZalreRen.Models.CoreModels.RoleShapeAvatarInfo)ex.Exchange("RoleShapeAvatar", value.RoleShapeAvatar);
            value.RoleShapeBmAvatar = (ZalreRen.Models.CoreModels.RoleShapeBmAvatarInfo)ex.Exchange("RoleShapeBmAvatar", value.RoleShapeBmAvatar);
            value.PlayerName = (String)ex.Exchange("PlayerName", value.PlayerName);
            value.DestinySkill = (List<String>)ex.Exchange("DestinySkill", value.DestinySkill);
        }
        // end generated section @TypeIO

    }
}
