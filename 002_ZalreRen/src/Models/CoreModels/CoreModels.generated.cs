/*
 * Defines thirteen updaters for core-model messages, each identifying itself by its message type's
 * namespace-qualified name. The three notify types, SkillsExpChangedNotify,
 * UpdateCharacterSkillNotify and UpdateSkillLoadItemNotify, forward their payload to the matching
 * Update method on the client's data cache. They reach that cache through RexMapper.Global. The
 * ten result types have empty Execute bodies and change no cached state here. No updater holds
 * fields, so instances share nothing beyond the global mapper lookup.
 */
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Synchonizing;
using Melvitor.NodeQuery;
using Melvitor.Networking;
using Melvitor.Rex;
using Melvitor.Rex.Mapping;
using System.IO.Compression;
using ZalreRen.Models;
using ZalreRen;
using Share;

#pragma warning disable IDE0060, IDE0090, CS8618, CS8625, CS8600, CS8602, CS8600, CS0219, CS0168

namespace ZalreRen.Models.CoreModels
{
    public class SetCompleteGuideGroupResultUpdater : NetworkUpdater<SetCompleteGuideGroupResult>
    {
        protected override string GetName()
        {
            // The full name, including the ZalreRen.Models.CoreModels namespace, is what this
            // updater reports.
            return typeof(SetCompleteGuideGroupResult).FullName;
        }
        /// <summary>
        /// The body is empty, so the result object and the request are both ignored here.
        /// </summary>
        protected override void Execute(NetworkClient client, object request, SetCompleteGuideGroupResult result, INetworkInfo info)
        {
        }

    }
}

namespace ZalreRen.Models.CoreModels
{
    public class SetKeyValueResultUpdater : NetworkUpdater<SetKeyValueResult>
    {
        protected override string GetName()
        {
            return typeof(SetKeyValueResult).FullName;
        }
        protected override void Execute(NetworkClient client, object request, SetKeyValueResult result, INetworkInfo info)
        {
        }

    }
}

namespace ZalreRen.Models.CoreModels
{
    public class SetMonsterLogbookActiveResultUpdater : NetworkUpdater<SetMonsterLogbookActiveResult>
    {
        protected override string GetName()
        {
            return typeof(SetMonsterLogbookActiveResult).FullName;
        }
        protected override void Execute(NetworkClient client, object request, SetMonsterLogbookActiveResult result, INetworkInfo info)
        {
        }

    }
}

namespace ZalreRen.Models.CoreModels
{
    public class SetRoleLoadItemSkillsResultUpdater : NetworkUpdater<SetRoleLoadItemSkillsResult>
    {
        protected override string GetName()
        {
            return typeof(SetRoleLoadItemSkillsResult).FullName;
        }
        protected override void Execute(NetworkClient client, object request, SetRoleLoadItemSkillsResult result, INetworkInfo info)
        {
        }

    }
}

namespace ZalreRen.Models.CoreModels
{
    public class SetTrafficPosResultUpdater : NetworkUpdater<SetTrafficPosResult>
    {
        protected override string GetName()
        {
            return typeof(SetTrafficPosResult).FullName;
        }
        /// <summary>
        /// The body is empty; receiving a SetTrafficPosResult does not move any cached position.
        /// </summary>
        protected override void Execute(NetworkClient client, object request, SetTrafficPosResult result, INetworkInfo info)
        {
        }

    }
}

namespace ZalreRen.Models.CoreModels
{
    public class SkillsExpChangedNotifyUpdater : NetworkUpdater<SkillsExpChangedNotify>
    {
        protected override string GetName()
        {
            return typeof(SkillsExpChangedNotify).FullName;
        }
        protected override void Execute(NetworkClient client, object request, SkillsExpChangedNotify result, INetworkInfo info)
        {
			// If no IZalreRenClient is mapped in RexMapper.Global, or its DataCache is null, the
			// ?. chain skips the update instead of throwing. The notify is passed on whole, with
			// no checks here.
			RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateSkillsExpChangedNotify(result);
        }

    }
}

namespace ZalreRen.Models.CoreModels
{
    public class SleepInHotelResultUpdater : NetworkUpdater<SleepInHotelResult>
    {
        protected override string GetName()
        {
            return typeof(SleepInHotelResult).FullName;
        }
        protected override void Execute(NetworkClient client, object request, SleepInHotelResult result, INetworkInfo info)
        {
        }

    }
}

namespace ZalreRen.Models.CoreModels
{
    public class SoldBagItemResultUpdater : NetworkUpdater<SoldBagItemResult>
    {
        protected override string GetName()
        {
            return typeof(SoldBagItemResult).FullName;
        }
        protected override void Execute(NetworkClient client, object request, SoldBagItemResult result, INetworkInfo info)
        {
        }

    }
}

namespace ZalreRen.Models.CoreModels
{
    public class StartStudyAchievementResultUpdater : NetworkUpdater<StartStudyAchievementResult>
    {
        protected override string GetName()
        {
            return typeof(StartStudyAchievementResult).FullName;
        }
        protected override void Execute(NetworkClient client, object request, StartStudyAchievementResult result, INetworkInfo info)
        {
        }

    }
}

namespace ZalreRen.Models.CoreModels
{
    public class TakingDrugsResultUpdater : NetworkUpdater<TakingDrugsResult>
    {
        protected override string GetName()
        {
            return typeof(TakingDrugsResult).FullName;
        }
        /// <summary>
        /// The body is empty, like the other nine result updaters in this file.
        /// </summary>
        protected override void Execute(NetworkClient client, object request, TakingDrugsResult result, INetworkInfo info)
        {
        }

    }
}

namespace ZalreRen.Models.CoreModels
{
    public class UnActiveCharacterFightResultUpdater : NetworkUpdater<UnActiveCharacterFightResult>
    {
        protected override string GetName()
        {
            return typeof(UnActiveCharacterFightResult).FullName;
        }
        /// <summary>
        /// The body is empty; only types ending in Notify do work in this file.
        /// </summary>
        protected override void Execute(NetworkClient client, object request, UnActiveCharacterFightResult result, INetworkInfo info)
        {
        }

    }
}

namespace ZalreRen.Models.CoreModels
{
    public class UpdateCharacterSkillNotifyUpdater : NetworkUpdater<UpdateCharacterSkillNotify>
    {
        protected override string GetName()
        {
            return typeof(UpdateCharacterSkillNotify).FullName;
        }
        protected override void Execute(NetworkClient client, object request, UpdateCharacterSkillNotify result, INetworkInfo info)
        {
			// The doubled Update in the method name comes from the notify type's own name starting
			// with Update. The call is a plain null-tolerant forward like the other notify
			// updaters.
			RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateUpdateCharacterSkillNotify(result);
        }

    }
}

namespace ZalreRen.Models.CoreModels
{
    public class UpdateSkillLoadItemNotifyUpdater : NetworkUpdater<UpdateSkillLoadItemNotify>
    {
        protected override string GetName()
        {
            return typeof(UpdateSkillLoadItemNotify).FullName;
        }
        protected override void Execute(NetworkClient client, object request, UpdateSkillLoadItemNotify result, INetworkInfo info)
        {
			// The payload goes whole to UpdateUpdateSkillLoadItemNotify; a missing client or cache
			// drops it without error.
			RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateUpdateSkillLoadItemNotify(result);
        }

    }
}
