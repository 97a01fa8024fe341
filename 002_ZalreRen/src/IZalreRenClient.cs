using Melvitor;

namespace ZalreRen
{
    /// <summary>
    /// 客户端数据缓存接口
    /// </summary>
    public interface IZalreRenClient
    {
        /// <summary>
        /// 玩家数据
        /// </summary>
        ClientPlayerDataCache DataCache { get; }

        /// <summary>
        /// 服务器时间
        /// </summary>
        RemoteDateTime ServerTime { get; }
    }
}
