/*
 * Wraps a single string, Npc, that serves as a lookup key for a CharacterInfo, with static hooks
 * that serialize, clone, compare and exchange that string. Only the key is stored and copied. The
 * character is fetched each time GetNpcObject is called and is never kept on the instance.
 */
using Melvitor;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.CityModel
{
    public class GetCanwuReward
    {
        public string Npc;
        /// <summary>
        /// Asks DataStorage for the object under the Npc key. The as-cast turns any result that is
        /// not a CharacterInfo into null instead of throwing.
        /// </summary>
        public CharacterInfo GetNpcObject() => DataStorage.GetObject(Npc, typeof(CharacterInfo)) as CharacterInfo;

        public static object ReadGetCanwuReward(Melvitor.IDataReader reader)
		{
			GetCanwuReward ins = new GetCanwuReward();
			ins.Npc = Melvitor.ObjectType.ReadString(reader.Node("Npc"));
			return ins;
		}
        public static void WriteGetCanwuReward(Melvitor.IDataWriter writer, object value)
		{
			GetCanwuReward data = (GetCanwuReward)value;
            if (data == null) return;
			
			Melvitor.ObjectType.WriteString(writer.Node("Npc"), data.Npc);
		}
        public static object CloneGetCanwuReward(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return (autoNew ? new GetCanwuReward() : null);
            }
            GetCanwuReward src = (GetCanwuReward)source;
			GetCanwuReward tar = target != null ? (GetCanwuReward)target : new GetCanwuReward();
            tar.Npc = src.Npc;
            return tar;
        }
        public static bool ObjectEqualsGetCanwuReward(object obj1, object obj2)
        {
            GetCanwuReward a = (GetCanwuReward)obj1;
            GetCanwuReward b = (GetCanwuReward)obj2;
            if (a == null && b == null)
            {
                return true;
            }
            if (a == null || b == null)
            {
                return false;
            }

            // Equality rests on the key alone, so two objects naming the same key match whatever
            // the stored character holds.
            if (a.Npc != b.Npc) return false;

            return true;
        }
        public static void ExchangeGetCanwuReward(object obj, IExchange ex)
		{
			GetCanwuReward data = (GetCanwuReward)obj;
            if (data == null) return;
			
			data.Npc = (string)ex.Exchange(nameof(data.Npc), data.Npc);
		}
	}
}
