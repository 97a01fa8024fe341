/*
 * Holds the name of the player's starting data and exposes a lazily cached default instance taken
 * from DataStorage. It also provides the static read, write, clone, equality and exchange routines
 * the serializer uses for this type. Every routine handles only the single PlayerInitData string
 * and returns early, or treats two nulls as equal, when given a null object.
 */
using Melvitor;
using System.Linq;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 存档玩家设置
    /// </summary>
	public class PlayerConfig
    {
        /// <summary>
        /// Cache behind Default: it stays null while DataStorage holds no PlayerConfig, so the
        /// lookup repeats on every get until one is found.
        /// </summary>
        static PlayerConfig _default;
        /// <summary>
        /// 获取默认设置
        /// </summary>
        public static PlayerConfig Default
        {
            get => _default ?? (_default = DataStorage.GetObjects<PlayerConfig>().FirstOrDefault());
            // Setting null clears the cache, so the next get queries DataStorage again.
            set => _default = value;
        }

        public string PlayerInitData;

        /// <summary>
        /// 玩家初始化数据
        /// </summary>
        public PlayerData GetPlayerInitDataObject()
        {
            // The as-cast yields null when the object stored under PlayerInitData is not a
            // PlayerData.
            return DataStorage.GetObject(PlayerInitData, typeof(PlayerData)) as PlayerData;
        }

        public static object ReadPlayerConfig(IDataReader reader)
        {
            PlayerConfig config = new PlayerConfig();
            config.PlayerInitData = ObjectType.ReadString(reader.Node("PlayerInitData"));
            return config;
        }

        public static void WritePlayerConfig(IDataWriter writer, object value)
        {
            PlayerConfig config = (PlayerConfig)value;
            if (config == null)
            {
                return;
            }

            ObjectType.WriteString(writer.Node("PlayerInitData"), config.PlayerInitData);
        }

        public static object ClonePlayerConfig(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new PlayerConfig() : null;
            }

            PlayerConfig from = (PlayerConfig)source;
            // A supplied target is overwritten in place and returned; otherwise a new config
            // receives the copy.
            PlayerConfig to = target != null ? (PlayerConfig)target : new PlayerConfig();
            to.PlayerInitData = from.PlayerInitData;
            return to;
        }

        public static bool ObjectEqualsPlayerConfig(object obj1, object obj2)
        {
            PlayerConfig left = (PlayerConfig)obj1;
            PlayerConfig right = (PlayerConfig)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // Compares string content, so two null keys count as equal.
            return left.PlayerInitData == right.PlayerInitData;
        }

        public static void ExchangePlayerConfig(object obj, IExchange ex)
        {
            PlayerConfig config = (PlayerConfig)obj;
            if (config == null)
            {
                return;
            }

            config.PlayerInitData = (string)ex.Exchange("PlayerInitData", config.PlayerInitData);
        }
	}
	

}
