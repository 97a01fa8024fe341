using Melvitor.EntitySystem.Filters;
using Melvitor.Networking;
using Melvitor.NodeQuery;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melvitor.EntitySystem
{
    /// <summary>
    /// 实体组件
    /// </summary>
    public abstract class EntityComponent : Object, IInfoNode
    {
        /// <summary>
        /// Upper bound on pooled objects kept per value type and thread; recycling beyond it leaves
        /// objects to the garbage collector.
        /// </summary>
        public const int MaxPooledValueCount = 100;

        /// <summary>
        /// 值类型
        /// </summary>
        public abstract Type ValueType { get; }

        /// <summary>
        /// 是全局值
        /// </summary>
        public abstract bool IsGlobal { get; }

        /// <summary>
        /// 是会被缓存的对象值
        /// </summary>
        public abstract bool IsPooled { get; }

        /// <summary>
        /// 只读。若为true，则数值不能被覆盖
        /// </summary>
        public abstract bool IsReadonly { get; }

        /// <summary>
        /// 值同步方式
        /// </summary>
        public abstract ValueSyncModes SyncMode { get; }

        /// <summary>
        /// 值同步间隔。仅当ValueSyncMode为定时同步和改变同时定时同步的模式时，值同步间隔才生效。
        /// </summary>
        public abstract TimeSpan SyncTimeSpan { get; }

        /// <summary>
        /// 值处理方式
        /// </summary>
        public abstract ValueHandleModes HandleMode { get; }

        /// <summary>
        /// 值预测方式
        /// </summary>
        public abstract ValuePredictModes PredictMode { get; }

        /// <summary>
        /// 允许向远端请求值
        /// </summary>
        public abstract bool CanRequest { get; }

        /// <summary>
        /// 允许值回滚
        /// </summary>
        public abstract bool CanRollBack { get; }

        /// <summary>
        /// 值同步发包方式
        /// </summary>
        public abstract NetworkDeliveryMethods DeliveryMethod { get; }

        /// <summary>
        /// 值同步频道
        /// </summary>
        public abstract int Channel { get; }

        /// <summary>
        /// 得到一个数值对象
        /// </summary>
        /// <returns>数值对象</returns>
        public abstract object GetNewValueObject();

        /// <summary>
        /// 回收数值对象
        /// </summary>
        /// <param name="obj">数值对象</param>
        public abstract bool RecycleObject(object obj);

        /// <summary>
        /// 组件所在的模型
        /// </summary>
        public EntityModel Model { get; internal set; }

        /// <summary>
        /// 组件索引
        /// </summary>
        public int Index { get; internal set; }

        /// <summary>
        /// 组件筛选器
        /// </summary>
        public IFilter Filter { get; private set; }


        /// <summary>
        /// 实体组件
        /// </summary>
        public EntityComponent()
        {
            // -1 until a model assigns the component its slot.
            Index = -1;
            Filter = new ComponentFilter(this);
        }

        #region 值处理

        /// <summary>
        /// 检测实体数值是否允许输入
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="context">上下文</param>
        /// <param name="changeMode">数值改变方式</param>
        /// <param name="value">数值</param>
        /// <param name="oldValue">旧数值</param>
        /// <returns>返回true则不进行其他检测，直接允许设置</returns>
        public virtual bool CanValueInputLocal(Entity entity, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            return true;
        }

        /// <summary>
        /// 检测实体数值是否允许来自远端的输入
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="context">上下文</param>
        /// <param name="changeMode">数值改变方式</param>
        /// <param name="value">数值</param>
        /// <param name="oldValue">旧数值</param>
        /// <returns>返回true则不进行其他检测，直接允许设置</returns>
        public virtual bool CanValueInputRemote(Entity entity, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            return true;
        }

        /// <summary>
        /// 检测实体数值是否允许请求预测
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="context">上下文</param>
        /// <param name="changeMode">数值改变方式</param>
        /// <param name="value">数值</param>
        /// <param name="oldValue">旧数值</param>
        /// <returns>返回true则不进行其他检测，直接允许设置</returns>
        public virtual bool CanValueRequestRemote(Entity entity, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            return true;
        }

        /// <summary>
        /// 检测实体数值是否允许输出
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="context">上下文</param>
        /// <param name="changeMode">数值改变方式</param>
        /// <param name="value">数值</param>
        /// <param name="oldValue">旧数值</param>
        /// <returns>返回true则不进行其他检测，直接允许设置</returns>
        public virtual bool CanValueOutput(Entity entity, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            return true;
        }

        #endregion

        public virtual void WriteInfo(INodeWriter writer)
        {
        }
    }

    /// <summary>
    /// 类型注释的实体类型组件
    /// </summary>
    /// <typeparam name="TValue">数值类型</typeparam>
    public abstract class EntityComponent<TValue> : EntityComponent where TValue : class, new()
    {
        /// <summary>
        /// The pool is static per TValue, so components sharing a value type share one pool on each
        /// thread.
        /// </summary>
        [ThreadStatic]
        private static Stack<TValue> _threadPool;
        private static Stack<TValue> _pool => _threadPool ??= new Stack<TValue>();

        /// <summary>
        /// 值类型
        /// </summary>
        public override Type ValueType => typeof(TValue);

        /// <summary>
        /// 得到一个数值对象
        /// </summary>
        /// <returns>数值对象</returns>
        public override object GetNewValueObject()
        {
            return GetNewValue();
        }

        /// <summary>
        /// 回收数值对象
        /// </summary>
        /// <param name="obj">数值对象</param>
        public override bool RecycleObject(object obj)
        {
            // Exact type match; a derived object is not pooled.
            if (obj == null || obj.GetType() != typeof(TValue))
            {
                return false;
            }

            // Returning true means the object is now owned by the pool and must not be used again
            // by the caller.
            if (IsPooled && _pool.Count < MaxPooledValueCount)
            {
                _pool.Push((TValue)obj);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unlike RecycleObject, this does not check the object's exact type or null.
        /// </summary>
        internal bool Recycle(TValue obj)
        {
            if (IsPooled && _pool.Count < MaxPooledValueCount)
            {
                _pool.Push(obj);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 创建一个新的数值
        /// </summary>
        /// <returns>数值</returns>
        public TValue GetNewValue()
        {
            // A pooled object keeps the state it had when recycled; only new instances start with
            // default values.
            if (IsPooled && _pool.Count > 0)
            {
                return _pool.Pop();
            }
            else
            {
                return (TValue)Activator.CreateInstance(typeof(TValue));
            }
        }

        /// <summary>
        /// 设置实体的数值
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="value">数值</param>
        public void SetValue(Entity entity, TValue value)
        {
            entity.SetValue(this, value);
        }

        /// <summary>
        /// 设置实体的数值
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="setter">数值设置委托</param>
        public void SetValue(Entity entity, Action<TValue> setter = null)
        {
            var value = this.GetNewValue();
            // With no setter, a pooled value keeps whatever data it held when it was recycled.
            if (setter != null)
            {
                setter(value);
            }
            entity.SetValue(this, value);
        }

        /// <summary>
        /// 移除数值
        /// </summary>
        /// <param name="enity">实体</param>
        /// <returns>是否移除</returns>
        public bool RemoveValue(Entity enity)
        {
            return enity.RemoveValue(this);
        }

        /// <summary>
        /// 获取数值
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>数值</returns>
        public TValue GetValue(Entity entity)
        {
            return entity.GetValue(this);
        }

        /// <summary>
        /// 获取数值集合
        /// </summary>
        /// <param name="entities">实体集合</param>
        /// <returns>数值集合</returns>
        public IEnumerable<TValue> GetValues(IEnumerable<Entity> entities)
        {
            return entities.Select(o => o.GetValue(this));
        }

        /// <summary>
        /// 是否存在数值
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>是否存在数值</returns>
        public bool ContainsValue(Entity entity)
        {
            return entity.ContainsValue(this);
        }
    }
}
