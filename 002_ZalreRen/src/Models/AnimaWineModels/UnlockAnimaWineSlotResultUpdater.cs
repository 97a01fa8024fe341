/*
 * Handles UnlockAnimaWineSlotResult replies. GetName keys this updater by the result type's full
 * name, and Execute has an empty body, so receiving the result changes no client state.
 */
using Melvitor.Networking;

namespace ZalreRen.Models.AnimaWineModels
{
    /// <summary>
    /// UnlockAnimaWineSlotResult时的处理
    /// </summary>
    public class UnlockAnimaWineSlotResultUpdater : NetworkUpdater<UnlockAnimaWineSlotResult>
    {
        protected override string GetName()
        {
            return typeof(UnlockAnimaWineSlotResult).FullName;
        }

        protected override void Execute(NetworkClient client, object request, UnlockAnimaWineSlotResult result, INetworkInfo info)
        {

        }
    }
}
