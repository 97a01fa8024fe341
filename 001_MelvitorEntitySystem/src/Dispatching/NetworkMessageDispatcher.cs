/*
 * Base class for dispatchers that turn entity create, update and destroy events into sync sessions
 * for a list of EntitySyncLogic observers. Every event first calls BeginSync, which keeps one open
 * session described by sender, delivery method, channel and target user. BeginSync closes the old
 * session when any of these differ. The session stays open after the event; the next mismatching
 * BeginSync, an explicit EndSync or EndFrame closes it. Subclasses override MarkFrameDirty and
 * EndFrame to batch changes until frame end, and they may override BeginSync, which the component
 * overload also calls through.
 */
using Melvitor.Networking;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melvitor.EntitySystem.Dispatching
{
    /// <summary>
    /// 网络消息分发器
    /// </summary>
    public abstract class NetworkMessageDispatcher
    {
        private readonly Networking.INetworkEntityManager _manager;
        /// <summary>
        /// 网络消息分发器
        /// </summary>
        /// <param name="manager">管理器</param>
        public NetworkMessageDispatcher(Networking.INetworkEntityManager manager)
        {
            // A null manager is rejected here, so Manager is never null afterwards.
            _manager = manager ?? throw new ArgumentNullException(nameof(manager));
        }

        /// <summary>
        /// 实体管理器
        /// </summary>
        public Networking.INetworkEntityManager Manager => _manager;

        /// <summary>
        /// 开始
        /// </summary>
        public virtual void Start()
        {
        }

        /// <summary>
        /// 停止
        /// </summary>
        public virtual void Stop()
        {
        }

        /// <summary>
        /// 创建实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="senderId">发送者编号</param>
        public virtual void CreateEntity(Networking.NetworkEntity entity, long senderId)
        {
            // Creation always goes out reliable unordered on channel 16, so consecutive creates
            // from one sender share the open session.
            BeginSync(senderId, NetworkDeliveryMethods.ReliableUnordered, 16);

            foreach (var logic in Observers)
            {
                logic.CreateEntity(entity);
            }
        }

        /// <summary>
        /// 销毁实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="senderId">发送者编号</param>
        public virtual void DestroyEntity(Networking.NetworkEntity entity, long senderId)
        {
            // Destruction uses the same session settings as creation, so a create and a destroy
            // from one sender can share one session.
            BeginSync(senderId, NetworkDeliveryMethods.ReliableUnordered, 16);

            foreach (var logic in Observers)
            {
                logic.DestroyEntity(entity);
            }
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="component">组件</param>
        /// <param name="senderId">发送者编号</param>
        public virtual void UpdateEntity(Networking.NetworkEntity entity, EntityComponent component, long senderId)
        {
            // Uses the component's own method and channel. After a create from the same sender,
            // the channel 16 session is closed unless the component also uses ReliableUnordered on
            // channel 16; Unspecified counts as ReliableUnordered.
            BeginSync(senderId, component);

            foreach (var logic in Observers)
            {
                // The observer reads the entity's current value for the component itself. The
                // overload below passes a given value instead.
                logic.UpdateEntity(entity, component);
            }
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="component">组件</param>
        /// <param name="value">值</param>
        /// <param name="senderId">发送者编号</param>
        public virtual void UpdateEntity(Networking.NetworkEntity entity, EntityComponent component, object value, long senderId)
        {
            BeginSync(senderId, component);

            foreach (var logic in Observers)
            {
                logic.UpdateEntity(entity, component, value);
            }
        }

        /// <summary>
        /// 开始同步
        /// </summary>
        /// <param name="senderId">发送者编号</param>
        /// <param name="component">组件</param>
        /// <param name="targetUserEntity">面向用户实体</param>
        public void BeginSync(long senderId, EntityComponent component, Networking.NetworkEntity targetUserEntity = null)
        {
            // Passes the component's raw method. The virtual overload turns Unspecified into
            // ReliableUnordered, and subclasses may replace that overload.
            BeginSync(senderId, component.DeliveryMethod, component.Channel, targetUserEntity);
        }

        /// <summary>
        /// 开始同步
        /// </summary>
        /// <param name="senderId">发送者编号</param>
        /// <param name="method">方法</param>
        /// <param name="channel">通道</param>
        /// <param name="targetUserEntity">面向用户实体</param>
        public virtual void BeginSync(long senderId, NetworkDeliveryMethods method, int channel, Networking.NetworkEntity targetUserEntity = null)
        {
            // Normalised first, so neither the comparison below nor the observers ever see
            // Unspecified.
            if (method == NetworkDeliveryMethods.Unspecified)
            {
                method = NetworkDeliveryMethods.ReliableUnordered;
            }

            // A session open with a different sender, method, channel or target user is closed
            // first. A matching one is not closed, but observers still get another BeginSync.
            if (_inSync)
            {
                if (_recordingSenderId != senderId ||
                    _recordingMethod != method ||
                    _recordingChannel != channel ||
                    !ReferenceEquals(_recordingTargetUserEntity, targetUserEntity))
                {
                    // Example: a session is open for sender 7, ReliableUnordered, channel 16.
                    // BeginSync(7, Sequenced, 2) makes the observers see EndSync and then
                    // BeginSync(7, Sequenced, 2, 0, null). Targets are compared by reference, so
                    // two different entity objects never share a session.
                    EndSync();
                }
            }

            _inSync = true;
            _recordingSenderId = senderId;
            _recordingMethod = method;
            _recordingChannel = channel;
            _recordingTargetUserEntity = targetUserEntity;

            foreach (var logic in Observers)
            {
                // Observers get frame version 0 on this path. The per-user dispatchers pass real
                // frame versions by calling observers directly.
                logic.BeginSync(senderId, method, channel, 0, targetUserEntity);
            }
        }

        /// <summary>
        /// 结束同步
        /// </summary>
        public virtual void EndSync()
        {
            // Does nothing when no session is open. Extra calls therefore have no effect, and
            // observers get EndSync only after a BeginSync.
            if (_inSync)
            {
                foreach (var logic in Observers)
                {
                    logic.EndSync();
                }

                _inSync = false;
                // Fields go back to their no-session values. _recordingMethod is Unspecified only
                // while no session is open, since BeginSync stores the normalised method.
                _recordingSenderId = 0;
                _recordingMethod = NetworkDeliveryMethods.Unspecified;
                _recordingChannel = 0;
                _recordingTargetUserEntity = null;
            }
        }

        /// <summary>
        /// 开始帧
        /// </summary>
        public virtual void BeginFrame()
        {
            foreach (var logic in Observers)
            {
                logic.BeginFrame();
            }
        }

        /// <summary>
        /// 标记帧有更新
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="component">组件</param>
        public virtual void MarkFrameDirty(Networking.NetworkEntity entity, EntityComponent component)
        {
        }

        /// <summary>
        /// 结束帧
        /// </summary>
        public virtual void EndFrame()
        {
            // The last event session is closed before observers end the frame, so no session spans
            // two frames.
            EndSync();

            foreach (var logic in Observers)
            {
                logic.EndFrame();
            }
        }

        /// <summary>
        /// 收到同步的帧记录
        /// </summary>
        /// <param name="userEntityId">用户实体编号</param>
        /// <param name="entityId">实体编号</param>
        /// <param name="frameVersion">帧版本</param>
        public virtual void MarkFrameReceived(long userEntityId, long entityId, long frameVersion)
        {
        }

        /// <summary>
        /// 向实体发送完整同步包
        /// </summary>
        /// <param name="targetUserEntity">面向用户的实体</param>
        public virtual void SendFullSyncTo(Networking.NetworkEntity targetUserEntity)
        {
            if (targetUserEntity == null)
            {
                throw new ArgumentNullException(nameof(targetUserEntity));
            }

            // Sender 0 with a target user gives a session aimed at one user. Every NetworkEntity
            // the manager holds is sent with its global components, all in that one session.
            BeginSync(0, NetworkDeliveryMethods.ReliableUnordered, 16, targetUserEntity);

            foreach (var entity in _manager.Entities.OfType<Networking.NetworkEntity>())
            {
                foreach (var logic in Observers)
                {
                    logic.UpdateEntity(entity, entity.GlobalComponents);
                }
            }
        }

        /// <summary>
        /// 向实体发送同步包
        /// </summary>
        /// <param name="targetUserEntity">面向用户的实体</param>
        /// <param name="entity">实体，它的所有数据将被发送</param>
        public virtual void SendEntitySyncTo(Networking.NetworkEntity targetUserEntity, Networking.NetworkEntity entity)
        {
            if (targetUserEntity == null)
            {
                throw new ArgumentNullException(nameof(targetUserEntity));
            }
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }


            // Opens the same targeted session as SendFullSyncTo, so several calls for one user in
            // a row stay in one session.
            BeginSync(0, NetworkDeliveryMethods.ReliableUnordered, 16, targetUserEntity);

            foreach (var logic in Observers)
            {
                logic.UpdateEntity(entity, entity.GlobalComponents);
            }
        }

        /// <summary>
        /// 向用户发送实体销毁包
        /// </summary>
        /// <param name="targetUserEntity">含有用户组件的实体</param>
        /// <param name="entity">要销毁的实体</param>
        public virtual void SendDestroyEntityTo(Networking.NetworkEntity targetUserEntity, Networking.NetworkEntity entity)
        {
            if (targetUserEntity == null)
            {
                throw new ArgumentNullException(nameof(targetUserEntity));
            }
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            BeginSync(0, NetworkDeliveryMethods.ReliableUnordered, 16, targetUserEntity);

            foreach (var logic in Observers)
            {
                logic.DestroyEntity(entity);
            }
        }
        

        /// <summary>
        /// Observers are notified in list order on every call. The list is shared with subclasses,
        /// which also call observers directly.
        /// </summary>
        internal protected readonly List<EntitySyncLogic> Observers = new List<EntitySyncLogic>();

        /// <summary>
        /// 是否处于同步会话过程中
        /// </summary>
        protected bool _inSync;

        /// <summary>
        /// 记录的发送编号
        /// </summary>
        protected long _recordingSenderId;
        /// <summary>
        /// 记录的发送方法
        /// </summary>
        protected NetworkDeliveryMethods _recordingMethod;
        /// <summary>
        /// 记录的发送通道
        /// </summary>
        protected int _recordingChannel;
        /// <summary>
        /// 记录的面向用户实体
        /// </summary>
        private Networking.NetworkEntity _recordingTargetUserEntity;
    }
}
