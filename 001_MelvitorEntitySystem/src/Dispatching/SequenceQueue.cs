/*
 * Per-user sync queues: each user entity's UserSequenceQueue lists which entities' components
 * still have to reach that user. The queue also keeps a dirty flag and the highest frame version
 * it has queued. MarkFrameDirty adds a changed component to every affected user's queue except the
 * sender's. MarkFrameReceived removes the components a user has acknowledged at or past their
 * current frame version, and drops emptied records. Clear empties the records only.
 */
using System.Collections.Generic;
using System.Linq;
using Melvitor.EntitySystem.Networking;

namespace Melvitor.EntitySystem.Dispatching;

/// <summary>
/// 用户实例同步序列序列队列
/// </summary>
public class UserSequenceQueue
{
    public bool IsDirty { get; internal set; }
    public long FrameVersion { get; internal set; }
    public EntityRecordCollection Records { get; } = new EntityRecordCollection();
}

/// <summary>
/// 同步序列序列队列管理逻辑
/// </summary>
public sealed class UserSequenceQueueLogic : EntityLogic<UserSequenceQueue>
{
    private INetworkEntityManager _manager;
    private readonly List<EntityComponent> _compRemoves = [];

    /// <summary>
    /// Internal, so only this assembly, for example PerUserMessageDispatcher, creates the logic.
    /// </summary>
    internal UserSequenceQueueLogic()
    {
    }
    protected override void OnStart()
    {
        base.OnStart();

        _manager = (INetworkEntityManager)Manager;
    }
    protected override void OnStop()
    {
        _manager = null;

        base.OnStop();
    }
    /// <summary>
    /// 标记所有为脏件
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="component"></param>
    internal void MarkFrameDirty(NetworkEntity entity, EntityComponent component, IUserEntityFilter filter = null)
    {
        // The user who sent the value is skipped, so its own change is not queued back to it.
        long senderId = entity.GetValueSender(component);

        var affected = filter?.GetAffectedUsers(entity, UserEntityFilterIntent.EntitySync);
        
        // With no filter, all entities holding a UserSequenceQueue are targeted.
        foreach (Entity queueEntity in (affected ?? Entities).Where(o => o.Id != senderId))
        {
            UserSequenceQueue queue = queueEntity.GetValue<UserSequenceQueue>(Component);

            EntityRecord record = queue.Records.EnsureRecord(entity.Id);
            record._components.Add(component);
            // Overwritten with the entity's HighestFrameVersion, so the record always holds the
            // newest version.
            record.FrameVersion = entity.HighestFrameVersion;

            queue.IsDirty = true;
            // Only rises. With a queue at 10, a record at 12 moves it to 12, and a record at 8
            // leaves it at 10.
            if (queue.FrameVersion < record.FrameVersion)
            {
                queue.FrameVersion = record.FrameVersion;
            }
        }
    }
    /// <summary>
    /// 标记帧被接收
    /// </summary>
    /// <param name="userEntityId"></param>
    /// <param name="entityId"></param>
    /// <param name="frameVersion"></param>
    internal void MarkFrameReceived(long userEntityId, long entityId, long frameVersion)
    {
        //内部管线，直接处理用户实例队列
        UserSequenceQueue queue = Manager.GetEntity(userEntityId)?.GetValue<UserSequenceQueue>(Component);
        // An unknown user or a user without a queue is ignored.
        if (queue == null)
        {
            return;
        }

        //检查实例Id队列中是否有该实例编号，如果没有，则直接跳过
        EntityRecord record = queue.Records.GetRecord(entityId);
        if (record == null)
        {
            return;
        }

        NetworkEntity entity = (NetworkEntity)Manager.GetEntity(entityId);
        if (entity != null)
        {
            //逐个比较每个组件是否属于该包，时间撮是否更新
            //删除需要的组件
            foreach (var component in record._components)
            {
                long remoteFrameVersion = entity.GetValueFrameVersion(component);
                // With frame 15 acknowledged, a component at version 14 is removed, and one at 16
                // stays, since that newer change has not been received yet.
                if (frameVersion >= remoteFrameVersion)
                {
                    // Collected here and removed after the loop, so the set being enumerated is
                    // not changed during the foreach.
                    _compRemoves.Add(component);
                }
            }

            //批量删除
            if (_compRemoves.Count > 0)
            {
                foreach (var item in _compRemoves)
                {
                    record._components.Remove(item);
                }
                _compRemoves.Clear();
            }


            //检查剩余组件数量
            if (record._components.Count == 0)
            {
                queue.Records.RemoveEntity(entityId);
            }
        }
        else
        {
            // A destroyed entity needs no further sync, so its record is dropped at once.
            queue.Records.RemoveEntity(entityId);
        }
    }
    internal void Clear()
    {
        // IsDirty and FrameVersion are left unchanged; only the records are emptied.
        foreach (var queue in Values)
        {
            queue.Records.Clear();
        }
    }
}
