using System;

namespace Melvitor.EntitySystem
{
    /// <summary>
    /// 对象构造器
    /// </summary>
    public abstract class ObjectCreation
    {
        /// <summary>
        /// 关联对象
        /// </summary>
        public abstract Type ObjectType { get; }

        /// <summary>
        /// 构建对象
        /// </summary>
        /// <returns></returns>
        public abstract object CreateObject();

        /// <inheritdoc/>
        public override string ToString()
        {
            // Throws if a subclass returns a null ObjectType.
            return "ObjectCreation : " + ObjectType.Name;
        }
    }

    /// <summary>
    /// 对象构造器
    /// </summary>
    public sealed class ObjectCreation<T> : ObjectCreation
        where T : class, new()
    {
        /// <inheritdoc/>
        public override Type ObjectType => typeof(T);

        /// <inheritdoc/>
        public override object CreateObject()
        {
            // Each call returns a fresh instance through the parameterless constructor; nothing is
            // cached.
            return new T();
        }

        /// <summary>
        /// 构建对象
        /// </summary>
        /// <returns></returns>
        public T Create()
        {
            return new T();
        }
    }
}
