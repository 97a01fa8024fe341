/*
 * At frame end, sends each user entity's queued records to the observers, targeted at that user.
 * Each record and observer gets its own ReliableOrdered channel 0 session, tagged with the
 * record's frame version. The queue's dirty flag is not checked. Only records that are empty or
 * whose entity is gone are removed, so other records are sent again on later frames while they
 * stay queued.
 */
using Melvitor.Networking;
using System.Collections.Generic;
using System.Linq;

namespace Melvitor.EntitySystem.Dispatching
{
    class PerEntityDispatcher : PerUserMessageDispatcher
    {
        readonly List<long> _idRemoves = new List<long>();

        public PerEntityDispatcher(Networking.INetworkEntityManager manager) : base(manager)
        {
        }

        public override void EndFrame()
        {
            // Closes any open dispatcher session, because the calls below go around the
            // dispatcher's session tracking.
            EndSync();

            foreach (var entity in SequenceQueueLogic.Entities.OfType<Networking.NetworkEntity>())
            {
                UserSequenceQueue queue = entity.GetValue<UserSequenceQueue>(SequenceQueueLogic.Component);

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
                                logic.BeginSync(0, NetworkDeliveryMethods.ReliableOrdered, 0, record.FrameVersion, entity);
                                logic.UpdateEntity(entity2, record._components);
                                logic.EndSync();
                            }
                        }
                    }
                }

                if (_idRemoves.Count > 0)
                {
                    foreach (long id in _idRemoves)
                    {
                        // Removal waits until enumeration ends, because RemoveEntity changes the
                        // dictionary being enumerated.
                        queue.Records.RemoveEntity(id);
                    }

                    _idRemoves.Clear();
                }
            }

            base.EndFrame();
        }
    }
}
