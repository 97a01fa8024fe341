/*
 * Wraps a single PlayerCharacterItem so it can be read, written, cloned, compared and exchanged as
 * one unit; every method hands the Character field to
 * CoreModelFormatter.PlayerCharacterItemTypeInfo and adds only null handling around it.
 */
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
    // ======================================================
    /// <summary>
    /// 角色更新通知
    /// </summary>
    public class CharacterUpsertNotify
    {
		/// <summary>
		/// No initializer, so it is null until Read, Clone or Exchange sets it.
		/// </summary>
		public PlayerCharacterItem Character;

        public static object ReadCharacterUpsertNotify(IDataReader reader)
        {
			CharacterUpsertNotify obj = new CharacterUpsertNotify();
			obj.Character = (PlayerCharacterItem)CoreModelFormatter.PlayerCharacterItemTypeInfo.Read(reader.Node("Character"));
			
            return obj;
        }

        public static void WriteCharacterUpsertNotify(IDataWriter writer, object value)
        {
            var obj = (CharacterUpsertNotify)value;
            // A null notify writes nothing, not even an empty Character node.
            if (obj == null)
                return;
			CoreModelFormatter.PlayerCharacterItemTypeInfo.Write(writer.Node("Character"), obj.Character);
		}

        public static object CloneCharacterUpsertNotify(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new CharacterUpsertNotify();
                else
                    return null;
            }
            var obj = (CharacterUpsertNotify)source;
            var clone = target != null ? (CharacterUpsertNotify)target : new CharacterUpsertNotify();
			// A reused target keeps its identity but always receives a new Character copy, since
			// the nested Clone is given a null target.
			clone.Character = (PlayerCharacterItem)CoreModelFormatter.PlayerCharacterItemTypeInfo.Clone(obj.Character, null, autoNew);
            return clone;
        }

        /// <summary>
        /// Null equals null and null never equals an instance; otherwise the result is exactly
        /// PlayerCharacterItemTypeInfo's verdict on the two Character values.
        /// </summary>
        public static bool ObjectEqualsCharacterUpsertNotify(object obj1, object obj2)
        {
            var item1 = (CharacterUpsertNotify)obj1;
            var item2 = (CharacterUpsertNotify)obj2;
            if(item1 == null && item2 == null)
                return true;
            if(item1 == null || item2 == null)
                return false;
			if(!CoreModelFormatter.PlayerCharacterItemTypeInfo.ObjectEquals(item1.Character, item2.Character))
				return false;
            return true;
        }

        public static void ExchangeCharacterUpsertNotify(object obj, IExchange ex)
        {
            var item = (CharacterUpsertNotify)obj;
            if(item == null)
                return;
			// The object ex.Exchange returns for the Character key replaces the field and is cast
			// to PlayerCharacterItem.
			item.Character = (PlayerCharacterItem)ex.Exchange("Character", item.Character);
		}
    }
}
