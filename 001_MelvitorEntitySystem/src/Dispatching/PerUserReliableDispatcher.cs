/*
 * Empties every user's queue records at each frame end after the base work, so records never carry
 * over between frames.
 */
using Melvitor.EntitySystem.Networking;
using Melvitor.Networking;

namespace Melvitor.EntitySystem.Dispatching;

class PerUserReliableDispatcher : PerUserMessageDispatcher
{
    public PerUserReliableDispatcher(INetworkEntityManager manager)
        :base(manager)
    {
    }

    public override void EndFrame()
    {
        base.EndFrame();

        SequenceQueueLogic.Clear();
    }
}
