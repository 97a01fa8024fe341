using Melvitor.Collections;
using Melvitor.EntitySystem.Filters;
using Melvitor.Rex;
using System.Collections.Generic;
using System.Linq;

namespace Melvitor.EntitySystem
{
    /// <summary>
    /// IEnumerable 扩展
    /// </summary>
    public static class EntityExtensions
    {
        /// <summary>
        /// 匹配 Filter
        /// </summary>
        /// <param name="entities"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public static IEnumerable<Entity> Match(this IEnumerable<Entity> entities, IFilter filter)
            => entities.Where(o => filter.Match(o));

        /// <summary>
        /// 匹配 Filter
        /// </summary>
        /// <param name="entities"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public static IEnumerable<Entity> MatchExcept(this IEnumerable<Entity> entities, IFilter filter)
            => entities.Where(o => ! filter.Match(o));


        /// <summary>
        /// 创建 Rex 监听器
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static IRexListener<T> AsRexListener<T>(this Entity entity) where T : class, new()
        {
            // Builds a listener that forwards every add, replace and remove of T to subscribers;
            // on removal the subscriber gets null.
            return new EntityEventListener<T>(entity);
        }

        /// <summary>
        /// 创建 Rex 监听器
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static IRexListener<T> AsRexValueIntentListener<T>(this Entity entity,SetValueIntent valueIntent) where T : class, new()
        {
            // Builds a listener that forwards only changes whose context intent equals the given
            // intent.
            return new EntityValueIntentEventListener<T>(entity,valueIntent);
        }

        /// <summary>
        /// 创建 Rex 监听器
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static IRexListener<T> AsRexAddOrReplaceListener<T>(this Entity entity) where T : class, new()
        {
            // Builds a listener that reports only adds and replaces of T, never removals.
            return new EntityAddOrReplaceEventListener<T>(entity);
        }

        /// <summary>
        /// 创建 Rex 监听器
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static IRexListener<T> AsRexRemoveListener<T>(this Entity entity) where T : class, new()
        {
            // Builds a listener that reports only removals of T, always passing null as the value.
            return new EntityRemoveEventListener<T>(entity);
        }

        /// <summary>
        /// 创建 Rex 监听器
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static IRexListener<bool> AsRexContainsListener<T>(this Entity entity) where T : class, new()
        {
            // Builds a listener that reports true on add and false on remove; replaces are not
            // reported.
            return new EntityContainsEventListener<T>(entity);
        }

        /// <summary>
        /// 创建 Rex 监听器
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static IRexListener<AdvancedValueArgument<T>> AsRexAdvancedListener<T>(this Entity entity) where T : class, new()
        {
            // Builds a listener that reports every change with its intent, change mode, new value
            // and old value.
            return new EntityAdvancedEventListener<T>(entity);
        }

        /// <summary>
        /// 创建 Rex 监听器
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static IRexListener<T> AsRexListener<T>(this EntityProperty<T> property) where T : class, new()
        {
            // Listens to the property itself rather than the entity, so no component lookup is
            // needed here.
            return new EntityPropertyListener<T>(property);
        }
    }
}
