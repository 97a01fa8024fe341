/*
 * Registers an updater family that holds three updaters under a string key, through a run-once
 * initializer. The two updaters for the talent unlock notifies forward their messages into the
 * DataCache of the globally mapped IZalreRenClient. The unlock-talent result updater has an empty
 * Execute body.
 */
using Melvitor;
using Melvitor.Rex;
using Melvitor.Collections;


namespace ZalreRen.Models.TalentModels
{
    public class TalentModelUpdaterFamily : Melvitor.Networking.NetworkUpdaterFamily
    {
        public TalentModelUpdaterFamily() : base("78925fb9-51cf-4453-9ba0-b47a4da088ec", "ZalreRen.Models.TalentModels.TalentModel")
        {
            // Each new family instance gets its own three updater objects.
            RegisterUpdater(new UnlockTalentResultUpdater());
            RegisterUpdater(new TalentUnlockNotifyUpdater());
            RegisterUpdater(new TalentUnlockNotifyCollectLvUpdater());
        }
    }

    public class TalentModelUpdaterInitializer : Melvitor.IInitialize
    {
        static bool _init;

        public TalentModelUpdaterInitializer()
        {
            Initialize();
        }

        public static void Initialize()
        {
            if (_init)
                return;
            // Set before registration, so a registration that fails is not retried on later
            // Initialize calls.
            _init = true;
            Melvitor.ObjectType.RegisterAssetImplement("78925fb9-51cf-4453-9ba0-b47a4da088ec", typeof(TalentModelUpdaterFamily), null);
        }
    }
}

namespace ZalreRen.Models.TalentModels
{
    public class TalentUnlockNotifyCollectLvUpdater : Melvitor.Networking.NetworkUpdater<TalentUnlockNotifyCollectLv>
    {
        protected override string GetName()
        {
            return typeof(TalentUnlockNotifyCollectLv).FullName;
        }

        protected override void Execute(Melvitor.Networking.NetworkClient client, object request, TalentUnlockNotifyCollectLv result, Melvitor.Networking.INetworkInfo info)
        {
            // If the mapper returns no client, or the client has no DataCache, the notify is
            // dropped without error; request and info are ignored.
            Melvitor.Rex.Mapping.RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateTalentUnlockNotifyCollectLv(result);
        }
    }

    public class TalentUnlockNotifyUpdater : Melvitor.Networking.NetworkUpdater<TalentUnlockNotify>
    {
        protected override string GetName()
        {
            return typeof(TalentUnlockNotify).FullName;
        }

        protected override void Execute(Melvitor.Networking.NetworkClient client, object request, TalentUnlockNotify result, Melvitor.Networking.INetworkInfo info)
        {
            Melvitor.Rex.Mapping.RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateTalentUnlockNotify(result);
        }
    }

    public class UnlockTalentResultUpdater : Melvitor.Networking.NetworkUpdater<UnlockTalentResult>
    {
        protected override string GetName()
        {
            return typeof(UnlockTalentResult).FullName;
        }

        /// <summary>
        /// The body is empty, so an UnlockTalentResult changes nothing in the DataCache here.
        /// </summary>
        protected override void Execute(Melvitor.Networking.NetworkClient client, object request, UnlockTalentResult result, Melvitor.Networking.INetworkInfo info)
        {
        }
    }
}
