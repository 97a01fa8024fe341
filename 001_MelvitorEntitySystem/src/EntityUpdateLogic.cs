/*
 * Defines logic classes driven by an Update call; the generic forms bind to one value component
 * type plus up to three condition component types. On start each class resolves its components
 * from the Manager and throws if any is missing, and on stop it drops them. The tracked-entity
 * filter is either the value component's own filter or an all-of filter over the value and
 * condition types. Base entity notifications for add, remove and replace are narrowed to the value
 * component and raised again as typed OnValueAdded, OnValueRemoved and OnValueReplaced hooks.
 */
using Melvitor.EntitySystem.Filters;
using System.Collections.Generic;
using System.Linq;

namespace Melvitor.EntitySystem
{
    /// <summary>
    /// 泛指针对实体更新的逻辑
    /// </summary>
    public abstract class EntityUpdateLogic : EntityLogic
    {
        public virtual int Priority => 0;

        /// <summary>
        /// Non-virtual entry point; subclasses put their work in OnUpdate instead.
        /// </summary>
        public void Update()
        {
            OnUpdate();
        }

        protected virtual void OnUpdate()
        {
        }
    }

    /// <summary>
    /// 针对一个实体组件数值更新的逻辑
    /// </summary>
    /// <typeparam name="TValue"></typeparam>
    public abstract class EntityUpdateLogic<TValue>: EntityUpdateLogic
        where TValue : class, new()
    {
        private EntityComponent<TValue> _component;
        /// <summary>
        /// 组件
        /// </summary>
        public EntityComponent<TValue> Component => _component;

        /// <summary>
        /// base.OnStart runs first, then the component is found by value type. A missing component
        /// throws, so the model must register a TValue component before this logic starts.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            _component = Manager.GetComponent<TValue>();
            if (_component == null)
            {
                throw new System.NullReferenceException($"Component not found : {typeof(TValue).Name}");
            }
        }

        protected override void OnStop()
        {
            // Clears the component before base.OnStop, the reverse of the order in OnStart.
            _component = null;

            base.OnStop();
        }

        /// <summary>
        /// Works only between OnStart and OnStop. Outside that window _component is null and this
        /// line throws NullReferenceException.
        /// </summary>
        public override IFilter GetFilter() => this._component.Filter;

        /// <summary>
        /// Evaluated on each enumeration, reading every tracked entity's value through _component
        /// at that moment.
        /// </summary>
        public IEnumerable<TValue> Values => this.Entities.Select(o => o.GetValue(_component));

        protected override void OnEntityAdded(Entity entity, ValueContext context)
        {
            base.OnEntityAdded(entity, context);

            var value = entity.GetValue(_component);
            // Only a non-null value raises OnValueAdded, so an entity that is added without a
            // TValue value gets no typed add.
            if (value != null)
            {
                OnValueAdded(entity, value);
            }
        }

        protected override void OnEntityRemoved(Entity entity, EntityComponent component, ValueContext context, object oldValue, bool entityDestroying)
        {
            base.OnEntityRemoved(entity, component, context, oldValue, entityDestroying);

            // Removals of other components, such as a condition component, are not re-raised; only
            // the value component's removal reaches OnValueRemoved, with oldValue cast to TValue.
            if (component == _component)
            {
                OnValueRemoved(entity, (TValue)oldValue, entityDestroying);
            }
        }

        protected override void OnEntityValueReplaced(Entity entity, EntityComponent component, ValueContext context, object value, object oldValue)
        {
            base.OnEntityValueReplaced(entity, component, context, value, oldValue);

            // As with removal, only a replacement of the value component reaches the typed hook,
            // with both values cast to TValue.
            if (component == _component)
            {
                OnValueReplaced(entity, (TValue)value, (TValue)oldValue);
            }
        }

        protected virtual void OnValueAdded(Entity entity, TValue value)
        {
        }

        protected virtual void OnValueRemoved(Entity entity, TValue oldValue, bool entityDestroying)
        {
        }

        protected virtual void OnValueReplaced(Entity entity, TValue value, TValue oldValue)
        {
        }
    }

    public abstract class EntityUpdateLogic<TValue, TCondition1> : EntityUpdateLogic<TValue>
        where TValue : class, new()
        where TCondition1 : class, new()
    {
        private EntityComponent<TCondition1> _componentCondition1;
        public EntityComponent<TCondition1> ComponentCondition1 => _componentCondition1;

        /// <summary>
        /// Replaces the value component's own filter with an all-of filter over TValue and
        /// TCondition1, built from Manager.Model.
        /// </summary>
        public override IFilter GetFilter()
        {
            return CachedAllOfFilter<TValue, TCondition1>.GetFilter(Manager.Model);
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Resolved after base.OnStart, so a missing TValue component throws before the
            // condition is checked.
            _componentCondition1 = Manager.GetComponent<TCondition1>();
            if (_componentCondition1 == null)
            {
                throw new System.NullReferenceException($"Condition component 1 not found : {typeof(TCondition1).Name}");
            }
        }

        protected override void OnStop()
        {
            base.OnStop();

            // Cleared after base.OnStop, mirroring the order in OnStart.
            _componentCondition1 = null;
        }
    }

    public abstract class EntityUpdateLogic<TValue, TCondition1, TCondition2> : EntityUpdateLogic<TValue>
        where TValue : class, new()
        where TCondition1 : class, new()
        where TCondition2 : class, new()
    {
        private EntityComponent<TCondition1> _componentCondition1;
        private EntityComponent<TCondition2> _componentCondition2;
        public EntityComponent<TCondition1> ComponentCondition1 => _componentCondition1;
        public EntityComponent<TCondition2> ComponentCondition2 => _componentCondition2;

        public override IFilter GetFilter()
        {
            return CachedAllOfFilter<TValue, TCondition1, TCondition2>.GetFilter(Manager.Model);
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Conditions are resolved in order. The first missing one throws and leaves the later
            // fields null.
            _componentCondition1 = Manager.GetComponent<TCondition1>();
            if (_componentCondition1 == null)
            {
                throw new System.NullReferenceException($"Condition component 1 not found : {typeof(TCondition1).Name}");
            }

            _componentCondition2 = Manager.GetComponent<TCondition2>();
            if (_componentCondition2 == null)
            {
                throw new System.NullReferenceException($"Condition component 2 not found : {typeof(TCondition2).Name}");
            }
        }

        protected override void OnStop()
        {
            base.OnStop();

            _componentCondition1 = null;
            _componentCondition2 = null;
        }
    }

    public abstract class EntityUpdateLogic<TValue, TCondition1, TCondition2, TCondition3> : EntityUpdateLogic<TValue>
        where TValue : class, new()
        where TCondition1 : class, new()
        where TCondition2 : class, new()
        where TCondition3 : class, new()
    {
        private EntityComponent<TCondition1> _componentCondition1;
        private EntityComponent<TCondition2> _componentCondition2;
        private EntityComponent<TCondition3> _componentCondition3;
        public EntityComponent<TCondition1> ComponentCondition1 => _componentCondition1;
        public EntityComponent<TCondition2> ComponentCondition2 => _componentCondition2;
        public EntityComponent<TCondition3> ComponentCondition3 => _componentCondition3;

        public override IFilter GetFilter()
        {
            return CachedAllOfFilter<TValue, TCondition1, TCondition2, TCondition3>.GetFilter(Manager.Model);
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Same ordered resolution for three conditions: TValue first, then conditions 1, 2 and
            // 3, stopping at the first missing one.
            _componentCondition1 = Manager.GetComponent<TCondition1>();
            if (_componentCondition1 == null)
            {
                throw new System.NullReferenceException($"Condition component 1 not found : {typeof(TCondition1).Name}");
            }

            _componentCondition2 = Manager.GetComponent<TCondition2>();
            if (_componentCondition2 == null)
            {
                throw new System.NullReferenceException($"Condition component 2 not found : {typeof(TCondition2).Name}");
            }

            _componentCondition3 = Manager.GetComponent<TCondition3>();
            if (_componentCondition3 == null)
            {
                throw new System.NullReferenceException($"Condition component 3 not found : {typeof(TCondition3).Name}");
            }
        }

        protected override void OnStop()
        {
            base.OnStop();

            _componentCondition1 = null;
            _componentCondition2 = null;
            _componentCondition3 = null;
        }
    }

}
