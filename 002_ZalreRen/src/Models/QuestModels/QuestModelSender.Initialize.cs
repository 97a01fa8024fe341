/*
 * Registers QuestModelSender under its key string through ObjectType.RegisterAssetImplement, once
 * per process. The constructor only delegates to the static Initialize, and its _init flag turns
 * repeated calls into no-ops.
 */
using Melvitor;
using Melvitor.Networking;
using Melvitor.Rex;
using Melvitor.Rex.Mapping;

namespace ZalreRen.Models.QuestModels
{
    /// <summary>
    /// QuestModelSenderInitializer。由工具自动生成，请勿手动修改。
    /// </summary>
    public class QuestModelSenderInitializer : IInitialize
    {

        /// <summary>
        /// 创建QuestModelSenderInitializer对象。
        /// </summary>
        public QuestModelSenderInitializer()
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

            // This is the same key that QuestModelUpdaterFamily passes to its base constructor and
            // that QuestModelUpdaterInitializer registers the family under.
            ObjectType.RegisterAssetImplement("0ef7e83e-c2d1-48c2-b934-13ed1970d72b", typeof(QuestModelSender));
        }
    }
}
