/*
 * Builds the quest updater family. The constructor passes the model key string and type name to
 * NetworkUpdaterFamily and registers one updater per quest message type, 24 in all, in the same
 * order QuestModelSender registers its receivers. QuestModelUpdaterInitializer then registers the
 * family type under that key through ObjectType.RegisterAssetImplement, guarded by a static flag
 * so it happens only once.
 */
using Melvitor;
using Melvitor.Networking;
using Melvitor.Rex;
using Melvitor.Rex.Mapping;

namespace ZalreRen.Models.QuestModels
{
    /// <summary>
    /// QuestModelUpdaterFamily。由工具自动生成，请勿手动修改。
    /// </summary>
    public class QuestModelUpdaterFamily : NetworkUpdaterFamily
    {
        /// <summary>
        /// 创建QuestModelUpdaterFamily对象。
        /// </summary>
        public QuestModelUpdaterFamily()
            : base("0ef7e83e-c2d1-48c2-b934-13ed1970d72b","ZalreRen.Models.QuestModels.QuestModel")
        {
            // Adding a quest message type means adding its updater here, and QuestModelSender
            // keeps a parallel list of receivers in the same order. Each call gets a fresh updater
            // instance owned by this family.
            RegisterUpdater(new UnlockQuestNotifyUpdater());
            RegisterUpdater(new QuestGetNotifyUpdater());
            RegisterUpdater(new QuestFinishNotifyUpdater());
            RegisterUpdater(new QuestUpsertNotifyUpdater());
            RegisterUpdater(new QuestsUpsertNotifyUpdater());
            RegisterUpdater(new QuestsUpdateNotifyUpdater());
            RegisterUpdater(new QuestsCanUpdateNotifyUpdater());
            RegisterUpdater(new AdventureEventsUpdateNotifyUpdater());
            // From here on, the updaters handle the results of QuestModelSender's Send methods;
            // the eight above handle pushed notifies.
            RegisterUpdater(new GenQuestsResultUpdater());
            RegisterUpdater(new GenCommunityBoardQuestsResultUpdater());
            RegisterUpdater(new GetQuestResultUpdater());
            RegisterUpdater(new TakeQuestItemsResultUpdater());
            RegisterUpdater(new GetCityQuestResultUpdater());
            RegisterUpdater(new CityQuestTimeOutResultUpdater());
            RegisterUpdater(new FinishQuestMoveResultUpdater());
            RegisterUpdater(new FinishQuestTalkToNpcResultUpdater());
            RegisterUpdater(new GetQuestRewardResultUpdater());
            RegisterUpdater(new GetComminityWeekRewardResultUpdater());
            RegisterUpdater(new AbortQuestResultUpdater());
            RegisterUpdater(new SetQuestTraceResultUpdater());
            RegisterUpdater(new AbortCommunityBoradQuestResultUpdater());
            RegisterUpdater(new RefreshCommunityBoradQuestResultUpdater());
            RegisterUpdater(new CheckQuestCanResultUpdater());
            RegisterUpdater(new RemoveAdventureEventsResultUpdater());


        }
    }

    /// <summary>
    /// QuestModelUpdaterInitializer。由工具自动生成，请勿手动修改。
    /// </summary>
    public class QuestModelUpdaterInitializer : IInitialize
    {

        /// <summary>
        /// 创建QuestModelUpdaterInitializer对象。
        /// </summary>
        public QuestModelUpdaterInitializer()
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
            // The flag is set before registering, so a second construction of the initializer does
            // not register the family again.
            _init = true;

            // This is the same key as the base constructor call above and as
            // QuestModelSenderInitializer's registration of QuestModelSender.
            ObjectType.RegisterAssetImplement("0ef7e83e-c2d1-48c2-b934-13ed1970d72b", typeof(QuestModelUpdaterFamily));
        }
    }
}
