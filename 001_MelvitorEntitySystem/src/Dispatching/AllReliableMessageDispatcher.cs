/*
 * Batches the component changes marked during a frame by sender and sends them at frame end. Each
 * sender gets one reliable unordered session on channel 16, and every observer receives that
 * sender's changed components. MarkFrameDirty only records a change; EndFrame sends, empties the
 * collection and then hands over to the base EndFrame.
 */
using Melvitor.Networking;
using System.Collections.Generic;

namespace Melvitor.EntitySystem.Dispatching
{
    class AllReliableMessageDispatcher : NetworkMessageDispatcher
    {
        private readonly SenderIdPacketCollection _packetCollection = new SenderIdPacketCollection();

        public AllReliableMessageDispatcher(Networking.INetworkEntityManager manager) : base(manager)
        {
        }

        public override void MarkFrameDirty(Networking.NetworkEntity entity, EntityComponent component)
        {
            _packetCollection.MarkEntityDirty(entity, component);
        }

        public override void EndFrame()
        {
            // When nothing was marked, no session is opened and only the base EndFrame runs.
            if (_packetCollection.Count > 0)
            {
                foreach (KeyValuePair<long, EntityRecordCollection> kp in _packetCollection.Packets)
                {
                    long senderId = kp.Key;
                    BeginSync(senderId, NetworkDeliveryMethods.ReliableUnordered, 16);

                    foreach (EntityRecord record in kp.Value.Records)
                    {
                        // An entity destroyed after it was marked is no longer found and is
                        // skipped. A record with no components is skipped too.
                        Networking.NetworkEntity entity = Manager.GetEntity(record.Id) as Networking.NetworkEntity;
                        if (entity != null)
                        {
                            if (record._components.Count > 0)
                            {
                                foreach (EntitySyncLogic logic in Observers)
                                {
                                    logic.UpdateEntity(entity, record._components);
                                }
                            }
                        }
                    }

                    EndSync();
                }

                EndSync();

                _packetCollection.Clear();
            }

            base.EndFrame();
        }

        public override void Stop()
        {
            // Pending marks are dropped without being sent. No observer is called here.
            _packetCollection.Clear();
        }
    }
}
