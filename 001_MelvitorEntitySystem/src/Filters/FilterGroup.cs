/*
 * Keeps the set of entities that belong to one filter and raises added, removed and value-replaced
 * events as that set changes. AddEntity and RemoveEntity do not test the filter, so the caller
 * decides membership. They raise their event only when the set actually changes, and only after
 * the change, so handlers already see the new membership. Fill tests the filter against a batch of
 * entities, with events optional. Clear empties the set without raising any event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Melvitor.EntitySystem.Filters
{
    /// <summary>
    /// 过滤器组
    /// </summary>
    public class FilterGroup
    {
        /// <summary>
        /// 增加实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="context">值跟踪器</param>
        public delegate void EntityAddedNotify(Entity entity, ValueContext context);

        /// <summary>
        /// 移除实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="component">实体修改的组件</param>
        /// <param name="context">值跟踪器</param>
        /// <param name="oldValue">旧的值</param>
        /// <param name="entityDestroying">实体正在消亡</param>
        public delegate void EntityRemovedNotify(Entity entity, EntityComponent component, ValueContext context, object oldValue, bool entityDestroying);

        /// <summary>
        /// 更改值
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="component">实体修改的组件</param>
        /// <param name="context">值跟踪器</param>
        /// <param name="value">新的赋值设置</param>
        /// <param name="oldValue">旧的值</param>
        public delegate void EntityReplacedNotify(Entity entity, EntityComponent component, ValueContext context, object value, object oldValue);

        private readonly IFilter _filter;
        /// <summary>
        /// 过滤器
        /// </summary>
        public IFilter Filter => _filter;

        /// <summary>
        /// 增加实体
        /// </summary>
        public event EntityAddedNotify EntityAdded;

        /// <summary>
        /// 移除实体
        /// </summary>
        public event EntityRemovedNotify EntityRemoved;

        /// <summary>
        /// 实体值更改事件
        /// </summary>
        public event EntityReplacedNotify EntityValueReplaced;

        private readonly HashSet<Entity> _entities = new HashSet<Entity>();

        /// <summary>
        /// 创建过滤器组
        /// </summary>
        /// <param name="filter">过滤器</param>
        public FilterGroup(IFilter filter)
        {
            // A group cannot exist without a filter, and Fill relies on this.
            _filter = filter ?? throw new ArgumentNullException(nameof(filter));
        }


        /// <summary>
        /// 获得实体
        /// </summary>
        public IEnumerable<Entity> Entities => _entities.Select(o => o);

        /// <summary>
        /// 获得值
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <returns>值</returns>
        public IEnumerable<T> GetValues<T>() where T : class, new()
        {
            // Entities whose value of type T is null are left out, so the result can be shorter
            // than Count.
            return _entities.Select(o => o.GetValue<T>()).Where(o => o != null);
        }

        /// <summary>
        /// 数量
        /// </summary>
        public int Count => _entities.Count;

        /// <summary>
        /// 包含
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>是否成功</returns>
        public bool Contains(Entity entity)
        {
            return _entities.Contains(entity);
        }

        internal virtual bool AddEntity(Entity entity, ValueContext context)
        {
            if (entity == null)
            {
                // A null entity is ignored and reported as not added, the same as a duplicate.
                return false;
            }

            if (_entities.Add(entity))
            {
                EntityAdded?.Invoke(entity, context);
                return true;
            }
            else
            {
                return false;
            }
        }

        internal virtual bool RemoveEntity(Entity entity, EntityComponent component, ValueContext context, object oldValue, bool entityDestroying)
        {
            if (entity == null)
            {
                return false;
            }


            // An entity that is not in the set returns false and raises no event, so a repeated
            // removal is reported only once.
            if (_entities.Remove(entity))
            {
                EntityRemoved?.Invoke(entity, component, context, oldValue, entityDestroying);
                return true;
            }
            else
            {
                return false;
            }
        }

        internal virtual void ReplaceEntityValue(Entity entity, EntityComponent component, ValueContext context, object value, object oldValue)
        {
            // Changes to entities outside the group are not reported.
            if (_entities.Contains(entity))
            {
                EntityValueReplaced?.Invoke(entity, component, context, value, oldValue);
            }
        }

        internal void Fill(IEnumerable<Entity> entities, ValueContext context, bool silently)
        {
            if (silently)
            {
                // The silent path adds matching entities without raising EntityAdded, so
                // subscribers are not told about these entities.
                foreach (var entity in entities)
                {
                    if (_filter.Match(entity))
                    {
                        _entities.Add(entity);
                    }
                }
            }
            else
            {
                foreach (var entity in entities)
                {
                    if (_filter.Match(entity))
                    {
                        // Only newly added entities raise EntityAdded. Matches already in the
                        // group are passed over silently.
                        if (_entities.Add(entity))
                        {
                            EntityAdded?.Invoke(entity, context);
                        }
                    }
                }
            }
        }

        internal void Clear()
        {
            // No EntityRemoved is raised for the entities dropped here.
            _entities.Clear();
        }

        /// <summary>
        /// 输出字符串
        /// </summary>
        /// <returns>字符串</returns>
        public override string ToString()
        {
            // Shows only the member count, for example FilterGroup(3).
            return $"{nameof(FilterGroup)}({_entities.Count})";
        }
    }
}
