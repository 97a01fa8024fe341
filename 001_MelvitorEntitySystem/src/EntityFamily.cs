/*
 * Collects entity components and object creators while a subclass is being constructed, and hands
 * them out later. Subclasses call AddComponent or one of the AddLocalValue overloads to register
 * components, and AddLogic or AddObjectType to register types. GetComponents returns the
 * registered components. CreateObjects and CreateLogics build fresh instances of every registered
 * type that is assignable to the requested base type. The two private lists are the only state and
 * are only ever appended to, so registration order and duplicates are both kept.
 */
using Melvitor.Collections;
using Melvitor.EntitySystem.Filters;
using Melvitor.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor.Synchonizing;

namespace Melvitor.EntitySystem
{
    /// <summary>
    /// 实体类族基类，用于创建一系列Component、Logic、Entity的集合
    /// </summary>
    [AssetDefinitionType("DTypeLibrary")]
    public abstract class EntityFamily : Object
    {
        /// <summary>
        /// Components in registration order; nothing filters out the same component added twice.
        /// </summary>
        private readonly List<EntityComponent> _components = new List<EntityComponent>();
        /// <summary>
        /// One creator per AddObjectType call; a type registered twice produces two instances on
        /// each CreateObjects enumeration.
        /// </summary>
        private readonly List<ObjectCreation> _types = new List<ObjectCreation>();

        /// <summary>
        /// 构造实体类族
        /// </summary>
        protected EntityFamily()
        {
        }

        /// <summary>
        /// 添加组件
        /// </summary>
        /// <param name="component"></param>
        protected void AddComponent(EntityComponent component)
        {
            // Null is rejected here, so the AddLocalValue overloads and GetComponents never meet a
            // null entry.
            if (component == null)
            {
                throw new ArgumentNullException(nameof(component));
            }

            _components.Add(component);
        }

        /// <summary>
        /// 添加本地值
        /// </summary>
        /// <typeparam name="TValue"></typeparam>
        protected void AddLocalValue<TValue>()
            where TValue : class, new()
        {
            // The three overloads only forward their flags to the LocalEntityComponent constructor
            // and then go through the same null-checked AddComponent.
            AddComponent(new LocalEntityComponent<TValue>());
        }

        /// <summary>
        /// 添加本地值
        /// </summary>
        /// <typeparam name="TValue"></typeparam>
        protected void AddLocalValue<TValue>(bool pooled)
            where TValue : class, new()
        {
            AddComponent(new LocalEntityComponent<TValue>(pooled));
        }

        /// <summary>
        /// 添加本地值
        /// </summary>
        /// <typeparam name="TValue"></typeparam>
        protected void AddLocalValue<TValue>(bool pooled, bool @readonly)
            where TValue : class, new()
        {
            AddComponent(new LocalEntityComponent<TValue>(pooled, @readonly));
        }

        /// <summary>
        /// 获取组件类型
        /// </summary>
        /// <returns></returns>
        public virtual IEnumerable<EntityComponent> GetComponents()
        {
            // Select(o => o) hides the List so callers cannot cast it back and mutate it; the view
            // is lazy, not a copy, so components added later also show up.
            return _components.Select(o => o);
        }

        #region Types
        /// <summary>
        /// 添加Logic类型
        /// </summary>
        /// <typeparam name="T"></typeparam>
        protected void AddLogic<T>()
            where T : EntityLogic, new()
        {
            // Logic types share the list with other object types; CreateLogics later picks them
            // out by base type.
            AddObjectType<T>();
        }

        /// <summary>
        /// 添加对象类型
        /// </summary>
        /// <typeparam name="T"></typeparam>
        protected void AddObjectType<T>()
             where T : class, new()
        {
            var objectCreation = new ObjectCreation<T>();
            _types.Add(objectCreation);
        }

        /// <summary>
        /// 创建Logic对象
        /// </summary>
        /// <returns></returns>
        public virtual IEnumerable<EntityLogic> CreateLogics()
        {
            return CreateObjects<EntityLogic>();
        }

        /// <summary>
        /// 创建对象
        /// </summary>
        /// <typeparam name="TBase"></typeparam>
        /// <returns></returns>
        public IEnumerable<TBase> CreateObjects<TBase>()
        {
            // Deferred: each enumeration calls CreateObject again and builds new instances, so two
            // registered logics enumerated twice give four objects. OfType also drops any result
            // that is null or not a TBase.
            return _types
                .Where(o => typeof(TBase).IsAssignableFrom(o.ObjectType))
                .Select(o => o.CreateObject())
                .OfType<TBase>();
        }

        /// <summary>
        /// 获取对象创建方法
        /// </summary>
        /// <typeparam name="TBase"></typeparam>
        /// <returns></returns>
        public IEnumerable<ObjectCreation> GetObjectCreation<TBase>()
        {
            // Same filter as CreateObjects, but it returns the creators instead of calling them.
            return _types
                .Where(o => typeof(TBase).IsAssignableFrom(o.ObjectType));
        }

        #endregion
    }
}
