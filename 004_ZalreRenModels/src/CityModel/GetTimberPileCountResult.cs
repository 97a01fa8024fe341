/*
 * Carries one integer, TimberPileCount, under a node of the same name, with static hooks to read,
 * write, clone, compare and exchange it.
 */
using Melvitor;

namespace ZalreRen.Models.CityModel
{
    public class GetTimberPileCountResult
    {
        /// <summary>
        /// Starts at 0 on construction, which is also the value of the object that Clone returns
        /// for a null source with autoNew set.
        /// </summary>
        public int TimberPileCount;

        public static object ReadGetTimberPileCountResult(Melvitor.IDataReader reader)
		{
			GetTimberPileCountResult ins = new GetTimberPileCountResult();
			ins.TimberPileCount = Melvitor.ObjectType.ReadInt32(reader.Node("TimberPileCount"));
			return ins;
		}
        public static void WriteGetTimberPileCountResult(Melvitor.IDataWriter writer, object value)
		{
			GetTimberPileCountResult data = (GetTimberPileCountResult)value;
            if (data == null) return;
			
			// Nothing is written for a null value, so no "TimberPileCount" node appears in that
			// case.
			Melvitor.ObjectType.WriteInt32(writer.Node("TimberPileCount"), data.TimberPileCount);
		}
        public static object CloneGetTimberPileCountResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return (autoNew ? new GetTimberPileCountResult() : null);
            }
            GetTimberPileCountResult src = (GetTimberPileCountResult)source;
			GetTimberPileCountResult tar = target != null ? (GetTimberPileCountResult)target : new GetTimberPileCountResult();
            // An existing target is overwritten in place and returned, so a caller holding that
            // object sees the new count.
            tar.TimberPileCount = src.TimberPileCount;
            return tar;
        }
        public static bool ObjectEqualsGetTimberPileCountResult(object obj1, object obj2)
        {
            GetTimberPileCountResult a = (GetTimberPileCountResult)obj1;
            GetTimberPileCountResult b = (GetTimberPileCountResult)obj2;
            if (a == null && b == null)
            {
                return true;
            }
            if (a == null || b == null)
            {
                return false;
            }

            if (a.TimberPileCount != b.TimberPileCount) return false;

            return true;
        }
        public static void ExchangeGetTimberPileCountResult(object obj, IExchange ex)
		{
			GetTimberPileCountResult data = (GetTimberPileCountResult)obj;
            if (data == null) return;
			
			// The exchange must return a boxed int. A null or any other type fails the unboxing
			// cast.
			data.TimberPileCount = (int)ex.Exchange(nameof(data.TimberPileCount), data.TimberPileCount);
		}
	}
}
