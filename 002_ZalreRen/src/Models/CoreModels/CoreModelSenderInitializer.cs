/*
 * Registers CoreModelSender as the asset implementation for a fixed key, at most once per process.
 * The constructor and the static Initialize share one static flag, so whichever runs first does
 * the registration.
 */
using System.Linq.Expressions;
using Melvitor;
using Melvitor.Networking;
using Melvitor.Rex;
using Melvitor.Rex.Mapping;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// CoreModelSenderInitializer
    /// </summary>
	public class CoreModelSenderInitializer : IInitialize
    {
        static bool _init;

        /// <summary>
        /// CoreModelSenderInitializer
        /// </summary>
        public CoreModelSenderInitializer()
        {
            Initialize();
        }

        /// <summary>
        /// 注册到资源库
        /// </summary>
        public static void Initialize()
        {
            if (_init)
            {
                return;
            }
            // The flag is set before the register call, so every later call or construction
            // returns early, even if the first registration threw.
            _init = true;

            ObjectType.RegisterAssetImplement(@"458c0c2e-7448-41f7-a37a-2b8124fde65c", typeof(CoreModelSender));
        }
    }
}
