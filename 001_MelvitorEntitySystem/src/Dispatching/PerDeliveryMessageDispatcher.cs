/*
 * Batches marked component changes by sender, delivery method and channel. At frame end it opens
 * one session per group with that group's settings and sends each remaining entity's changed
 * components to every observer. Marks are cleared after sending, and Stop drops them unsent.
 */
using Melvitor.Networking;
using System.Collections.Generic;

namespace Melvitor.EntitySystem.Dispatching
{
    class PerDeliveryMessageDispatcher : NetworkMessageDispatcher
    {
        private readonly DeliveryPacketCollection _packetCollection = new DeliveryPacketCollection();

        public PerDeliveryMessageDispatcher(Networking.INetworkEntityManager manager) : base(manager)
        {
        }

        public override void MarkFrameDirty(Networking.NetworkEntity entity, EntityComponent component)
        {
            _packetCollection.MarkEntityDirty(entity, component);
        }

        public override void EndFrame()
        {
            if (_packetCollection.Count > 0)
            {
                foreach (KeyValuePair<DeliveryPacketKey, EntityRecordCollection> kp in _packetCollection.Packets)
                {
                    DeliveryPacketKey key = kp.Key;

                    // Method and channel come from the key, so components from one sender with
                    // different delivery settings go out in separate sessions.
                    BeginSync(key.SenderId, key.DeliveryMethod, key.Channel);

                    foreach (EntityRecord record in kp.Value.Records)
                    {
                        // An entity destroyed after it was marked is skipped.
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

                // Returns packets and records to the pool. It must follow the loop, because it
                // empties what the loop enumerates.
                _packetCollection.Clear();
            }

            base.EndFrame();
        }

        public override void Stop()
        {
            _packetCollection.Clear();
        }
    }

}
