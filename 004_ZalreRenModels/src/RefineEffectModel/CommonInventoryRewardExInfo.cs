/*
 * Keeps a reward key string, Reward, as an EffectExInfo payload and resolves it to a
 * RewardStrategyInfo through DataStorage on demand. The static routines read, write, clone,
 * compare and exchange the string keyed by its field name. No base getter or adder is overridden,
 * so merges leave it untouched.
 */
using Melvitor;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.RefineEffectModel
{
    public class CommonInventoryRewardExInfo : EffectExInfo
    {
        public string Reward;

        /// <summary>
        /// Looks Reward up in DataStorage with the expected type. The as cast turns any result of
        /// another type into null, so callers must handle null.
        /// </summary>
        public RewardStrategyInfo GetRewardObject()
        {
            return DataStorage.GetObject(Reward, typeof(RewardStrategyInfo)) as RewardStrategyInfo;
        }

        public static object ReadCommonInventoryRewardExInfo(IDataReader reader)
        {
            CommonInventoryRewardExInfo _object = new CommonInventoryRewardExInfo();

            _object.Reward = ObjectType.ReadString(reader.Node(nameof(_object.Reward)));

            return _object;
        }

        /// <summary>
        /// A null value writes nothing.
        /// </summary>
        public static void WriteCommonInventoryRewardExInfo(IDataWriter writer, object value)
        {
            CommonInventoryRewardExInfo _object = (CommonInventoryRewardExInfo)value;
            if (_object == null)
            {
                return;
            }

            ObjectType.WriteString(writer.Node(nameof(_object.Reward)), _object.Reward);
        }

        /// <summary>
        /// A given target is overwritten and returned, otherwise a new one is made. A null source
        /// yields a default instance with a null Reward when autoNew is set, else null.
        /// </summary>
        public static object CloneCommonInventoryRewardExInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new CommonInventoryRewardExInfo();
                }
                else
                {
                    return null;
                }
            }

            CommonInventoryRewardExInfo src = (CommonInventoryRewardExInfo)source;

            CommonInventoryRewardExInfo _object = target != null ? (CommonInventoryRewardExInfo)target : new CommonInventoryRewardExInfo();

            // Strings are immutable, so sharing the reference cannot let source and clone change
            // each other.
            _object.Reward = src.Reward;

            return _object;
        }

        public static bool ObjectEqualsCommonInventoryRewardExInfo(object obj1, object obj2)
        {
            CommonInventoryRewardExInfo _object1 = (CommonInventoryRewardExInfo)obj1;
            CommonInventoryRewardExInfo _object2 = (CommonInventoryRewardExInfo)obj2;
            if (_object1 == null && _object2 == null)
            {
                return true;
            }
            if (_object1 == null || _object2 == null)
            {
                return false;
            }

            // != on strings compares contents, and two null Rewards count as equal.
            if (_object1.Reward != _object2.Reward)
            {
                return false;
            }

            return true;
        }

        public static void ExchangeCommonInventoryRewardExInfo(object obj, IExchange ex)
        {
            CommonInventoryRewardExInfo _object = (CommonInventoryRewardExInfo)obj;
            if (_object == null)
            {
                return;
            }

            // The returned object is cast to string, so null passes through, but any other type
            // throws.
            _object.Reward = (string)ex.Exchange(nameof(_object.Reward), _object.Reward);
        }
    }
}
