/*
 * Extends TalentExInfo with one GameSystemType value and provides the read, write, clone, equality
 * and exchange routines the data layer calls for it. Read parses the "GameSystem" node as that
 * enum and Write emits it under the same name, so a round trip keeps the value. Clone, equality
 * and exchange cover only GameSystem; these routines do not touch members inherited from
 * TalentExInfo.
 */
using Melvitor;
using System;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.TalentModels
{
    public class TalentUnlockGameSystem : TalentExInfo
    {
        public GameSystemType GameSystem;

        public static object ReadTalentUnlockGameSystem(IDataReader reader)
        {
            TalentUnlockGameSystem obj = new TalentUnlockGameSystem();
            // The result passes through object before the cast to GameSystemType, so the cast is
            // an unboxing conversion and needs a boxed GameSystemType.
            obj.GameSystem = (GameSystemType)(object)ObjectType.ReadEnum(reader.Node("GameSystem"), typeof(GameSystemType));
            return obj;
        }

        public static void WriteTalentUnlockGameSystem(IDataWriter writer, object value)
        {
            TalentUnlockGameSystem obj = (TalentUnlockGameSystem)value;
            if (obj != null)
            {
                // The enum is boxed as System.Enum for the general-purpose writer.
                ObjectType.WriteEnum(writer.Node("GameSystem"), (Enum)obj.GameSystem);
            }
        }

        public static object CloneTalentUnlockGameSystem(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new TalentUnlockGameSystem() : null;
            }

            TalentUnlockGameSystem from = (TalentUnlockGameSystem)source;
            TalentUnlockGameSystem to = target != null ? (TalentUnlockGameSystem)target : new TalentUnlockGameSystem();
            to.GameSystem = from.GameSystem;
            return to;
        }

        public static bool ObjectEqualsTalentUnlockGameSystem(object obj1, object obj2)
        {
            TalentUnlockGameSystem left = (TalentUnlockGameSystem)obj1;
            TalentUnlockGameSystem right = (TalentUnlockGameSystem)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // Enum values compare by their underlying number.
            return left.GameSystem == right.GameSystem;
        }

        public static void ExchangeTalentUnlockGameSystem(object obj, IExchange ex)
        {
            TalentUnlockGameSystem item = (TalentUnlockGameSystem)obj;
            if (item != null)
            {
                // The returned object must be a boxed GameSystemType; a null result would throw
                // when it is unboxed.
                item.GameSystem = (GameSystemType)ex.Exchange("GameSystem", (object)item.GameSystem);
            }
        }
    }
}
