/*
 * Defines value recovery objects, each bound to one network entity and component, and a logic that
 * installs one on every entity matching that component's filter. Start binds the recovery,
 * registers it with the manager's ValueRecoveryLogic, runs OnStart, then calls RecoverValue once
 * with the current value. Stop runs OnStop, unregisters the recovery and clears Entity. The
 * generic subclass fixes ValueType to its type argument and casts the value before passing it to
 * OnRecoverValue.
 */
using System;
using System.Linq;
using Melvitor.EntitySystem.Filters;

namespace Melvitor.EntitySystem.Networking
{
    /// <summary>
    /// 表示改变断路器内部值的规则
    /// </summary>
    public abstract class ValueRecovery
    {
        /// <summary>
        /// 获取改变断路器内部值的类型
        /// </summary>
        public abstract Type ValueType { get; }

        /// <summary>
        /// 获取实体
        /// </summary>
        public NetworkEntity Entity { get; private set; }

        /// <summary>
        /// 获取断路器组件
        /// </summary>
        public EntityComponent Component { get; private set; }

        /// <summary>
        /// Called by Start with ValueContext.Normal and the component's current value.
        /// </summary>
        public abstract bool RecoverValue(ValueContext context, object value);

        internal void Start(NetworkEntity entity, EntityComponent component)
        {
            Entity = entity ?? throw new ArgumentNullException(nameof(entity));
            Component = component ?? throw new ArgumentNullException(nameof(component));

            ((INetworkEntityManager)entity.Manager).ValueRecoveryLogic.AddValueRecovery(this);
            // OnStart runs after registration and before the first RecoverValue call, so overrides
            // can prepare state used there.
            OnStart();
            RecoverValue(ValueContext.Normal, entity.GetValue(component));
        }

        internal void Stop()
        {
            OnStop();

            ((INetworkEntityManager)Entity.Manager).ValueRecoveryLogic.RemoveValueRecovery(this);
            // Cleared only after unregistering, because the unregister step reads Entity.Manager.
            Entity = null;
        }

        protected virtual void OnStart() { }
        protected virtual void OnStop() { }

        public virtual void Update() { }
    }

    /// <summary>
    /// 表示改变断路器内部值的规则
    /// </summary>
    /// <typeparam name="TValue"></typeparam>
    public abstract class ValueRecovery<TValue> : ValueRecovery
        where TValue : class, new()
    {
        /// <summary>
        /// 获取改变断路器内部值的类型
        /// </summary>
        public sealed override Type ValueType => typeof(TValue);

        public sealed override bool RecoverValue(ValueContext context, object value)
        {
            // The cast throws InvalidCastException for a non-null value of another type; null
            // passes through.
            return OnRecoverValue(context, (TValue)value);
        }
        /// <summary>
        /// 修改断路器内部值
        /// </summary>
        /// <param name="context">改变值上下文</param>
        /// <param name="value">断路器内部值</param>
        /// <returns>是否成功改变</returns>
        protected virtual bool OnRecoverValue(ValueContext context, TValue value) => true;
    }


    /// <summary>
    /// Installs a new recovery on each entity that gains the component and removes it by component
    /// when the value goes away.
    /// </summary>
    internal class ValueRecoveryAutoInstallLogic : EntityLogic
    {
        readonly ObjectCreation _type;
        readonly ValueRecovery _valueRecoveryInstance;
        EntityComponent _component;

        public ValueRecoveryAutoInstallLogic(ObjectCreation type)
        {
            _type = type ?? throw new ArgumentNullException(nameof(type));

            if (!typeof(ValueRecovery).IsAssignableFrom(type.ObjectType))
            {
                throw new ArgumentException("ValueRecovery is not assignable from object type.");
            }

            // Created once at construction so OnStart can read ValueType and find the component.
            _valueRecoveryInstance = (ValueRecovery)_type.CreateObject();
        }

        protected override void OnStart()
        {
            base.OnStart();

            _component = Manager.GetComponent(_valueRecoveryInstance.ValueType);
            if (_component == null)
            {
                // Starting fails when the manager has no component for the recovery's value type.
                throw new NullReferenceException("Component not found for value : " + _valueRecoveryInstance.ValueType.Name);
            }
        }

        protected override void OnStop()
        {
            base.OnStop();
            _component = null;
        }

        public override IFilter GetFilter() => _component.Filter;

        protected override void OnEntityAdded(Entity entity, ValueContext context)
        {
            base.OnEntityAdded(entity, context);

            // A separate object per entity, because each recovery stores its own Entity and
            // Component.
            var valueRecovery = (ValueRecovery)_type.CreateObject();
            (entity as NetworkEntity).AddValueRecovery(valueRecovery);
        }

        protected override void OnEntityRemoved(Entity entity, EntityComponent component, ValueContext context, object oldValue, bool entityDestroying)
        {
            base.OnEntityRemoved(entity, component, context, oldValue, entityDestroying);

            (entity as NetworkEntity).RemoveValueRecovery(_component);
        }
    }
}
