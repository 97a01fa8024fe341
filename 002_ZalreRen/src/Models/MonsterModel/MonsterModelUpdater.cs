/*
 * MonsterModelUpdaterFamily passes a key string and a model type name to its NetworkUpdaterFamily
 * base and registers no updaters. MonsterModelUpdaterInitializer registers the family type under
 * that same key through ObjectType.RegisterAssetImplement. A static flag makes this registration
 * happen once, however many initializer instances are created.
 */
using Melvitor;
using Melvitor.Networking;
using Melvitor.Rex;
using Melvitor.Rex.Mapping;

namespace ZalreRen.Models.MonsterModel
{
    /// <summary>
    /// MonsterModelUpdaterFamily。由工具自动生成，请勿手动修改。
    /// </summary>
    public class MonsterModelUpdaterFamily : NetworkUpdaterFamily
    {
        /// <summary>
        /// 创建MonsterModelUpdaterFamily对象。
        /// </summary>
        public MonsterModelUpdaterFamily()
            : base("1bf6e607-b461-40d4-ac3c-f041ae464609","ZalreRen.Models.MonsterModel.MonsterModel")
        {

        }
    }

    /// <summary>
    /// MonsterModelUpdaterInitializer。由工具自动生成，请勿手动修改。
    /// </summary>
    public class MonsterModelUpdaterInitializer : IInitialize
    {

        /// <summary>
        /// 创建MonsterModelUpdaterInitializer对象。
        /// </summary>
        public MonsterModelUpdaterInitializer()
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
            _init = true;

            // This key matches the one passed to the family's base constructor and the one
            // MonsterModelSenderInitializer uses to register MonsterModelSender.
            ObjectType.RegisterAssetImplement("1bf6e607-b461-40d4-ac3c-f041ae464609", typeof(MonsterModelUpdaterFamily));
        }
    }
}
