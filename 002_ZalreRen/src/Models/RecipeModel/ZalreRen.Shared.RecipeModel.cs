/*
 * Defines eight network updaters, each typed to one result message, with GetName reporting that
 * message's namespace-qualified type name. When a message arrives, Execute receives the client,
 * the original request object, the typed result and connection info. Only the DiscoverRecipeNotify
 * updater acts on its message, passing it to the DataCache of the globally mapped IZalreRenClient.
 * The other seven have empty Execute bodies, so receiving their results changes no local state
 * here.
 */
using Melvitor;
using Melvitor.Rex;
using Melvitor.Collections;


namespace ZalreRen.Models.RecipeModel
{
    public class CancelRefineItemResultUpdater : Melvitor.Networking.NetworkUpdater<CancelRefineItemResult>
    {
        protected override string GetName()
        {
            // typeof(...).FullName includes the namespace, so renaming or moving the result type
            // also changes the string this updater reports.
            return typeof(CancelRefineItemResult).FullName;
        }

        /// <summary>
        /// The body is empty, so a CancelRefineItemResult leaves the DataCache as it was.
        /// </summary>
        protected override void Execute(Melvitor.Networking.NetworkClient client, object request, CancelRefineItemResult result, Melvitor.Networking.INetworkInfo info)
        {
        }
    }

    public class CancelRefineRecipeResultUpdater : Melvitor.Networking.NetworkUpdater<CancelRefineRecipeResult>
    {
        protected override string GetName()
        {
            return typeof(CancelRefineRecipeResult).FullName;
        }

        protected override void Execute(Melvitor.Networking.NetworkClient client, object request, CancelRefineRecipeResult result, Melvitor.Networking.INetworkInfo info)
        {
        }
    }

    public class CheckRefineItemResultUpdater : Melvitor.Networking.NetworkUpdater<CheckRefineItemResult>
    {
        protected override string GetName()
        {
            return typeof(CheckRefineItemResult).FullName;
        }

        protected override void Execute(Melvitor.Networking.NetworkClient client, object request, CheckRefineItemResult result, Melvitor.Networking.INetworkInfo info)
        {
        }
    }

    public class DiscoverRecipeNotifyUpdater : Melvitor.Networking.NetworkUpdater<DiscoverRecipeNotify>
    {
        protected override string GetName()
        {
            return typeof(DiscoverRecipeNotify).FullName;
        }

        protected override void Execute(Melvitor.Networking.NetworkClient client, object request, DiscoverRecipeNotify result, Melvitor.Networking.INetworkInfo info)
        {
            // Both null-conditional steps short-circuit. If the global mapper yields no
            // IZalreRenClient, or that client has no DataCache, the notify is dropped without an
            // error. Request and info play no part; only the typed result reaches
            // UpdateDiscoverRecipeNotify.
            Melvitor.Rex.Mapping.RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateDiscoverRecipeNotify(result);
        }
    }

    public class EnterRecipeResultUpdater : Melvitor.Networking.NetworkUpdater<EnterRecipeResult>
    {
        protected override string GetName()
        {
            return typeof(EnterRecipeResult).FullName;
        }

        protected override void Execute(Melvitor.Networking.NetworkClient client, object request, EnterRecipeResult result, Melvitor.Networking.INetworkInfo info)
        {
        }
    }

    public class FetchMaterialResultUpdater : Melvitor.Networking.NetworkUpdater<FetchMaterialResult>
    {
        protected override string GetName()
        {
            return typeof(FetchMaterialResult).FullName;
        }

        protected override void Execute(Melvitor.Networking.NetworkClient client, object request, FetchMaterialResult result, Melvitor.Networking.INetworkInfo info)
        {
        }
    }

    public class GetRefineItemResultUpdater : Melvitor.Networking.NetworkUpdater<GetRefineItemResult>
    {
        protected override string GetName()
        {
            return typeof(GetRefineItemResult).FullName;
        }

        protected override void Execute(Melvitor.Networking.NetworkClient client, object request, GetRefineItemResult result, Melvitor.Networking.INetworkInfo info)
        {
        }
    }

    public class PutMaterialResultUpdater : Melvitor.Networking.NetworkUpdater<PutMaterialResult>
    {
        protected override string GetName()
        {
            return typeof(PutMaterialResult).FullName;
        }

        protected override void Execute(Melvitor.Networking.NetworkClient client, object request, PutMaterialResult result, Melvitor.Networking.INetworkInfo info)
        {
        }
    }
}
