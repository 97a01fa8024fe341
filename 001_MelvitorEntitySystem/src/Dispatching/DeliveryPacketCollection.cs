/*
 * Groups dirty entity components into packets keyed by sender, delivery method and channel. Each
 * packet maps entity ids to records, and each record holds the set of changed components. Packet
 * collections and records are pooled per thread. Clear and RemoveEntity return them to the pool
 * after emptying them and setting ids to 0, so a returned object must not be used afterwards.
 * Records is a live view of the dictionary, so a caller that removes records while enumerating
 * must collect the ids first.
 */
using Melvitor.Collections;
using Melvitor.Networking;
using System.Collections.Generic;
using System.Linq;

namespace Melvitor.EntitySystem.Dispatching
{

    class DeliveryPacketCollection
    {
        /// <summary>
        /// The pool is per thread, made on its first use there.
        /// </summary>
        [System.ThreadStatic]
        private static Stack<EntityRecordCollection> _threadPacketPool;
        /// <summary>
        /// Creates the calling thread's pool on first use. Clear pushes onto the pool of whichever
        /// thread calls it.
        /// </summary>
        private static Stack<EntityRecordCollection> PacketPool => _threadPacketPool ??= new Stack<EntityRecordCollection>();

        private readonly Dictionary<DeliveryPacketKey, EntityRecordCollection> _packets
            = new Dictionary<DeliveryPacketKey, EntityRecordCollection>();

        public void MarkEntityDirty(Networking.NetworkEntity entity, EntityComponent component)
        {
            long senderId = entity.GetValueSender(component);
            NetworkDeliveryMethods method = component.DeliveryMethod;

            // Unspecified is stored as ReliableUnordered, so the key holds the same method that
            // the base dispatcher's BeginSync later uses for it.
            if (method == NetworkDeliveryMethods.Unspecified)
            {
                method = NetworkDeliveryMethods.ReliableUnordered;
            }

            int channel = component.Channel;

            DeliveryPacketKey key = new DeliveryPacketKey()
            {
                SenderId = senderId,
                DeliveryMethod = method,
                Channel = channel,
            };

            EntityRecordCollection packet = _packets.GetValueOrCreate(key, () => PacketPool.PopOrCreate(() => new EntityRecordCollection()));

            var record = packet.EnsureRecord(entity.Id);
            // Components are kept in a set, so marking the same component of an entity twice in a
            // frame sends it once. A second component of that entity joins the same record.
            record._components.Add(component);
        }

        public IEnumerable<KeyValuePair<DeliveryPacketKey, EntityRecordCollection>> Packets => _packets;
        public IEnumerable<DeliveryPacketKey> PacketKeys => _packets.Keys;

        public EntityRecordCollection GetPacket(DeliveryPacketKey key)
        {
            return _packets.GetValueOrDefault(key);
        }

        public int Count => _packets.Count;

        public void Clear()
        {
            foreach (var kp in _packets.Values)
            {
                kp.Clear();
                PacketPool.Push(kp);
            }

            _packets.Clear();
        }
    }

    public sealed class EntityRecord
    {
        internal readonly HashSet<EntityComponent> _components = new HashSet<EntityComponent>();

        internal EntityRecord()
        {
        }

        public long Id { get; internal set; }

        /// <summary>
        /// Neither EnsureRecord nor the pool reset touches this value, so a reused record keeps its
        /// old value until something assigns it.
        /// </summary>
        public long FrameVersion { get; internal set; }

        public EntityComponent[] GetComponents() => _components.ToArray();

        public bool ContainsComponent(EntityComponent component) => _components.Contains(component);
    }

    public sealed class EntityRecordCollection
    {
        [System.ThreadStatic]
        private static Stack<EntityRecord> _threadRecordPool;
        private static Stack<EntityRecord> _recordPool => _threadRecordPool ??= new Stack<EntityRecord>();

        private readonly Dictionary<long, EntityRecord> _records = new Dictionary<long, EntityRecord>();

        internal EntityRecordCollection()
        {
        }

        public int Count => _records.Count;

        public EntityRecord GetRecord(long entityId)
        {
            return _records.GetValueOrDefault(entityId);
        }

        /// <summary>
        /// Returns a snapshot array, unlike Records, so it stays valid while records are removed.
        /// </summary>
        public EntityRecord[] GetRecords => _records.Values.ToArray();

        internal EntityRecord EnsureRecord(long entityId)
        {
            var record = _records.GetValueOrCreate(entityId, () => _recordPool.PopOrCreate(() => new EntityRecord()));
            // Set on every call because a pooled record comes back with Id 0.
            record.Id = entityId;
            return record;
        }

        internal bool RemoveEntity(long entityId)
        {
            var record = _records.RemoveAndGet(entityId);
            if(record != null)
            {
                record._components.Clear();
                record.Id = 0;
                _recordPool.Push(record);
                return true;
            }
            else
            {
                return false;
            }
        }

        internal void Clear()
        {
            foreach (var record in _records.Values)
            {
                record._components.Clear();
                record.Id = 0;
                _recordPool.Push(record);
            }

            _records.Clear();
        }

        internal IEnumerable<EntityRecord> Records => _records.Values;
    }
}
