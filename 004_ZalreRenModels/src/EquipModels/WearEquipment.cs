/*
 * Pairs an integer NumRid with a character key, Character, and resolves that key to a
 * CharacterInfo through DataStorage. The static routines take untyped objects, cast them to this
 * class, and read, write, clone, compare and exchange both fields, NumRid first, under names equal
 * to the field names.
 */
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RefineEffectModel;
using ZalreRen.Models.CoreModels;
using Melvitor;

namespace ZalreRen.Models.EquipModels
{
    public class WearEquipment
    {

        public int NumRid;
        public string Character;




        /// <summary>
        /// The lookup result goes through an as cast, so a stored object that is not a
        /// CharacterInfo gives null instead of an exception.
        /// </summary>
        public ZalreRen.Models.CoreModels.CharacterInfo GetCharacterObject()
        {
            return Melvitor.DataStorage.GetObject(this.Character, typeof(ZalreRen.Models.CoreModels.CharacterInfo)) as ZalreRen.Models.CoreModels.CharacterInfo;
        }






        public static object ReadWearEquipment(Melvitor.IDataReader reader)
        {
            WearEquipment obj = new WearEquipment();

            // Reading always builds and returns a new instance and never returns null.
            obj.NumRid = (int)Melvitor.ObjectType.ReadInt32(reader.Node("NumRid"));
            obj.Character = (string)Melvitor.ObjectType.ReadString(reader.Node("Character"));

            return obj;
        }

        public static void WriteWearEquipment(Melvitor.IDataWriter writer, object value)
        {
            WearEquipment obj = (WearEquipment)value;

                

            // A null value writes no NumRid or Character node.
            if (obj == null)
                return;

            Melvitor.ObjectType.WriteInt32(writer.Node("NumRid"), obj.NumRid);
            Melvitor.ObjectType.WriteString(writer.Node("Character"), obj.Character);
        }

        public static object CloneWearEquipment(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // Without a source, autoNew chooses between a new instance with NumRid 0 and a
                // null Character, or a null result.
                if (autoNew)
                    return new WearEquipment();
                else
                    return null;
            }

            var obj = (WearEquipment)source;
            // A supplied target has both fields overwritten, and that same object is returned.
            var targetObj = target != null ? (WearEquipment)target : new WearEquipment();









            targetObj.NumRid = (int)obj.NumRid;
            targetObj.Character = (string)obj.Character;

            return targetObj;
        }

        public static bool ObjectEqualsWearEquipment(object obj1, object obj2)
        {
            WearEquipment val1 = (WearEquipment)obj1;
            WearEquipment val2 = (WearEquipment)obj2;

            if (val1 == null && val2 == null)
                return true;
            if (val1 == null || val2 == null)
                return false;

            

            if (val1.NumRid != val2.NumRid) return false;
            // Character is compared by string contents, so equal keys from different reads match,
            // and two null keys also match.
            if (val1.Character != val2.Character) return false;

            return true;
        }

        public static void ExchangeWearEquipment(object obj, Melvitor.IExchange ex)
        {
            WearEquipment val = (WearEquipment)obj;
            if (val == null)
                return;


            
            val.NumRid = (int)ex.Exchange(nameof(NumRid), val.NumRid);
            // Each field is replaced by what the exchange returns for its name, so the IExchange
            // can change NumRid and Character as well as read them.
            val.Character = (string)ex.Exchange(nameof(Character), val.Character);
        }
    }
}
