/*
 * Registers the BattleFunction type family and class with ObjectType only once; constructing an
 * instance runs the same one-time registration.
 */
using Melvitor;
using Melvitor.Networking;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.MapModels;
using ZalreRenServer;

namespace ZalreRenServer
{
    public class BattleFunctionFormatter : IInitialize
    {
        static bool _init;

        public BattleFunctionFormatter()
        {
            Initialize();
        }

        public static void Initialize()
        {
            // Later calls return here, since _init is set before registering.
            if (_init)
                return;

            _init = true;

            ObjectType.RegisterFamily(new TypeFamily("4fa923c6-045c-4741-8789-ebffef8f893a", "ZalreRenServer.BattleFunction"));

            ObjectType.RegisterClassType(typeof(BattleFunction));
        }
    }
}
