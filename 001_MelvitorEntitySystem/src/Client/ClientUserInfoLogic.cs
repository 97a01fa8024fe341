/*
 * Keeps a map from userId to entity, fed by the add, remove and replace events of EntityUserInfo
 * values, and tracks which entity belongs to the manager's LocalUserId. Each change updates the
 * map, then raises UserAdded or UserRemoved, and then, if the local user is involved, updates
 * LocalUserEntity and raises LocalUserChanged. A replacement that changes the UserId is handled as
 * a removal followed by an addition. UpdateLocalUserEntity covers the other case, where
 * LocalUserId changes while the user entities stay the same.
 */
using System.Collections.Generic;
using System.Linq;
using Melvitor.Collections;

namespace Melvitor.EntitySystem.Client
{
    /// <summary>
    /// 用户实例管理器
    /// </summary>
    public class ClientUserInfoLogic : EntityLogic<EntityUserInfo>
    {
        // userId -> entity
        readonly Dictionary<string, Entity> _userEntities = [];

        IClientEntityManager _manager;

        public Entity LocalUserEntity { get; private set; }

        public event UserEvent UserAdded;
        public event UserEvent UserRemoved;
        public event UserEvent LocalUserChanged;

        protected override void OnStart()
        {
            base.OnStart();

            // The manager is needed by every callback, for LocalUserId and the LogUser switch.
            _manager = (IClientEntityManager)Manager;
        }

        public Entity GetUserEntity(string userId)
        {
            return _userEntities.GetValueOrDefault(userId);
        }
        /// <summary>
        /// A lazy projection, so callers get an enumeration that reflects the map when it is
        /// enumerated, not the dictionary's own collection.
        /// </summary>
        public IEnumerable<Entity> UserEntities => _userEntities.Values.Select(o => o);


        protected override void OnValueAdded(Entity entity, EntityUserInfo value)
        {
            base.OnValueAdded(entity, value);

            // Dictionary.Add throws if the UserId is already mapped, so each UserId may belong to
            // only one live entity.
            _userEntities.Add(value.UserId, entity);

            if (_manager.ClientModel.LogUser) Logs.LogInfo("User added : " + value.UserId);

            // Dispatch user entity event
            UserAdded?.Invoke(entity, value.UserId);

            if (value.UserId == _manager.LocalUserId)
            {
                if (_manager.ClientModel.LogUser) Logs.LogInfo("Local user added : " + value.UserId);

                LocalUserEntity = entity;
                LocalUserChanged?.Invoke(entity, value.UserId);
            }
        }
        protected override void OnValueRemoved(Entity entity, EntityUserInfo oldValue, bool entityDestroying)
        {
            base.OnValueRemoved(entity, oldValue, entityDestroying);

            _userEntities.Remove(oldValue.UserId);

            if (_manager.ClientModel.LogUser) Logs.LogInfo("User removed : " + oldValue.UserId);

            // Dispatch user removed event
            UserRemoved?.Invoke(entity, oldValue.UserId);

            if (oldValue.UserId == _manager.LocalUserId)
            {
                if (_manager.ClientModel.LogUser) Logs.LogInfo("Local user removed : " + oldValue.UserId);

                LocalUserEntity = null;
                // Losing the local user is announced with a null entity and a null id.
                LocalUserChanged?.Invoke(null, null);
            }
        }
        protected override void OnValueReplaced(Entity entity, EntityUserInfo value, EntityUserInfo oldValue)
        {
            base.OnValueReplaced(entity, value, oldValue);

            // A replacement with the same UserId changes neither the map nor any event.
            if (value.UserId != oldValue.UserId)
            {
                _userEntities.Remove(oldValue.UserId);
                if (_manager.ClientModel.LogUser) Logs.LogDebug("User removed : " + oldValue.UserId);
                UserRemoved?.Invoke(entity, oldValue.UserId);

                _userEntities.Add(value.UserId, entity);
                if (_manager.ClientModel.LogUser) Logs.LogDebug("User added : " + value.UserId);
                UserAdded?.Invoke(entity, value.UserId);

                if (value.UserId == _manager.LocalUserId)
                {
                    if (_manager.ClientModel.LogUser) Logs.LogInfo("Local user added : " + value.UserId);

                    LocalUserEntity = entity;
                    LocalUserChanged?.Invoke(entity, value.UserId);
                }
                else if (oldValue.UserId == _manager.LocalUserId)
                {
                    if (_manager.ClientModel.LogUser) Logs.LogInfo("Local user removed : " + oldValue.UserId);

                    LocalUserEntity = null;
                    LocalUserChanged?.Invoke(null, null);
                }
            }
        }

        internal void UpdateLocalUserEntity(string localUserId)
        {
            Entity entity = GetUserEntity(localUserId);

            // Compared by reference. If the new id has no entity yet, the result is null, and no
            // event fires when LocalUserEntity was already null; OnValueAdded raises the event
            // later, when that user's entity arrives.
            if (entity != LocalUserEntity)
            {
                if (entity != null)
                {
                    if (_manager.ClientModel.LogUser) Logs.LogInfo("Local user added : " + localUserId);
                }
                else
                {
                    if (_manager.ClientModel.LogUser) Logs.LogInfo("Local user removed : " + localUserId);
                }

                LocalUserEntity = entity;
                // Unlike the removal handlers, this passes the id even when the entity is null.
                LocalUserChanged?.Invoke(entity, localUserId);
            }
        }

        public delegate void UserEvent(Entity entity, string userId);
    }
}
