/*
 * Holds two integer settings, Combo and Select, with the static read, write, clone, compare and
 * exchange methods the data framework calls. Every method handles both fields under the same node
 * names, so a new field must be added to each of them.
 */
using System.Linq;

namespace ZalreRen.Models.BattleModels
{
    public class FightSetting
    {
        public int Combo;
        public int Select;

        public static object ReadFightSetting(Melvitor.IDataReader reader)
        {
            var setting = new FightSetting();
            setting.Combo = Melvitor.ObjectType.ReadInt32(reader.Node("Combo"));
            setting.Select = Melvitor.ObjectType.ReadInt32(reader.Node("Select"));
            return setting;
        }

        public static void WriteFightSetting(Melvitor.IDataWriter writer, object value)
        {
            var setting = (FightSetting)value;
            if (setting == null) { return; }
            Melvitor.ObjectType.WriteInt32(writer.Node("Combo"), setting.Combo);
            Melvitor.ObjectType.WriteInt32(writer.Node("Select"), setting.Select);
        }

        /// <summary>
        /// A null source gives a new instance with both fields at 0 when autoNew is set, and null
        /// otherwise. Otherwise both values are copied into the given target or into a new
        /// instance.
        /// </summary>
        public static object CloneFightSetting(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new FightSetting() : null;
            }
            var from = (FightSetting)source;
            var to = target != null ? (FightSetting)target : new FightSetting();
            to.Combo = from.Combo;
            to.Select = from.Select;
            return to;
        }

        /// <summary>
        /// Two nulls count as equal; otherwise both fields must match.
        /// </summary>
        public static bool ObjectEqualsFightSetting(object obj1, object obj2)
        {
            var left = (FightSetting)obj1;
            var right = (FightSetting)obj2;
            if (left == null && right == null) { return true; }
            if (left == null || right == null) { return false; }
            return left.Combo == right.Combo && left.Select == right.Select;
        }

        public static void ExchangeFightSetting(object obj, Melvitor.IExchange ex)
        {
            var setting = (FightSetting)obj;
            if (setting == null) { return; }
            setting.Combo = (int)ex.Exchange("Combo", setting.Combo);
            setting.Select = (int)ex.Exchange("Select", setting.Select);
        }
    }
}
