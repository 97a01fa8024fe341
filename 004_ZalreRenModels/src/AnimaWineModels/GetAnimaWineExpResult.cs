/*
 * Serialization handlers for GetAnimaWineExpResult, which holds a PlayerValueFloat, a list of
 * AnimaWineExpResult items and a float. Every handler visits the fields in the same order under
 * the same names: AnimaWine, ResultMsg, GetValue. Nested values go through the ClassTypeInfo
 * objects stored by CoreModelFormatter and AnimaWineModelFormatter, so both formatters must be
 * initialized before these handlers run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.AnimaWineModels
{
    /// <summary>
    /// 酿酒增加精华结果
    /// </summary>
    public partial class GetAnimaWineExpResult
    {
		/// <summary>
		/// 精华相关信息
		/// </summary>
		public PlayerValueFloat AnimaWine;

		/// <summary>
		/// 添加经验结果
		/// </summary>
		public List<AnimaWineExpResult> ResultMsg = new List<AnimaWineExpResult>();

		/// <summary>
		/// 获得的精华数值
		/// </summary>
		public float GetValue;

        public static object ReadGetAnimaWineExpResult(IDataReader reader)
        {
            GetAnimaWineExpResult value = new GetAnimaWineExpResult();
			value.AnimaWine = (PlayerValueFloat)CoreModelFormatter.PlayerValueFloatTypeInfo.Read(reader.Node("AnimaWine"));
			// Each child node becomes one item, appended in node order to the list the field
			// initializer created; with no child nodes the list stays empty.
			foreach(var readerChild in reader.Nodes("ResultMsg"))
			{
				value.ResultMsg.Add((AnimaWineExpResult)AnimaWineModelFormatter.AnimaWineExpResultTypeInfo.Read(readerChild));
			}
			// GetValue is read as a single-precision float, matching WriteSingle below.
			value.GetValue = ObjectType.ReadSingle(reader.Node("GetValue"));


            return value;
        }

        public static void WriteGetAnimaWineExpResult(IDataWriter writer, object value)
        {
            GetAnimaWineExpResult realValue = (GetAnimaWineExpResult)value;
            if (realValue == null)
            {
                return;
            }
            CoreModelFormatter.PlayerValueFloatTypeInfo.Write(writer.Node("AnimaWine"), realValue.AnimaWine);
			// A null ResultMsg is still written as an array with count 0, so reading it back gives
			// an empty list rather than null.
			if (realValue.ResultMsg != null)
			{
				// The item count is declared first, then one Item is written per element, and
				// Finish closes the array.
				var writerArray = writer.Nodes("ResultMsg", realValue.ResultMsg.Count);
				foreach (var valueChild in realValue.ResultMsg)
				{
					AnimaWineModelFormatter.AnimaWineExpResultTypeInfo.Write(writerArray.Item(), valueChild);
				}
				writerArray.Finish();
			}
			else
			{
				writer.Nodes("ResultMsg", 0).Finish();
			}
			ObjectType.WriteSingle(writer.Node("GetValue"), realValue.GetValue);

        }
  
        public static object CloneGetAnimaWineExpResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new GetAnimaWineExpResult();
                }
                else
                {
                    return null;
                }
            }

            var sourceValue = (GetAnimaWineExpResult)source;
            var result = target != null ? (GetAnimaWineExpResult)target : new GetAnimaWineExpResult();
			// The nested value is cloned with a null target instead of being filled into the
			// result's existing AnimaWine.
			result.AnimaWine = (PlayerValueFloat)CoreModelFormatter.PlayerValueFloatTypeInfo.Clone(sourceValue.AnimaWine, null, autoNew);
			// The result's list is cleared before copying, so cloning into an existing target
			// replaces its items rather than appending: a target with 3 items cloned from a source
			// with 2 ends with 2.
			result.ResultMsg.Clear();
			foreach (var child in sourceValue.ResultMsg)
			{
				result.ResultMsg.Add((AnimaWineExpResult)AnimaWineModelFormatter.AnimaWineExpResultTypeInfo.Clone(child, null, autoNew));
			}
			result.GetValue = sourceValue.GetValue;

            return result;
        }

        public static bool ObjectEqualsGetAnimaWineExpResult(object obj1, object obj2)
        {
            
            var value1 = (GetAnimaWineExpResult)obj1;
            var value2 = (GetAnimaWineExpResult)obj2;
            if (value1 == null && value2 == null)
            {
                return true;
            }
            else if (value1 == null || value2 == null)
            {
                return false;
            }

			if (!CoreModelFormatter.PlayerValueFloatTypeInfo.ObjectEquals(value1.AnimaWine, value2.AnimaWine))
				return false;

			// Lists must have the same length and match item by item in order, so [a, b] and [b,
			// a] differ.
			if (value1.ResultMsg.Count != value2.ResultMsg.Count)
				return false;
			for (int indexValue = 0; indexValue < value1.ResultMsg.Count; indexValue++)
			{
				if (!AnimaWineModelFormatter.AnimaWineExpResultTypeInfo.ObjectEquals(value1.ResultMsg[indexValue], value2.ResultMsg[indexValue]))
					return false;
			}

			// Exact float comparison, so 0.5f and 0.50001f count as different.
			if (value1.GetValue != value2.GetValue)
				return false;

            return true;
        }

        public static void ExchangeGetAnimaWineExpResult(object obj, IExchange ex)
        {
            var value = (GetAnimaWineExpResult)obj;
            if (value == null)
            {
                return;
            }
			// Each field is replaced by whatever the exchange returns for its name; the float cast
			// unboxes, so the object returned for GetValue has to be a boxed float.
			value.AnimaWine = (PlayerValueFloat)ex.Exchange("AnimaWine", value.AnimaWine);
			value.ResultMsg = (List<AnimaWineExpResult>)ex.Exchange("ResultMsg", value.ResultMsg);
			value.GetValue = (float)ex.Exchange("GetValue", value.GetValue);

        }

    }
}
