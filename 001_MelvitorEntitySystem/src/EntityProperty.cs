/*
 * Tracks one component value of whichever entity is assigned, keeping Value current and raising
 * PropertyChanged. Assigning Entity unsubscribes from the previous entity, reads the new entity's
 * current value and subscribes to its changes. It then fires the event once, and later changes
 * arrive through OnComponentChanged.
 */
using System;

namespace Melvitor.EntitySystem
{
    /// <summary>
    /// 实体属性
    /// </summary>
    /// <typeparam name="TValue">数值类型</typeparam>
    public class EntityProperty<TValue>
        where TValue : class, new()
    {
        /// <summary>
        /// 属性发生变化后发生
        /// </summary>
        public event Action<TValue> PropertyChanged;

        private Entity _entity;
        /// <summary>
        /// 实体对象
        /// </summary>
        public Entity Entity
        {
            get
            {
                return _entity;
            }
            set
            {
                // Value is cleared before the old listener is removed, so assigning null leaves
                // Value null and the event reports null. Assigning the same entity again
                // re-subscribes and fires the event again.
                if (_entity != null)
                {
                    Value = null;
                    _entity.RemoveListener<TValue>(OnComponentChanged);
                }

                _entity = value;

                if (_entity != null)
                {
                    Value = _entity.GetValue<TValue>();
                    _entity.AddListener<TValue>(OnComponentChanged);
                }

                PropertyChanged?.Invoke(Value);
            }
        }
        /// <summary>
        /// 当前数值
        /// </summary>
        public TValue Value { get; private set; }

        public EntityProperty()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="entity">实体对象</param>
        public EntityProperty(Entity entity)
        {
            this.Entity = entity ?? throw new ArgumentNullException(nameof(entity));
        }

        /// <summary>
        /// A null value casts to null; any other value must be a TValue, or the cast throws.
        /// </summary>
        private void OnComponentChanged(Entity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            // Stores the new value in Value, then forwards it.
            Value = (TValue)value;
            PropertyChanged?.Invoke(Value);
        }
    }
}
