/*
 * Registers GMSender as the implementation for an asset id. A static flag makes repeat calls from
 * the constructor or from Initialize return without registering again.
 */
using Melvitor;
using Melvitor.Networking;

namespace ZalreRen.GM
{
#pragma warning disable CS0067

    /// <summary>
    /// 初始化系统自动生成
    /// </summary>
    public class GMSenderInitializer : IInitialize
    {
        static bool _init = false;

        public GMSenderInitializer()
        {
            Initialize();
        }

        public static void Initialize()
        {
            if (_init)
                return;
            _init = true;

            ObjectType.RegisterAssetImplement("00843a51-cad8-463e-9b50-3e8ce2ba2b9a", typeof(GMSender));
        }
    }
}
