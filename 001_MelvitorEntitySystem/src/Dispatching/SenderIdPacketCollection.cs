/*
 * Groups dirty components by the sender of their value into EntityRecordCollection packets, one
 * per sender. Packets come from a per-thread pool and go back to it on Clear. For example, two
 * entities changed by sender 5 share one packet with two entity records.
 */
using System;
using System.Collections.Generic;
using Melvitor.Collections;
using Melvitor.EntitySystem.Networking;

namespace Melvitor.EntitySystem.Dispatching;

class SenderIdPacketCollection
{
    /// <summary>
    /// The pool is per thread, made on its first use there.
    /// </summary>
    [ThreadStatic]
    static Stack<EntityRecordCollection> _threadPacketPool;
    /// <summary>
    /// Each thread gets its own stack on first access, so pooling needs no locking.
    /// </summary>
    static Stack<EntityRecordCollection> PacketPool => _threadPacketPool ??= [];

    readonly Dictionary<long, EntityRecordCollection> _packets = [];

    public void MarkEntityDirty(NetworkEntity entity, EntityComponent component)
    {
        long senderId = entity.GetValueSender(component);

        // The first mark from a sender takes a packet from the pool or creates one; later marks
        // reuse it.
        EntityRecordCollection packet = _packets.GetValueOrCreate(senderId,
            () => PacketPool.PopOrCreate(() => new EntityRecordCollection()));

        packet.EnsureRecord(entity.Id)._components.Add(component);
    }

    public IEnumerable<KeyValuePair<long, EntityRecordCollection>> Packets => _packets;
    public IEnumerable<long> SenderIds => _packets.Keys;

    public EntityRecordCollection GetPacket(long senderId)
    {
        return _packets.GetValueOrDefault(senderId);
    }
    public int Count => _packets.Count;

    public void Clear()
    {
        foreach (EntityRecordCollection value in _packets.Values)
        {
            // Emptied before pooling, so a reused packet starts with no records; it goes to the
            // calling thread's pool.
            value.Clear();
            PacketPool.Push(value);
        }

        _packets.Clear();
    }
}
