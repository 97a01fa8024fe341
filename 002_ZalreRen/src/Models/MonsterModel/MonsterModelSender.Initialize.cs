/*
 * Registers MonsterModelSender under a fixed key string with ObjectType.RegisterAssetImplement, at
 * most once per process, whether it runs because the initializer is constructed or because
 * Initialize is called directly.
 */
using Melvitor;
using Melvitor.Networking;
using Melvitor.Rex;
using Melvitor.Rex.Mapping;

namespace ZalreRen.Models.MonsterModel
{
    /// <summary>
    /// MonsterModelSenderInitializer。由工具自动生成，请勿手动修改。
    /// </summary>
    public class MonsterModelSenderInitializer : IInitialize
    {

        /// <summary>
        /// 创建MonsterModelSenderInitializer对象。
        /// </summary>
        public MonsterModelSenderInitializer()
        {
            Initialize();
        }

        private static bool _init;
        /// <summary>
        /// 初始化。
        /// </summary>
        public static void Initialize()
        {
            if (_init)
            {
                return;
            }
            // The flag is set before registering, so any re-entry or later call returns early.
            _init = true;

            ObjectType.RegisterAssetImplement("1bf6e607-b461-40d4-ac3c-f041ae464609", typeof(MonsterModelSender));
        }
    }
}
