/*
 * Pairs an equip location, Pos, with a character key, Character, and resolves that key to a
 * CharacterInfo through DataStorage. The static Read, Write, Clone, ObjectEquals and Exchange
 * routines take untyped objects, cast them to this class, and handle Pos as an enum and Character
 * as a string under those names.
 */
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RefineEffectModel;
using ZalreRen.Models.CoreModels;
using Melvitor;

namespace ZalreRen.Models.EquipModels
{
    public class UnloadEquipment
    {

        public EquipLocation Pos;
        public string Character;




        /// <summary>
        /// Looks up Character as a key in DataStorage for type CharacterInfo. The as cast gives
        /// null instead of throwing when the stored object is not a CharacterInfo.
        /// </summary>
        public ZalreRen.Models.CoreModels.CharacterInfo GetCharacterObject()
        {
            return Melvitor.DataStorage.GetObject(this.Character, typeof(ZalreRen.Models.CoreModels.CharacterInfo)) as ZalreRen.Models.CoreModels.CharacterInfo;
        }






        public static object ReadUnloadEquipment(Melvitor.IDataReader reader)
        {
            UnloadEquipment obj = new UnloadEquipment();

            // Pos is read as an enum against EquipLocation, and Character as a plain string, into
            // a new instance that is always returned.
            obj.Pos = (EquipLocation)Melvitor.ObjectType.ReadEnum(reader.Node("Pos"), typeof(EquipLocation));
            obj.Character = (string)Melvitor.ObjectType.ReadString(reader.Node("Character"));

            return obj;
        }

        public static void WriteUnloadEquipment(Melvitor.IDataWriter writer, object value)
        {
            UnloadEquipment obj = (UnloadEquipment)value;

                

            // A null value writes neither node.
            if (obj == null)
                return;

            Melvitor.ObjectType.WriteEnum(writer.Node("Pos"), obj.Pos);
            Melvitor.ObjectType.WriteString(writer.Node("Character"), obj.Character);
        }

        public static object CloneUnloadEquipment(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // With no source, autoNew chooses between a new instance holding the default
                // location and a null Character, or a null result.
                if (autoNew)
                    return new UnloadEquipment();
                else
                    return null;
            }

            var obj = (UnloadEquipment)source;
            var targetObj = target != null ? (UnloadEquipment)target : new UnloadEquipment();









            targetObj.Pos = (EquipLocation)obj.Pos;
            // Strings are immutable, so sharing the source's Character reference with the target
            // behaves as a full copy.
            targetObj.Character = (string)obj.Character;

            return targetObj;
        }

        public static bool ObjectEqualsUnloadEquipment(object obj1, object obj2)
        {
            UnloadEquipment val1 = (UnloadEquipment)obj1;
            UnloadEquipment val2 = (UnloadEquipment)obj2;

            if (val1 == null && val2 == null)
                return true;
            if (val1 == null || val2 == null)
                return false;

            

            if (val1.Pos != val2.Pos) return false;
            // String != compares contents, so two separately read copies of the same key count as
            // equal, as do two null keys.
            if (val1.Character != val2.Character) return false;

            return true;
        }

        public static void ExchangeUnloadEquipment(object obj, Melvitor.IExchange ex)
        {
            UnloadEquipment val = (UnloadEquipment)obj;
            if (val == null)
                return;


            
            val.Pos = (EquipLocation)ex.Exchange(nameof(Pos), val.Pos);
            val.Character = (string)ex.Exchange(nameof(Character), val.Character);
        }
    }
}
