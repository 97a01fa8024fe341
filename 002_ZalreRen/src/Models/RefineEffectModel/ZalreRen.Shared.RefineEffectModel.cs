/*
 * Wires up two network models. Each has a sender, a sender initializer, an updater family and an
 * updater initializer, and all four share one string key. The initializers register the sender and
 * family types against that key under a static run-once flag. Two handlers are set up for
 * UnlockNotifyRefineValue: the family's updater writes it into the client DataCache, and the
 * sender's receiver raises the UnlockNotifyRefineValueNotify event. The refine-effect sender and
 * family register no receivers or updaters.
 */
using Melvitor;
using Melvitor.Rex;
using System;
using Melvitor.Collections;


namespace ZalreRen.Models.RefineEffectModel
{
    public class RefineEffectModelSender : Melvitor.Networking.NetworkSender
    {
        public RefineEffectModelSender()
        {
        }
    }

    public class RefineEffectModelSenderInitializer : Melvitor.IInitialize
    {
        /// <summary>
        /// Static, so it is shared by every instance and by direct calls; once set, it stays true
        /// for the rest of the process.
        /// </summary>
        static bool _init;

        public RefineEffectModelSenderInitializer()
        {
            Initialize();
        }

        public static void Initialize()
        {
            if (_init)
                return;
            // The flag is set before registering, so if RegisterAssetImplement throws, later calls
            // return early and do not retry.
            _init = true;
            Melvitor.ObjectType.RegisterAssetImplement("032047d9-0d8f-43a4-a461-2d4c13338597", typeof(RefineEffectModelSender), null);
        }
    }

    public class RefineEffectModelUpdaterFamily : Melvitor.Networking.NetworkUpdaterFamily
    {
        /// <summary>
        /// Passes the same key string as RefineEffectModelSenderInitializer uses for the sender
        /// type.
        /// </summary>
        public RefineEffectModelUpdaterFamily() : base("032047d9-0d8f-43a4-a461-2d4c13338597", "ZalreRen.Models.RefineEffectModel.RefineEffectModel")
        {
        }
    }

    public class RefineEffectModelUpdaterInitializer : Melvitor.IInitialize
    {
        static bool _init;

        public RefineEffectModelUpdaterInitializer()
        {
            Initialize();
        }

        public static void Initialize()
        {
            if (_init)
                return;
            _init = true;
            Melvitor.ObjectType.RegisterAssetImplement("032047d9-0d8f-43a4-a461-2d4c13338597", typeof(RefineEffectModelUpdaterFamily), null);
        }
    }
}

namespace ZalreRen.Models.RefineEffectModel
{
    public class RefineValueModelSender : Melvitor.Networking.NetworkSender
    {
        public event Action<UnlockNotifyRefineValue> UnlockNotifyRefineValueNotify;

        public RefineValueModelSender()
        {
            // The receiver gets an object and casts it. With no subscribers, the null-conditional
            // Invoke does nothing; an object of another type would throw InvalidCastException at
            // the cast.
            RegisterReceiver(typeof(UnlockNotifyRefineValue), o => UnlockNotifyRefineValueNotify?.Invoke((UnlockNotifyRefineValue)o));
        }
    }

    public class RefineValueModelSenderInitializer : Melvitor.IInitialize
    {
        static bool _init;

        public RefineValueModelSenderInitializer()
        {
            Initialize();
        }

        public static void Initialize()
        {
            if (_init)
                return;
            _init = true;
            Melvitor.ObjectType.RegisterAssetImplement("d68e0ea1-cf94-44b5-8f62-265ff27a8bb5", typeof(RefineValueModelSender), null);
        }
    }

    public class RefineValueModelUpdaterFamily : Melvitor.Networking.NetworkUpdaterFamily
    {
        public RefineValueModelUpdaterFamily() : base("d68e0ea1-cf94-44b5-8f62-265ff27a8bb5", "ZalreRen.Models.RefineEffectModel.RefineValueModel")
        {
            // Because the updater is added in the constructor, every family instance carries it;
            // this is what attaches the DataCache path for UnlockNotifyRefineValue.
            RegisterUpdater(new UnlockNotifyRefineValueUpdater());
        }
    }

    public class RefineValueModelUpdaterInitializer : Melvitor.IInitialize
    {
        static bool _init;

        public RefineValueModelUpdaterInitializer()
        {
            Initialize();
        }

        public static void Initialize()
        {
            if (_init)
                return;
            _init = true;
            Melvitor.ObjectType.RegisterAssetImplement("d68e0ea1-cf94-44b5-8f62-265ff27a8bb5", typeof(RefineValueModelUpdaterFamily), null);
        }
    }
}

namespace ZalreRen.Models.RefineEffectModel
{
    public class UnlockNotifyRefineValueUpdater : Melvitor.Networking.NetworkUpdater<UnlockNotifyRefineValue>
    {
        protected override string GetName()
        {
            return typeof(UnlockNotifyRefineValue).FullName;
        }

        protected override void Execute(Melvitor.Networking.NetworkClient client, object request, UnlockNotifyRefineValue result, Melvitor.Networking.INetworkInfo info)
        {
            // If the mapper yields no client, or the client has no DataCache, the notify is
            // silently skipped.
            Melvitor.Rex.Mapping.RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateUnlockNotifyRefineValue(result);
        }
    }
}
