/*
 * Routes eleven kinds of incoming network messages to handlers, one NetworkUpdater subclass per
 * message type. Each updater reports its message type's full name through GetName and handles the
 * decoded message in Execute. Eight of them look up the IZalreRenClient in the global RexMapper on
 * every call and pass the message to the matching update method of its DataCache. The two Buy
 * result updaters and the ClearRedPoint updater take no action. The client and its cache hold the
 * only shared state, so they must be registered before messages arrive or the updates are lost.
 */
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using ZalreRen;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.CoreModels
{
    public class BuyShopItemResultUpdater : NetworkUpdater<BuyShopItemResult>
    {
        /// <summary>
        /// The returned name includes the namespace, so renaming or moving BuyShopItemResult
        /// changes this string; every updater here follows the same pattern.
        /// </summary>
        protected override string GetName()
        {
            return typeof(BuyShopItemResult).FullName;
        }

        /// <summary>
        /// Besides the result, Execute receives the client, the original request and the network
        /// info; this updater reads none of them.
        /// </summary>
        protected override void Execute(NetworkClient client, object request, BuyShopItemResult result, INetworkInfo info)
        {
        }
    }
    
    public class BuySoldItemResultUpdater : NetworkUpdater<BuySoldItemResult>
    {
        protected override string GetName()
        {
            return typeof(BuySoldItemResult).FullName;
        }

        protected override void Execute(NetworkClient client, object request, BuySoldItemResult result, INetworkInfo info)
        {
        }
    }
    
    public class CharacterAttrAllNotifyUpdater : NetworkUpdater<CharacterAttrAllNotify>
    {
        protected override string GetName()
        {
            return typeof(CharacterAttrAllNotify).FullName;
        }

        protected override void Execute(NetworkClient client, object request, CharacterAttrAllNotify result, INetworkInfo info)
        {
            // Each null-conditional step ends the chain quietly: if Get yields null or the client
            // has no DataCache, the notification is discarded with no error or retry.
            RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateCharacterAttrAllNotify(result);
        }
    }
    
    public class CharacterAttrChangedNotifyUpdater : NetworkUpdater<CharacterAttrChangedNotify>
    {
        protected override string GetName()
        {
            return typeof(CharacterAttrChangedNotify).FullName;
        }

        protected override void Execute(NetworkClient client, object request, CharacterAttrChangedNotify result, INetworkInfo info)
        {
            RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateCharacterAttrChangedNotify(result);
        }
    }
    
    public class CharacterSkillNotifyUpdater : NetworkUpdater<CharacterSkillNotify>
    {
        protected override string GetName()
        {
            return typeof(CharacterSkillNotify).FullName;
        }

        protected override void Execute(NetworkClient client, object request, CharacterSkillNotify result, INetworkInfo info)
        {
            RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateCharacterSkillNotify(result);
        }
    }
    
    public class CharacterUpsertNotifyUpdater : NetworkUpdater<CharacterUpsertNotify>
    {
        protected override string GetName()
        {
            return typeof(CharacterUpsertNotify).FullName;
        }

        protected override void Execute(NetworkClient client, object request, CharacterUpsertNotify result, INetworkInfo info)
        {
            RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateCharacterUpsertNotify(result);
        }
    }
    
    /// <summary>
    /// The plural Characters notifications go to cache methods separate from the singular
    /// CharacterUpsertNotify path, so each message type keeps its own update route.
    /// </summary>
    public class CharactersUpsertExpNotifyUpdater : NetworkUpdater<CharactersUpsertExpNotify>
    {
        protected override string GetName()
        {
            return typeof(CharactersUpsertExpNotify).FullName;
        }

        protected override void Execute(NetworkClient client, object request, CharactersUpsertExpNotify result, INetworkInfo info)
        {
            // The mapper lookup runs on each message rather than being stored in a field, so a
            // client that is registered or replaced later is used by the next notification.
            RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateCharactersUpsertExpNotify(result);
        }
    }
    
    public class CharactersUpsertInfoNotifyUpdater : NetworkUpdater<CharactersUpsertInfoNotify>
    {
        protected override string GetName()
        {
            return typeof(CharactersUpsertInfoNotify).FullName;
        }

        protected override void Execute(NetworkClient client, object request, CharactersUpsertInfoNotify result, INetworkInfo info)
        {
            RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateCharactersUpsertInfoNotify(result);
        }
    }
    
    public class CharactersUpsertNotifyUpdater : NetworkUpdater<CharactersUpsertNotify>
    {
        protected override string GetName()
        {
            return typeof(CharactersUpsertNotify).FullName;
        }

        protected override void Execute(NetworkClient client, object request, CharactersUpsertNotify result, INetworkInfo info)
        {
            RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateCharactersUpsertNotify(result);
        }
    }
    
    /// <summary>
    /// GetName still reports ClearRedPointResult, while Execute reads nothing from it.
    /// </summary>
    public class ClearRedPointResultUpdater : NetworkUpdater<ClearRedPointResult>
    {
        protected override string GetName()
        {
            return typeof(ClearRedPointResult).FullName;
        }

        protected override void Execute(NetworkClient client, object request, ClearRedPointResult result, INetworkInfo info)
        {
        }
    }
    
    public class CommonDayInitNotifyUpdater : NetworkUpdater<CommonDayInitNotify>
    {
        protected override string GetName()
        {
            return typeof(CommonDayInitNotify).FullName;
        }

        protected override void Execute(NetworkClient client, object request, CommonDayInitNotify result, INetworkInfo info)
        {
            // The day-init notification follows the same route as the character notifications,
            // through UpdateCommonDayInitNotify on whichever cache is current.
            RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateCommonDayInitNotify(result);
        }
    }
}
