/*
 * At frame end, sends every component of each dirty user queue's records in one ReliableUnordered
 * channel 0 session per user, with frame version 0. It then resets the dirty flag and removes
 * empty or vanished records. Once all queues are done, it calls SequenceQueueLogic.Clear. It also
 * forces ReliableUnordered on every dispatcher session, including create, update and destroy
 * events.
 */
using Melvitor.Networking;
using System.Collections.Generic;
using System.Linq;

namespace Melvitor.EntitySystem.Dispatching
{
    class PerFrameReliableDispatcher : PerUserMessageDispatcher
    {
        readonly List<long> _idRemoves = new List<long>();

        public PerFrameReliableDispatcher(Networking.INetworkEntityManager manager) : base(manager)
        {
        }

        public override void BeginSync(long senderId, NetworkDeliveryMethods method, int channel, Networking.NetworkEntity targetUserEntity = null)
        {
            // The requested method is ignored but the channel is kept, so two updates that differ
            // only in method share a session.
            base.BeginSync(senderId, NetworkDeliveryMethods.ReliableUnordered, channel, targetUserEntity);
        }

        public override void EndFrame()
        {
            EndSync();

            foreach (var entity in SequenceQueueLogic.Entities.OfType<Networking.NetworkEntity>())
            {
                UserSequenceQueue queue = entity.GetValue<UserSequenceQueue>(SequenceQueueLogic.Component);

                if (!queue.IsDirty)
                {
                    continue;
                }

                if (queue.Records.Count == 0)
                {
                    continue;
                }

                // Observers are called directly, outside the dispatcher session state that the
                // EndSync above cleared.
                foreach (var logic in Observers)
                {
                    logic.BeginSync(0, NetworkDeliveryMethods.ReliableUnordered, 0, 0, entity);
                }

                foreach (var record in queue.Records.Records)
                {
                    if (record._components.Count == 0)
                    {
                        _idRemoves.Add(record.Id);
                    }
                    else
                    {
                        Networking.NetworkEntity entity2 = Manager.GetEntity(record.Id) as Networking.NetworkEntity;
                        if (entity2 == null)
                        {
                            _idRemoves.Add(record.Id);
                        }
                        else
                        {
                            foreach (var logic in Observers)
                            {
                                logic.UpdateEntity(entity2, record._components);
                            }
                        }
                    }
                }

                foreach (var logic in Observers)
                {
                    logic.EndSync();
                }

                // Reset every time, so a queue is sent again only if it is marked dirty again.
                queue.IsDirty = false;

                if (_idRemoves.Count > 0)
                {
                    foreach (long id in _idRemoves)
                    {
                        queue.Records.RemoveEntity(id);
                    }

                    _idRemoves.Clear();
                }
            }

            // Runs after every queue has been sent and pruned, and before the base EndFrame.
            SequenceQueueLogic.Clear();

            base.EndFrame();
        }
    }
}
