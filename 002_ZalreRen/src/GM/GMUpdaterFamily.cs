using Melvitor.Networking;

namespace ZalreRen.GM
{
    /// <summary>
    /// 玩家网络更新器组（客户端），系统自动生成
    /// </summary>
    public class GMUpdaterFamily : NetworkUpdaterFamily
    {
        /// <summary>
        /// 构造
        /// </summary>
        public GMUpdaterFamily()
            : base("00843a51-cad8-463e-9b50-3e8ce2ba2b9a", "ZalreRen.GM.GM")
        {
        }
    }
}
