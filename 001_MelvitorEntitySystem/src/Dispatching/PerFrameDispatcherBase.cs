/*
 * At frame end, sends each dirty user queue to the observers in one targeted session per user.
 * Each session uses the method and channel fixed at construction and the manager's current frame
 * version. Only components whose value changed within the last frameSpan frames are sent. Records
 * that are empty or whose entity is gone are removed after the pass. Subclasses choose whether the
 * dirty flag is reset after sending.
 */
using Melvitor.Networking;
using System.Collections.Generic;
using System.Linq;

namespace Melvitor.EntitySystem.Dispatching
{
    abstract class PerFrameDispatcherBase : PerUserMessageDispatcher
    {
        private readonly NetworkDeliveryMethods _method;
        private readonly int _channel;
        private readonly bool _clearDirty;
        private readonly long _frameSpan;
        readonly List<long> _idRemoves = new List<long>();

        public PerFrameDispatcherBase(Networking.INetworkEntityManager manager,
            NetworkDeliveryMethods method, int channel, bool clearDirty, long frameSpan)
            : base(manager)
        {
            _method = method;
            _channel = channel;
            _clearDirty = clearDirty;
            _frameSpan = frameSpan;
        }

        public override void EndFrame()
        {
            // Closes any dispatcher session first, since observers are called directly below.
            EndSync();

            long frameVersion = Manager.FrameVersion;

            foreach (var entity in SequenceQueueLogic.Entities.OfType<Networking.NetworkEntity>())
            {
                UserSequenceQueue queue = entity.GetValue<UserSequenceQueue>(SequenceQueueLogic.Component);

                if (!queue.IsDirty)
                {
                    continue;
                }

                // Queues with no records are skipped. A queue whose records are all removed below
                // still gets an empty session this frame.
                if (queue.Records.Count == 0)
                {
                    continue;
                }

                foreach (var logic in Observers)
                {
                    logic.BeginSync(0, _method, _channel, frameVersion, entity);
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
                            // Example: frame version 100 and span 3 give 97. Components whose
                            // value changed at 98, 99 or 100 are sent, and one that changed at 97
                            // is not.
                            long minFrameVersion = frameVersion - _frameSpan;

                            foreach (var logic in Observers)
                            {
                                // The filter is lazy and runs as each observer enumerates it. An
                                // observer still gets the call when no component passes.
                                var components = record._components.Where(c => entity2.GetValueFrameVersion(c) > minFrameVersion);

                                logic.UpdateEntity(entity2, components);
                            }
                        }
                    }
                }

                foreach (var logic in Observers)
                {
                    logic.EndSync();
                }

                if (_clearDirty)
                {
                    queue.IsDirty = false;
                }

                if (_idRemoves.Count > 0)
                {
                    foreach (long id in _idRemoves)
                    {
                        queue.Records.RemoveEntity(id);
                    }

                    _idRemoves.Clear();
                }
            }

            base.EndFrame();
        }
    }
}
