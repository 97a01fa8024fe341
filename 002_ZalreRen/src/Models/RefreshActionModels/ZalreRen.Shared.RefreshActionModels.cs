/*
 * Registers a sender and an updater family for one model under a shared string key; neither adds
 * any receivers or updaters. Each initializer runs its registration at most once, whether it is
 * triggered by construction or by a direct call to the static Initialize.
 */
using Melvitor;
using Melvitor.Rex;
using Melvitor.Collections;


namespace ZalreRen.Models.RefreshActionModels
{
    public class RefreshActionModelSender : Melvitor.Networking.NetworkSender
    {
        public RefreshActionModelSender()
        {
        }
    }

    public class RefreshActionModelSenderInitializer : Melvitor.IInitialize
    {
        static bool _init;

        public RefreshActionModelSenderInitializer()
        {
            Initialize();
        }

        public static void Initialize()
        {
            if (_init)
                return;
            // Set before registering, so a registration that throws is not retried on later calls.
            _init = true;
            Melvitor.ObjectType.RegisterAssetImplement("1d06d1f4-171c-47ec-9c60-7bee66c433d1", typeof(RefreshActionModelSender), null);
        }
    }

    public class RefreshActionModelUpdaterFamily : Melvitor.Networking.NetworkUpdaterFamily
    {
        public RefreshActionModelUpdaterFamily() : base("1d06d1f4-171c-47ec-9c60-7bee66c433d1", "ZalreRen.Models.RefreshActionModels.RefreshActionModel")
        {
        }
    }

    public class RefreshActionModelUpdaterInitializer : Melvitor.IInitialize
    {
        static bool _init;

        public RefreshActionModelUpdaterInitializer()
        {
            Initialize();
        }

        public static void Initialize()
        {
            if (_init)
                return;
            _init = true;
            // Registers the family type under the same key string as the sender initializer above.
            Melvitor.ObjectType.RegisterAssetImplement("1d06d1f4-171c-47ec-9c60-7bee66c433d1", typeof(RefreshActionModelUpdaterFamily), null);
        }
    }
}
