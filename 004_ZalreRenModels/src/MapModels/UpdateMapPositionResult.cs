/*
 * Carries the single Steps count back from a position update and supplies the static read, write,
 * clone, equality and exchange functions for it.
 */
using Melvitor;
using Melvitor.Rex;
using Melvitor.Helpers;

namespace ZalreRen.Models.MapModels
{
    public class UpdateMapPositionResult
    {
        public int Steps;



        /// <summary>
        /// Reads the Steps node into a fresh instance.
        /// </summary>
        public static object ReadUpdateMapPositionResult(IDataReader reader)
        {
            var obj = new UpdateMapPositionResult();


            obj.Steps = ObjectType.ReadInt32(reader.Node(@"Steps"));

            return obj;
        }

        public static void WriteUpdateMapPositionResult(IDataWriter writer, object value)
        {
            var obj = (UpdateMapPositionResult)value;
            // A null value returns before the Steps node is written.
            if (obj == null)
                return;

            ObjectType.WriteInt32(writer.Node(@"Steps"), obj.Steps);
        }

        /// <summary>
        /// A null source ignores the target and returns a new default instance or null, depending
        /// on autoNew; otherwise Steps is copied into the given target or a new one.
        /// </summary>
        public static object CloneUpdateMapPositionResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new UpdateMapPositionResult();
                else
                    return null;
            }

            var sourceObj = (UpdateMapPositionResult)source;
            var targetObj = target != null ? (UpdateMapPositionResult)target : new UpdateMapPositionResult();


            targetObj.Steps = sourceObj.Steps;

            return targetObj;
        }

        /// <summary>
        /// Equal when both are null, or when neither is null and both hold the same Steps.
        /// </summary>
        public static bool ObjectEqualsUpdateMapPositionResult(object obj1, object obj2)
        {
            UpdateMapPositionResult sourceObj = (UpdateMapPositionResult)obj1;
            UpdateMapPositionResult checkObj = (UpdateMapPositionResult)obj2;

            if(sourceObj == null && checkObj == null)
                return true;
            if(sourceObj == null || checkObj == null)
                return false;

            if(sourceObj.Steps != checkObj.Steps) return false;

            return true;
        }

        public static void ExchangeUpdateMapPositionResult(object obj, IExchange ex)
        {
            UpdateMapPositionResult strObj = (UpdateMapPositionResult)obj;
            if (strObj == null)
                return;


            strObj.Steps = (int)ex.Exchange(@"Steps", strObj.Steps);
        }


    }
}
