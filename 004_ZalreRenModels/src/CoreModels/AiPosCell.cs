/*
 * Pairs an int Weight with a PosKey string and supplies static routines to read, write, clone,
 * compare and exchange both under nodes or keys named after the fields. No routine here uses
 * Weight to pick anything; it is only stored and carried.
 */
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models;


namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// AiPosCell
    /// </summary>
    public class AiPosCell
    {
        /// <summary>
        /// 权重
        /// </summary>
        public int Weight;

        /// <summary>
        /// 对应关卡模型配置里配置的PosKey
        /// </summary>
        public string PosKey;

        #region 静态支持
        public static object ReadAiPosCell(IDataReader reader)
        {
            AiPosCell value = new AiPosCell();
            value.Weight = ObjectType.ReadInt32(reader.Node("Weight"));
            value.PosKey = ObjectType.ReadString(reader.Node("PosKey"));
            return value;
        }

        public static void WriteAiPosCell(IDataWriter writer, object value)
        {
            AiPosCell obj = (AiPosCell)value;

            if (obj == null)
            {
                // A null cell writes nothing, so neither Weight nor PosKey appears.
                return;
            }

            ObjectType.WriteInt32(writer.Node("Weight"), obj.Weight);
            ObjectType.WriteString(writer.Node("PosKey"), obj.PosKey);
        }

        public static object CloneAiPosCell(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new AiPosCell();
                }
                else
                {
                    return null;
                }
            }

            AiPosCell s = (AiPosCell)source;
            // A given target is reused and returned.
            AiPosCell t = target != null ? (AiPosCell)target : new AiPosCell();


            t.Weight = s.Weight;
            // PosKey is copied by reference, which is enough because strings are immutable.
            t.PosKey = s.PosKey;
            return t;
        }

        public static bool ObjectEqualsAiPosCell(object obj1, object obj2)
        {
            AiPosCell value1 = (AiPosCell)obj1;
            AiPosCell value2 = (AiPosCell)obj2;

            if (value1 == null && value2 == null)
            {
                return true;
            }
            if (value1 == null || value2 == null)
            {
                return false;
            }

            if (value1.Weight != value2.Weight) return false;
            // PosKey compares by string content; a null key equals only another null key.
            if (value1.PosKey != value2.PosKey) return false;
            return true;
        }


        public static void ExchangeAiPosCell(object obj, IExchange ex)
        {
            AiPosCell value = (AiPosCell)obj;

            if (value == null)
            {
                return;
            }

            // Weight is unboxed with an (int) cast and PosKey cast to string, in the same order as
            // the fields are written.
            value.Weight = (int)ex.Exchange("Weight", value.Weight);
            value.PosKey = (string)ex.Exchange("PosKey", value.PosKey);
        }

        #endregion
    }
}
