/*
 * Registers GMUpdaterFamily under the same asset id that GMSenderInitializer uses for GMSender.
 * The constructor and the static Initialize share one static flag, so only the first call
 * registers.
 */
using Melvitor;

namespace ZalreRen.GM
{
#pragma warning disable CS0067

    /// <summary>
    /// 初始化系统自动生成
    /// </summary>
    public class GMUpdaterInitializer : IInitialize
    {
        static bool _init = false;

        /// <summary>
        /// 替换玩家网络通信接口
        /// </summary>
        public GMUpdaterInitializer()
        {
            Initialize();
        }

        /// <summary>
        /// 替换玩家网络通信接口
        /// </summary>
        public static void Initialize()
        {
            if (_init)
                return;
            _init = true;

            ObjectType.RegisterAssetImplement("00843a51-cad8-463e-9b50-3e8ce2ba2b9a", typeof(GMUpdaterFamily));
        }
    }
}
