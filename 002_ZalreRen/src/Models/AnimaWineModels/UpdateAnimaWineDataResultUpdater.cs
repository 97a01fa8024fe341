/*
 * Handles UpdateAnimaWineDataResult replies. GetName keys this updater by the result type's full
 * name, and Execute has an empty body, so receiving the result changes no client state.
 */
using Melvitor.Networking;

namespace ZalreRen.Models.AnimaWineModels
{
    /// <summary>
    /// UpdateAnimaWineDataResult时的处理
    /// </summary>
    public class UpdateAnimaWineDataResultUpdater : NetworkUpdater<UpdateAnimaWineDataResult>
    {
        protected override string GetName()
        {
            return typeof(UpdateAnimaWineDataResult).FullName;
        }

        protected override void Execute(NetworkClient client, object request, UpdateAnimaWineDataResult result, INetworkInfo info)
        {
        }
    }
}
