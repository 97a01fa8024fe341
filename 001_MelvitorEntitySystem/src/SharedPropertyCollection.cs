/*
 * Stores at most one object per type, keyed by typeof(T) at the call site. Every operation runs
 * under a lock on the dictionary, so adds and removes from different threads do not interleave.
 * Lookups use the static type argument, so a value stored through a derived type is not found
 * through its base type.
 */
using Melvitor.Collections;
using System;
using System.Collections.Generic;

namespace Melvitor.EntitySystem
{
    /// <summary>
    /// 共享组件架
    /// </summary>
    public class SharedPropertyCollection
    {
        /// <summary>
        /// The key is the generic argument used in the call, not the runtime type of the stored
        /// value.
        /// </summary>
        readonly Dictionary<Type, object> _props = new Dictionary<Type, object>();

        internal SharedPropertyCollection()
        {
        }

        /// <summary>
        /// 设置组件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        public void SetProperty<T>(T value)
            where T : class
        {
            lock (_props)
            {
                // Setting null removes the entry, so this method never leaves a null stored.
                if (value != null)
                {
                    _props[typeof(T)] = value;
                }
                else
                {
                    _props.Remove(typeof(T));
                }
            }
        }
        /// <summary>
        /// 获取组件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T GetProperty<T>()
            where T : class
        {
            lock (_props)
            {
                return _props.GetValueOrDefault(typeof(T)) as T;
            }
        }
        /// <summary>
        /// 尝试设置组件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool TrySetProperty<T>(T value)
            where T : class
        {
            lock (_props)
            {
                // Unlike SetProperty, this stores a null value. The key then counts as taken:
                // GetProperty returns null and a later TrySetProperty for the same T returns
                // false.
                if (!_props.ContainsKey(typeof(T)))
                {
                    _props.Add(typeof(T), value);
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// 获取或设置组件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="creation"></param>
        /// <returns></returns>
        public T GetOrSetProperty<T>(Func<T> creation)
            where T : class
        {
            lock (_props)
            {
                T value = _props.GetValueOrDefault(typeof(T)) as T;
                if(value != null)
                {
                    return value;
                }

                // The factory runs inside the lock and only when no non-null value exists. A null
                // result is returned without being stored, so the next call runs the factory
                // again.
                value = creation?.Invoke();
                if(value != null)
                {
                    _props.Add(typeof(T), value);
                }

                return value;
            }
        }
        /// <summary>
        /// 获取并移除组件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T GetAndRemoveProperty<T>()
            where T : class
        {
            lock (_props)
            {
                // The entry is removed only when a non-null value was found.
                T value = _props.GetValueOrDefault(typeof(T)) as T;
                if (value != null)
                {
                    _props.Remove(typeof(T));
                }
                return value;
            }
        }
        /// <summary>
        /// 移除组件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public void RemoveProprty<T>()
        {
            lock (_props)
            {
                _props.Remove(typeof(T));
            }
        }
        /// <summary>
        /// 清空所有值
        /// </summary>
        internal void Clear()
        {
            lock(_props)
            {
                _props.Clear();
            }
        }
    }
}
