/*
 * Holds the setup of an entity system: families, loose global and local components, and object
 * types that logics are created from. All setup happens before Start, and each setup call checks
 * EnsureNotStarted and throws once the model has started. Start flattens every component into one
 * indexed list with global components first and records how many are global. It also binds each
 * component to this model at its position. Stop unbinds the components and clears the derived
 * collections, so the model can be set up again and restarted. Lookups use a dictionary keyed by
 * value type, and TryStartComponent and TryStopComponent call entity hooks on component values.
 */
using Melvitor.Collections;
using Melvitor.Helpers;
using Melvitor.NodeQuery;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melvitor.EntitySystem
{
    /// <summary>
    /// 实体模型
    /// </summary>
    public class EntityModel : IInfoNode
    {
        /// <summary>
        /// 家族列表
        /// </summary>
        internal readonly List<EntityFamily> _families = new List<EntityFamily>();
        /// <summary>
        /// 家族字典
        /// </summary>
        internal readonly Dictionary<Type, EntityFamily> _familyDic = new Dictionary<Type, EntityFamily>();
        /// <summary>
        /// 全局组件列表
        /// </summary>
        internal readonly List<EntityComponent> _globalComponents = new List<EntityComponent>();
        /// <summary>
        /// 本地组件列表
        /// </summary>
        internal readonly List<EntityComponent> _localComponents = new List<EntityComponent>();
        /// <summary>
        /// 组件列表
        /// </summary>
        internal readonly List<EntityComponent> _components = new List<EntityComponent>();
        /// <summary>
        /// 组件缓存
        /// </summary>
        internal readonly HashSet<EntityComponent> _componentHash = new HashSet<EntityComponent>();
        /// <summary>
        /// 组件字典
        /// </summary>
        internal readonly Dictionary<Type, EntityComponent> _compsByType = new Dictionary<Type, EntityComponent>();

        /// <summary>
        /// 组件设置列表
        /// </summary>
        internal readonly List<ComponentSetups> _componentSetups = new List<ComponentSetups>();

        /// <summary>
        /// Object creators added by AddObjectType. CreateInModelObjects and
        /// GetInModelObjectCreation search them by whether their ObjectType can be assigned to the
        /// requested base type.
        /// </summary>
        private readonly List<ObjectCreation> _types = new List<ObjectCreation>();

        /// <summary>
        /// Count of leading entries in _components that are global. It is set in Start after both
        /// global passes and reset to 0 in Stop. Example: 2 model-level globals and 1 family global
        /// give 3, so local components start at index 3.
        /// </summary>
        int _globalComponentCount;

        public EntityModel()
        {
            // Starting with the shared permissive filter means IOFilter is not null unless a
            // caller sets it to null.
            IOFilter = EmptyEntityIOFilter.Empty;
            InitialIdAllocation = 10000;
        }

        /// <summary>
        /// IO过滤器
        /// </summary>
        public IEntityIOFilter IOFilter { get; set; }

        public bool IsStarted { get; private set; }

        public long InitialIdAllocation { get; set; }

        /// <summary>
        /// 是否需要健壮式停止
        /// </summary>
        public bool RobustStopping { get; set; }

        /// <summary>
        /// Does nothing on a second call. It sets IsStarted before registering, so any AddComponent
        /// or AddFamily call made from here on throws.
        /// </summary>
        internal void Start()
        {
            if (IsStarted)
                return;

            IsStarted = true;

            // Clears the derived collections before rebuilding them, so that entries left from an
            // earlier run cannot clash with the duplicate checks inside RegisterComponent.
            _components.Clear();
            _componentHash.Clear();
            _componentSetups.Clear();
            _compsByType.Clear();

            //Note: 初始组件顺序

            //1 初始全局组件
            foreach (var comp in _globalComponents)
            {
                // Each registration validates the component and throws on a duplicate instance or
                // a duplicate value type. By then IsStarted is already true.
                this.RegisterComponent(comp);
            }

            //2 家族内全局组件
            foreach (var fam in _families)
            {
                // Family globals follow the model-level globals, so their indices come after those
                // of components added directly with AddComponent.
                foreach (var comp in fam.GetComponents().Where(c => c.IsGlobal))
                {
                    this.RegisterComponent(comp);
                }
            }

            // Recorded between the global and local passes. GlobalComponents and LocalComponents
            // split _components at this count.
            _globalComponentCount = _components.Count;

            //3 初始局部组件
            foreach (var comp in _localComponents)
            {
                this.RegisterComponent(comp);
            }

            //4 家族内局部组件
            foreach (var fam in _families)
            {
                foreach (var comp in fam.GetComponents().Where(c => !c.IsGlobal))
                {
                    this.RegisterComponent(comp);
                }
            }

            //5 设置组件位置
            for (int i = 0; i < _components.Count; i++)
            {
                // Sets Model and Index again for every component; RegisterComponent has already
                // written the same values.
                var comp = _components[i];
                comp.Model = this;
                comp.Index = i;
            }

            // Handlers run while _eventSync is held, so subscribing or unsubscribing from another
            // thread waits until the handlers return.
            lock (_eventSync)
            {
                _started?.Invoke(this, EventArgs.Empty);
            }
        }

        internal void Stop()
        {
            if (IsStarted == false)
                return;

            // Handlers run inside try, so the finally block still unbinds the components and
            // resets the state when a handler throws; the exception then propagates to the caller.
            try
            {
                lock (_eventSync)
                {
                    _stopped?.Invoke(this, EventArgs.Empty);
                }
            }
            finally
            {
                for (int i = 0; i < _components.Count; i++)
                {
                    var comp = _components[i];
                    // Resetting Model to null and Index to -1 lets ValidateComponentIntialized
                    // accept these components again on the next Start.
                    comp.Model = null;
                    comp.Index = -1;
                }

                _components.Clear();
                _componentHash.Clear();
                _componentSetups.Clear();
                _compsByType.Clear();
                _globalComponentCount = 0;

                IsStarted = false;
            }
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnStop()
        {
        }

        /// <summary>
        /// 添加组合
        /// </summary>
        /// <param name="family"></param>
        public void AddFamily(EntityFamily family)
        {
            if (family == null)
                throw new ArgumentNullException(nameof(family));

            EnsureNotStarted();

            _families.Add(family);
            // Keyed by runtime type. If two families share a type, both stay in the list while the
            // lookup points to the newer one.
            _familyDic[family.GetType()] = family;
        }

        /// <summary>
        /// 移除组合
        /// </summary>
        /// <param name="family"></param>
        public void RemoveFamily(EntityFamily family)
        {
            if (family == null)
                throw new ArgumentNullException(nameof(family));

            EnsureNotStarted();

            // The lookup entry is removed only when the instance was actually in the list.
            if (_families.Remove(family))
            {
                _familyDic.Remove(family.GetType());
            }
        }

        /// <summary>
        /// 清除组合
        /// </summary>
        public void ClearFamily()
        {
            EnsureNotStarted();

            _families.Clear();
            _familyDic.Clear();
        }

        IEnumerable<EntityFamily> GetFamilies()
        {
            // Select wraps the list, so callers get a plain enumeration rather than the List
            // itself.
            return _families.Select(o => o);
        }

        /// <summary>
        /// 获取组合
        /// </summary>
        /// <typeparam name="TFamily"></typeparam>
        /// <returns></returns>
        public TFamily GetFamily<TFamily>()
            where TFamily: EntityFamily
        {
            // Looks up the exact runtime type, so a family whose type is a subclass of TFamily is
            // not found. Returns null when nothing matches.
            return _familyDic.GetValueOrDefault(typeof(TFamily)) as TFamily;
        }

        /// <summary>
        /// 添加组件
        /// </summary>
        /// <param name="component"></param>
        public void AddComponent(EntityComponent component)
        {
            EnsureNotStarted();

            // Before Start the hash and the type dictionary are empty, so this check mainly
            // rejects null and components that are already bound to a model. Duplicates among
            // pending components are caught when Start registers them.
            ValidateComponentIntialized(component);

            // IsGlobal picks the pending list, and that decides whether Start places the component
            // before or after the global count.
            if (component.IsGlobal)
                _globalComponents.Add(component);
            else
                _localComponents.Add(component);
        }

        /// <summary>
        /// 根据索引获取组件
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public EntityComponent GetComponent(int index)
        {
            // The index is the position assigned in Start; before Start the list is empty.
            return _components.GetListItemSafe(index);
        }

        /// <summary>
        /// 获取数值类型的组件
        /// </summary>
        /// <typeparam name="TValue"></typeparam>
        /// <returns></returns>
        public EntityComponent<TValue> GetComponent<TValue>()
            where TValue : class, new()
        {
            // Looks up by value type. The as cast gives null when no component is registered for
            // TValue.
            return _compsByType.GetValueOrDefault(typeof(TValue)) as EntityComponent<TValue>;
        }

        /// <summary>
        /// 获取组件类型的组件
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public EntityComponent GetComponent(Type type)
        {
            return _compsByType.GetValueOrDefault(type);
        }

        /// <summary>
        /// 组件数量
        /// </summary>
        public int ComponentCount => _components.Count;
        /// <summary>
        /// 全局组件数量
        /// </summary>
        public int GlobalComponentCount => _globalComponentCount;
        /// <summary>
        /// 组件列表
        /// </summary>
        public IEnumerable<EntityComponent> Components => _components.Select(o => o);
        /// <summary>
        /// 全局组件列表
        /// </summary>
        public IEnumerable<EntityComponent> GlobalComponents
        {
            get
            {
                // The iterator is lazy. It reads _components and the count only when enumerated,
                // so before Start it yields nothing.
                for (int i = 0; i < _globalComponentCount; i++)
                {
                    yield return _components[i];
                }
            }
        }
        /// <summary>
        /// 本地组件列表
        /// </summary>
        public IEnumerable<EntityComponent> LocalComponents
        {
            get
            {
                // Enumerates from the global count to the end, which covers the component-level
                // and family-level local components in registration order.
                for (int i = _globalComponentCount; i < _components.Count; i++)
                {
                    yield return _components[i];
                }
            }
        }

        /// <summary>
        /// Like GetComponent(Type), but it throws when type is null or when no component has that
        /// value type.
        /// </summary>
        internal EntityComponent GetComponentOrThrow(Type type)
        {
            if (type == null)
                throw new ArgumentNullException(nameof(type));

            EntityComponent comp = _compsByType.GetValueOrDefault(type);

            if (comp == null)
                throw new InvalidOperationException($"Component not found : {type.Name}");
            return comp;
        }

        private void RegisterComponent(EntityComponent component)
        {
            ValidateComponentIntialized(component);

            // The new component goes at the same position in _components and _componentSetups,
            // with its setup flag starting On. That shared position is its Index.
            int index = _components.Count;
            _components.Add(component);
            _componentHash.Add(component);
            _componentSetups.Add(ComponentSetups.On);
            // Dictionary.Add would throw on a duplicate key, but the validation above has already
            // rejected that case with an ArgumentException.
            _compsByType.Add(component.ValueType, component);

            component.Model = this;
            component.Index = index;
        }

        private event EventHandler _started;
        /// <summary>
        /// 模型启动后触发
        /// </summary>
        public event EventHandler Started
        {
            add
            {
                // Uses the same lock that Start and Stop hold while invoking the handlers.
                lock (_eventSync)
                {
                    _started += value;
                }
            }
            remove
            {
                lock (_eventSync)
                {
                    _started -= value;
                }
            }
        }

        private event EventHandler _stopped;
        /// <summary>
        /// 模型停止后触发
        /// </summary>
        public event EventHandler Stopped
        {
            add
            {
                lock (_eventSync)
                {
                    _stopped += value;
                }
            }
            remove
            {
                lock (_eventSync)
                {
                    _stopped -= value;
                }
            }
        }

        /// <summary>
        /// 添加逻辑类型
        /// </summary>
        /// <typeparam name="T"></typeparam>
        protected void AddLogic<T>()
            where T : EntityLogic, new()
        {
            AddObjectType<T>();
        }

        /// <summary>
        /// 添加类型
        /// </summary>
        /// <typeparam name="T"></typeparam>
        protected void AddObjectType<T>()
            where T : class, new()
        {
            // Each call appends a new creator. Adding the same T twice makes CreateObjects yield
            // two T objects on each enumeration.
            ObjectCreation<T> oc = new ObjectCreation<T>();

            _types.Add(oc);
        }

        /// <summary>
        /// 创建模型中的所有逻辑
        /// </summary>
        /// <returns></returns>
        public IEnumerable<EntityLogic> CreateLogics()
        {
            // This is an iterator: nothing is created until it is enumerated, and each enumeration
            // calls the creators again. Family logics come before model-level ones.
            foreach (var fam in _families)
            {
                foreach (var logic in fam.CreateLogics())
                {
                    yield return logic;
                }
            }

            foreach (var logic in this.CreateInModelObjects<EntityLogic>())
            {
                yield return logic;
            }
        }

        /// <summary>
        /// 创建Base类型的所有实例
        /// </summary>
        /// <typeparam name="TBase"></typeparam>
        /// <returns></returns>
        public IEnumerable<TBase> CreateObjects<TBase>()
        {
            // Same order as CreateLogics: each family's objects first, then the model's own
            // creators filtered by TBase.
            foreach (var fam in _families)
            {
                foreach (var logic in fam.CreateObjects<TBase>())
                {
                    yield return logic;
                }
            }

            foreach (var logic in this.CreateInModelObjects<TBase>())
            {
                yield return logic;
            }
        }

        /// <summary>
        /// 获取Base类型的所有有关创建信息
        /// </summary>
        /// <typeparam name="TBase"></typeparam>
        /// <returns></returns>
        public IEnumerable<ObjectCreation> GetObjectCreation<TBase>()
        {
            // Returns the creators themselves without calling them, in the same family-then-model
            // order.
            foreach (var fam in _families)
            {
                foreach (var logic in fam.GetObjectCreation<TBase>())
                {
                    yield return logic;
                }
            }

            foreach (var logic in this.GetInModelObjectCreation<TBase>())
            {
                yield return logic;
            }
        }

        IEnumerable<TBase> CreateInModelObjects<TBase>()
        {
            // Keeps the creators whose ObjectType can be assigned to TBase and calls CreateObject
            // on each. OfType then drops any result that is not a TBase, null included.
            return _types.Where(o => typeof(TBase).IsAssignableFrom(o.ObjectType)).Select(o => o.CreateObject()).OfType<TBase>();
        }

        IEnumerable<ObjectCreation> GetInModelObjectCreation<TBase>()
        {
            return _types.Where(o => typeof(TBase).IsAssignableFrom(o.ObjectType));
        }

        #region Helpers


        private void EnsureNotStarted()
        {
            if (IsStarted)
                throw new InvalidOperationException("Can not do initialization after model startup.");
        }

        private void ValidateComponentIntialized(EntityComponent component)
        {
            if (component == null)
                throw new ArgumentNullException();

            // Rejects the same instance twice within one started model.
            if (_componentHash.Contains(component))
            {
                throw new ArgumentException($"Component exist : {component.GetType().Name}.");
            }

            // Index >= 0 also counts as registered, which matches the -1 that Stop writes back.
            if (component.Model != null || component.Index >= 0)
            {
                throw new ArgumentException($"Component is already registered in model : {component.GetType().Name}.");
            }

            // Each value type may have only one component, because _compsByType and
            // GetComponent<TValue> resolve by value type alone.
            if (_compsByType.ContainsKey(component.ValueType))
            {
                throw new ArgumentException($"Component value type already exists in this model : {component.ValueType.Name}.");
            }
        }

        private void ValidateComponent(EntityComponent component)
        {
            if (component == null)
                throw new ArgumentNullException(nameof(component));

            if (component.Model != this)
                throw new InvalidOperationException($"Component is not in this model : {component.GetType().GetTypeCSCodeName(false)}");
        }

        /// <summary>
        /// Calls the entity start hook on a component value, preferring the typed
        /// ISetEntity&lt;TEntity&gt; over plain ISetEntity. Exceptions are logged and swallowed, so
        /// one failing value does not abort the caller.
        /// </summary>
        internal void TryStartComponent<TEntity>(TEntity tEntity, object value, int index)
            where TEntity : Entity
        {
            if (value is ISetEntity<TEntity> iset)
            {
                try
                {
                    iset.StartEntity(tEntity);
                }
                catch (Exception ex)
                {
                    Logs.LogError($"Exception caught while start {value.GetType().Name} : {ex.Message}");
                    Logs.LogError(ex);
                }
            }
            else if (value is ISetEntity iset1)
            {
                try
                {
                    iset1.StartEntity(tEntity);
                }
                catch (Exception ex)
                {
                    Logs.LogError($"Exception caught while start {value.GetType().Name} : {ex.Message}");
                    Logs.LogError(ex);
                }
            }
            else
            {
                // A value that implements neither interface switches slot index Off. The flag
                // belongs to the component index, not to one entity.
                _componentSetups[index] = ComponentSetups.Off;
            }
        }

        /// <summary>
        /// Mirrors TryStartComponent for the stop hook, with the same interface preference, the
        /// same logging and the same Off marking.
        /// </summary>
        internal void TryStopComponent<TEntity>(TEntity tEntity, object value, int index)
            where TEntity : Entity
        {
            if (value is ISetEntity<TEntity> iset)
            {
                try
                {
                    iset.StopEntity();
                }
                catch (Exception ex)
                {
                    Logs.LogError($"Exception caught while stop {value.GetType().Name} : {ex.Message}");
                    Logs.LogError(ex);
                }
            }
            else if (value is ISetEntity iset1)
            {
                try
                {
                    iset1.StopEntity();
                }
                catch (Exception ex)
                {
                    Logs.LogError($"Exception caught while stop {value.GetType().Name} : {ex.Message}");
                    Logs.LogError(ex);
                }
            }
            else
            {
                _componentSetups[index] = ComponentSetups.Off;
            }
        }

        #endregion

        /// <summary>
        /// It is a field initializer, so it is created before the constructor body runs and exists
        /// before any subscription.
        /// </summary>
        private readonly object _eventSync = new object();

        public void WriteInfo(INodeWriter writer)
        {
            // Writes two groups, globals then locals. Each entry's label puts the component index
            // in brackets before the type name; index 3 gives "[3]" followed by the type name. The
            // entry also carries the value type name and sync mode, and its child node holds the
            // component's own info.
            writer.WriteInfo(nameof(GlobalComponents), "Global components", compsWriter =>
            {
                foreach (var component in GlobalComponents)
                {
                    var typeName = component.GetType().GetTypeCSCodeName(true);
                    compsWriter.WriteInfo(typeName, $"[{component.Index}]{typeName}",
                        component.ValueType.Name, component.SyncMode.ToString(), TextStatus.Default, null, compWriter =>
                        {
                            component.WriteInfo(compWriter);
                        });
                }
            });

            writer.WriteInfo(nameof(LocalComponents), "Local components", compsWriter =>
            {
                foreach (var component in LocalComponents)
                {
                    var typeName = component.GetType().GetTypeCSCodeName(true);
                    compsWriter.WriteInfo(typeName, $"[{component.Index}]{typeName}",
                        component.ValueType.Name, component.SyncMode.ToString(), TextStatus.Default, null, compWriter =>
                        {
                            component.WriteInfo(compWriter);
                        });
                }
            });
        }

        /// <summary>
        /// Per-component flag stored in _componentSetups. It is On at registration and Off once a
        /// value has been found to implement neither ISetEntity interface.
        /// </summary>
        internal enum ComponentSetups
        {
            On,
            Off
        }
    }
}
