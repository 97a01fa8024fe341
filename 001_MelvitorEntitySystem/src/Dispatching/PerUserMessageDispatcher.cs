/*
 * Message dispatcher that can send entity changes separately to each user. When the manager has an
 * IUserEntityFilter logic, each create, destroy, update and full sync is fanned out: for every
 * affected user, BeginSync targets that user and then each observer receives the call. Without a
 * filter, the base dispatcher's behavior applies. Frame-dirty and frame-received tracking goes to
 * a UserSequenceQueueLogic that the constructor registers on the manager. Start must run first,
 * since it looks up the filter, and Stop empties the queue records.
 */
using Melvitor.EntitySystem.Networking;
using Melvitor.Networking;
using System;
using System.Linq;

namespace Melvitor.EntitySystem.Dispatching;

abstract class PerUserMessageDispatcher : NetworkMessageDispatcher
{
    protected IUserEntityFilter UserEntityFilter;
    protected readonly UserSequenceQueueLogic SequenceQueueLogic = new UserSequenceQueueLogic();

    protected PerUserMessageDispatcher(INetworkEntityManager manager)
        :base(manager)
    {
        // Registered in the constructor, so the queue logic is part of the manager before it
        // starts.
        Manager.AddLogic(SequenceQueueLogic);
    }

    public override void Start()
    {
        base.Start();
        // The lookup may find nothing, in which case every method falls back to base behavior.
        UserEntityFilter = Manager.FindLogic<IUserEntityFilter>();

        if(UserEntityFilter != null)
        {
            Logs.LogInfo(GetType().Name + " works with IUserSyncFilter : " + UserEntityFilter.GetType().FullName);
        }
    }
    public override void Stop()
    {
        base.Stop();

        SequenceQueueLogic.Clear();
    }

    public override void CreateEntity(NetworkEntity entity, long senderId)
    {
        if (UserEntityFilter == null)
        {
            base.CreateEntity(entity, senderId);
        }
        else
        {
            foreach (var user in UserEntityFilter.GetAffectedUsers(entity, UserEntityFilterIntent.EntitySync))
            {
                // Creation is sent ReliableOrdered on channel 16, as are destroy and full sync
                // here.
                BeginSync(senderId, NetworkDeliveryMethods.ReliableOrdered, 16, user);
                foreach (var syncLogic in Observers)
                {
                    syncLogic.CreateEntity(entity);
                }
            }
        }
    }
    public override void DestroyEntity(NetworkEntity entity, long senderId)
    {
        if (UserEntityFilter == null)
        {
            base.DestroyEntity(entity, senderId);
        }
        else
        {
            foreach (var user in UserEntityFilter.GetAffectedUsers(entity, UserEntityFilterIntent.EntitySync))
            {
                BeginSync(senderId, NetworkDeliveryMethods.ReliableOrdered, 16, user);
                foreach (var syncLogic in Observers)
                {
                    syncLogic.DestroyEntity(entity);
                }
            }
        }
    }
    public override void UpdateEntity(NetworkEntity entity, EntityComponent component, long senderId)
    {
        if (UserEntityFilter == null)
        {
            base.UpdateEntity(entity, component, senderId);
        }
        else
        {
            foreach (var user in UserEntityFilter.GetAffectedUsers(entity, UserEntityFilterIntent.EntitySync))
            {
                // Updates use the component overload of BeginSync, so their delivery is chosen
                // from the component and not fixed.
                BeginSync(senderId, component, user);
                foreach (var syncLogic in Observers)
                {
                    syncLogic.UpdateEntity(entity, component);
                }
            }
        }
    }
    public override void UpdateEntity(NetworkEntity entity, EntityComponent component, object value, long senderId)
    {
        if (UserEntityFilter == null)
        {
            base.UpdateEntity(entity, component, value, senderId);
        }
        else
        {
            foreach (var user in UserEntityFilter.GetAffectedUsers(entity, UserEntityFilterIntent.EntitySync))
            {
                BeginSync(senderId, component, user);
                foreach (var syncLogic in Observers)
                {
                    syncLogic.UpdateEntity(entity, component, value);
                }
            }
        }
    }
    public override void MarkFrameDirty(NetworkEntity entity, EntityComponent component)
    {
        // The filter may be null, and then the queue logic marks every user queue except the
        // sender's.
        SequenceQueueLogic.MarkFrameDirty(entity, component, UserEntityFilter);
    }
    public override void MarkFrameReceived(long userEntityId, long entityId, long frameVersion)
    {
        SequenceQueueLogic.MarkFrameReceived(userEntityId, entityId, frameVersion);
    }
    public override void SendFullSyncTo(NetworkEntity targetUserEntity)
    {
        if (targetUserEntity == null) throw new ArgumentNullException(nameof(targetUserEntity));
        if (UserEntityFilter == null)
        {
            base.SendFullSyncTo(targetUserEntity);
        }
        else
        {
            // Sender id 0 with one BeginSync for the target; then every entity the filter lets
            // this user see is sent with all its GlobalComponents.
            BeginSync(0, NetworkDeliveryMethods.ReliableOrdered, 16, targetUserEntity);
            var entities = UserEntityFilter.GetAffectedEntities(targetUserEntity, Manager.Entities.OfType<NetworkEntity>(), UserEntityFilterIntent.EntitySync);
            foreach (var entity in entities)
            {
                foreach (var syncLogic in Observers)
                {
                    syncLogic.UpdateEntity(entity, entity.GlobalComponents);
                }
            }
        }
    }
}
