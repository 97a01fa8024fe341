/*
 * Client-side entity manager that joins the client model, the registry of user entities and an
 * estimate of the server clock. UpdateServerNow keeps the server time sample with the lowest round
 * trip seen so far, and GlobalUtcNow reads that estimate. HandleDataDownload applies one server
 * packet for one entity. It computes latency against the estimated server clock, gets or creates
 * the entity, drops packets whose frame version is not newer, and then either destroys the entity
 * or applies the values under a pooled Download context. Setting LocalUserId makes the user
 * registry recompute which entity belongs to the local user.
 */
using System;
using System.Linq;
using Melvitor.EntitySystem.Networking;
using Melvitor.Helpers;

namespace Melvitor.EntitySystem.Client
{
    /// <summary>
    /// 客户端实体管理器。
    /// </summary>
    public class ClientEntityManager<TEntity> : NetworkEntityManager<TEntity>, IClientEntityManager
        where TEntity : ClientEntity, new()
    {
        private string _localUserId;
        /// <summary>
        /// Starts at MaxValue, so the first time sample is always accepted.
        /// </summary>
        TimeSpan _minPingPong = TimeSpan.MaxValue;

        /// <summary>
        /// 客户端相关配置。
        /// </summary>
        public ClientEntityModel ClientModel { get; private set; }

        /// <summary>
        /// 用户实例管理。
        /// </summary>
        public ClientUserInfoLogic Users { get; } = new ClientUserInfoLogic();

        /// <summary>
        /// 服务器时间管理。
        /// </summary>
        public RemoteUtcDateTime ServerTime { get; private set; }
        /// <summary>
        /// 全局时间
        /// </summary>
        public override DateTime GlobalUtcNow => ServerTime.RemoteNow;

        /// <summary>
        /// 创建客户端实体管理器。
        /// </summary>
        /// <param name="model"></param>
        public ClientEntityManager(ClientEntityModel model)
            : base(model)
        {
            ClientModel = model ?? throw new ArgumentNullException(nameof(model));
            ServerTime = new RemoteUtcDateTime();

            // Registered as a manager logic, so the registry receives add, remove and replace
            // events for EntityUserInfo values.
            AddLogic(Users);
        }


        /// <summary>
        /// 本地用户可用Id。
        /// </summary>
        public string LocalUserId
        {
            get => _localUserId;
            set
            {
                // Only a real change triggers the lookup of the local user entity; setting the
                // same id again does nothing.
                if (_localUserId != value)
                {
                    _localUserId = value;
                    Users.UpdateLocalUserEntity(value);
                }
            }
        }


        /// <summary>
        /// 更新服务器时间。
        /// </summary>
        /// <param name="serverNow"></param>
        /// <param name="timeSpanPingPong"></param>
        public void UpdateServerNow(DateTime serverNow, TimeSpan timeSpanPingPong)
        {
            // Only samples with a smaller round trip than any before replace the estimate. For
            // samples of 80 ms, 120 ms and 50 ms, the first and third apply and the second is
            // ignored.
            if (timeSpanPingPong < _minPingPong)
            {
                _minPingPong = timeSpanPingPong;

                ServerTime.UpdateRemoteNow(serverNow, timeSpanPingPong);

                // The tolerance is the accepted round trip in seconds; a 50 ms sample gives 0.05.
                double tolerance = timeSpanPingPong.TotalSeconds;
                OnServerTimeUpdated(tolerance);
            }
        }
        /// <summary>
        /// 计算到服务器时间。
        /// </summary>
        /// <param name="tolerance"></param>
        protected virtual void OnServerTimeUpdated(double tolerance)
        {

        }

        #region Download

        /// <summary>
        /// 处理实体下载值。
        /// </summary>
        /// <param name="entityId"></param>
        /// <param name="datas"></param>
        /// <param name="globalTimeStamp"></param>
        /// <param name="senderEntityId"></param>
        /// <param name="frameVersion"></param>
        /// <returns></returns>
        public EntitySyncState HandleDataDownload(long entityId, System.Collections.Generic.IEnumerable<EntityDataItem> datas, DateTime globalTimeStamp, long senderEntityId, long frameVersion = 0)
        {
            if (datas == null)
            {
                return EntitySyncState.DataError;
            }

            // Measured on the estimated server clock. If that clock reads 300 ms past the packet's
            // stamp, the latency is 300 ms.
            TimeSpan latency = GlobalUtcNow - globalTimeStamp;
            DownloadValueContext context = DownloadValueContext.Get(latency, senderEntityId);

            // A packet for an unknown id creates the entity, so the first update the client
            // receives also spawns it.
            TEntity entity = Typed.GetOrCreateEntity(entityId, context);
            if (entity == null)
            {
                return EntitySyncState.EntityNotFound;
            }

            // A frame version of 0 disables the ordering check. If the acknowledged version is 7,
            // packets 5 and 7 return OldSequenceVersion, while packet 9 moves the acknowledged
            // version to 9 before any value is applied.
            if (frameVersion > 0)
            {
                if (frameVersion <= entity.RemoteFrameVersionAck)
                {
                    return EntitySyncState.OldSequenceVersion;
                }

                entity.RemoteFrameVersionAck = frameVersion;
            }

            try
            {
                // An item with Index -1 first in the packet means destroy. An empty sequence
                // yields a default item with Index 0, so it goes to BatchSetValue with nothing to
                // apply.
                if (datas.FirstOrDefault().Index == -1)
                {
                    DestroyEntity(entityId, context);
                    return EntitySyncState.Success;
                }
                else
                {
                    // An entity handled locally refreshes its remote time without the server
                    // stamp, while other entities take the packet's stamp.
                    if (entity.IsLocalUserHandled)
                    {
                        entity.UpdateRemoteTime();
                    }
                    else
                    {
                        entity.UpdateRemoteTime(globalTimeStamp);
                    }

                    entity.BatchSetValue(datas, context);

                    return EntitySyncState.Success;
                }
            }
            finally
            {
                // Returns the pooled context after destroy or batch set, even when those calls
                // throw.
                DownloadValueContext.Recycle(context);
            }
        }

        /// <summary>
        /// 检查远程值。
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="component"></param>
        /// <param name="context"></param>
        /// <param name="changeMode"></param>
        /// <param name="value"></param>
        /// <param name="oldValue"></param>
        /// <returns></returns>
        protected override bool ProcessUnhandledValueRemote(TEntity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            //接收未主控的远程数据
            return entity.IsLocalUserHandled;
        }

        #endregion
    }
}
