/*
 * Client-side entity that works out whether the local user controls it, and keeps what it needs to
 * undo predicted values the server has not yet confirmed. The entity depends on a started client
 * manager. OnValuePredict stores the value each rollback-capable component had before its first
 * unconfirmed prediction, and adds a PredictRollBack marker. A later Download of that component
 * drops the stored value, because the server's value has replaced the prediction. RollBack
 * restores every value still stored and removes the marker. PredictRollBackLogic calls RollBack
 * once the marker is older than the model's timeout.
 */
using System;
using System.Collections.Generic;
using Melvitor.EntitySystem.Networking;

namespace Melvitor.EntitySystem.Client
{
    public class ClientEntity : NetworkEntity
    {
        /// <summary>
        /// When the entity has no EntityUserInfo, the left side is null, so this is true only if
        /// LocalUserId is also null.
        /// </summary>
        public bool GetIsLocalUser() => GetValue<EntityUserInfo>()?.UserId == _clientManager.LocalUserId;

        /// <summary>
        /// Keyed by component; holds one origin per component, and is created lazily on the first
        /// rollback-capable prediction.
        /// </summary>
        Dictionary<EntityComponent, object> _originValues;
        /// <summary>
        /// Set in OnStart and cleared in OnStop, so the local-user checks work only between those
        /// two calls.
        /// </summary>
        IClientEntityManager _clientManager;

        #region Controll

        public override bool IsLocalUserHandled
        {
            get
            {
                var handler = Owner;
                // A missing owner or an owner with a null UserId never counts as local, even when
                // LocalUserId is itself null.
                return handler != null && handler.UserId != null && handler.UserId == _clientManager.LocalUserId;
            }
        }

        // Returns true if the entity  is simulated on the current machine
        public override bool GetIsLocalUserHandled(EntityComponent component)
        {
            // Bypass and any other unlisted mode fall to the default branch and follow
            // IsLocalUserHandled.
            switch (component.HandleMode)
            {
                case ValueHandleModes.Server:
                    return false;

                default:
                case ValueHandleModes.Handler:
                case ValueHandleModes.ServerOrHandler:
                    return IsLocalUserHandled;

                case ValueHandleModes.Shared:
                    return true;
            }
        }

        #endregion

        protected override void OnStart()
        {
            base.OnStart();

            _clientManager = (IClientEntityManager)Manager;
        }
        protected override void OnStop()
        {
            base.OnStop();

            _originValues?.Clear();
            _clientManager = null;
        }
        protected override void OnValuePredict(EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            base.OnValuePredict(component, context, changeMode, value, oldValue);

            //检查是否允许回滚
            if (!component.CanRollBack)
            {
                return;
            }

            //记录原始值
            if (_originValues == null)
            {
                _originValues = [];
            }
            // Only the first prediction per component is recorded. If the value is 5, then
            // predicted as 6 and then 7, the origin stays 5 and a rollback returns to 5.
            if (!_originValues.ContainsKey(component))
            {
                object originValue = component.GetNewValueObject();
                // The origin is built by ObjectType.CloneObject from oldValue into a fresh value
                // object from the component.
                originValue = ObjectType.CloneObject(oldValue, originValue);

                _originValues.Add(component, originValue);
            }

            //添加回滚记录
            if (!ContainsValue<PredictRollBack>())
            {
                SetValue<PredictRollBack>(o =>
                {
                    o.StartTime = DateTime.UtcNow;
                });
            }
        }
        protected override void OnValueChanged(EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            base.OnValueChanged(component, context, changeMode, value, oldValue);

            //检查是否允许回滚
            if (!component.CanRollBack)
            {
                return;
            }


            // Only server data (Download intent) confirms a prediction. The PredictRollBack marker
            // stays in place, and only RollBack removes it.
            if (context.Intent == SetValueIntent.Download)
            {
                //已经成功同步，则删除原始记录
                _originValues?.Remove(component);
            }
        }
        /// <summary>
        /// 强制回滚
        /// </summary>
        public void RollBack()
        {
            if (_originValues == null)
            {
                return;
            }

            // The Recover intent makes ClientEntityIOFilter accept these writes locally and refuse
            // to output them, so restored values are applied here and not sent.
            var context = ValueContext.Recover;

            foreach (var item in _originValues)
            {
                // A predicted add has no value to go back to, so it is undone by removing it.
                if (item.Value != null) SetValue(item.Key, item.Value, context);
                else RemoveValue(item.Key, context);
            }

            // Cleared after the loop, because removing entries while enumerating the dictionary
            // would break the foreach.
            _originValues.Clear();
            RemoveValue<PredictRollBack>();
        }
    }
}
