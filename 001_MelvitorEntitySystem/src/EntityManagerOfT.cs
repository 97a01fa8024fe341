/*
 * Keeps the entities of one entity type by id, the logics attached to the manager, and the filter
 * groups those logics watch, and keeps them in step as entities and their component values change.
 * Start resets id allocation, adds and starts the model's logics; Stop destroys every entity
 * before stopping the logics in reverse order, then drops the model's logics and all groups. Every
 * value change flows through the three Internal*EntityValue methods, which start or stop the
 * component setup and then re-check only the groups indexed under that component. UpdateFrame runs
 * the started update logics in list order and then raises FrameVersion; update logics enter and
 * leave that list through OnLogicStarted and OnLogicStopped.
 */
using Melvitor.Collections;
using Melvitor.EntitySystem.Filters;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melvitor.EntitySystem
{
    /// <summary>
    /// 实体管理器
    /// </summary>
    /// <remarks>
    /// Holds the entities of type TEntity by id, the logics and the filter groups they watch, and
    /// runs the update logics each frame.
    /// </remarks>
    /// <typeparam name="TEntity">实体类型</typeparam>
    public class EntityManager<TEntity> : EntityManager, IEntityManager<TEntity>
        where TEntity : Entity, new()
    {
        /// <summary>
        /// An id stands here at most once; CreateEntity(long) throws on an id already taken.
        /// </summary>
        readonly Dictionary<long, TEntity> _entities = new Dictionary<long, TEntity>();
        /// <summary>
        /// Every logic added, by the model at Start or through AddLogic, in the order added;
        /// FindLogic searches in this order and Stop stops them in reverse.
        /// </summary>
        readonly List<EntityLogic> _logics = new List<EntityLogic>();
        /// <summary>
        /// Logics the model created at Start; they leave again at Stop, so a restart does not add
        /// them twice.
        /// </summary>
        readonly List<EntityLogic> _modelLogics = new List<EntityLogic>();
        /// <summary>
        /// Started update logics, by descending Priority.
        /// </summary>
        readonly List<EntityUpdateLogic> _updateLogics = new List<EntityUpdateLogic>();
        /// <summary>
        /// One group per filter object; a component's cached filter is one object, so all logics
        /// on one component share its group.
        /// </summary>
        readonly Dictionary<IFilter, FilterGroup> _groups = new Dictionary<IFilter, FilterGroup>();
        /// <summary>
        /// The groups whose filter reads a component, so a value change re-checks only those.
        /// </summary>
        readonly Dictionary<EntityComponent, List<FilterGroup>> _groupsByComponent = new Dictionary<EntityComponent, List<FilterGroup>>();
        /// <summary>
        /// The id the next CreateEntity() tries, skipped past taken ids: with 5 and 6 taken and
        /// _nextId at 5, the new entity gets 7 and _nextId becomes 8.
        /// </summary>
        long _nextId;

        /// <summary>
        /// 创建实体管理器，使用指定的实体模型。
        /// </summary>
        /// <param name="model">实体模型</param>
        public EntityManager(EntityModel model)
            : base(model)
        {
        }

        /// <summary>
        /// The manager through its entity type.
        /// </summary>
        public IEntityManager<TEntity> Typed => this;

        #region Run

        /// <inheritdoc/>
        public override void Start()
        {
            EnsureThreadSafe();
            // A second Start returns here, so the model's logics are not created again.
            if (IsStarted)
                return;

            base.Start();
            // Ids restart from the model's initial allocation on every Start; the previous Stop
            // destroyed all entities.
            _nextId = Model.InitialIdAllocation;

            // ToList reads the model's sequence once, so each created logic is the same object in
            // both lists.
            foreach (var logic in Model.CreateLogics().ToList())
            {
                _modelLogics.Add(logic);
                _logics.Add(logic);
            }
            // A copy, since a starting logic may add logics to _logics; logics added through
            // AddLogic before Start also start here.
            foreach (var logic in _logics.ToArray())
            {
                logic.Start(this);
            }

            // Runs after every logic in the copy has started.
            OnStart();
        }

        /// <inheritdoc/>
        public override void Stop()
        {
            EnsureThreadSafe();
            if (!IsStarted)
                return;

            // Runs first, while logics and entities are all still present.
            OnStop();

            // Entities go before the logics, so the logics still see them leave.
            foreach (var entity in _entities.Values.ToArray())
            {
                // Destroys directly, without the IO filter that DestroyEntity consults, so no
                // entity can refuse to leave when the manager stops.
                InternalDestroyEntity(entity, ValueContext.Stopped);
            }
            // The reverse of the order the logics were added.
            for (int i = _logics.Count - 1; i >= 0; i--)
            {
                _logics[i].Stop();
            }
            // Only the model's logics leave; logics from AddLogic stay and start again on the next
            // Start.
            foreach (var logic in _modelLogics)
            {
                _logics.Remove(logic);
            }
            _modelLogics.Clear();
            // The groups are dropped with their indexes; GetFilterGroup builds fresh ones after a
            // restart.
            _groups.Clear();
            _groupsByComponent.Clear();

            base.Stop();
        }

        /// <summary>
        /// 启动后，逻辑和实体已就绪时
        /// </summary>
        protected virtual void OnStart()
        {
        }

        /// <summary>
        /// 停止前，逻辑和实体仍在时
        /// </summary>
        protected virtual void OnStop()
        {
        }

        /// <summary>
        /// 更新帧：定时操作、按优先级运行更新逻辑，然后帧版本加一。
        /// </summary>
        public override void UpdateFrame()
        {
            EnsureThreadSafe();
            // A stopped manager runs only the base frame work: no hooks, no update logics, and
            // FrameVersion stays.
            if (!IsStarted)
            {
                base.UpdateFrame();
                return;
            }

            OnBeginUpdateFrame();

            base.UpdateFrame();

            // A copy, since an update may start or stop logics.
            foreach (var logic in _updateLogics.ToArray())
            {
                // A logic stopped earlier in this frame by another update is skipped.
                if (!logic.IsStarted)
                    continue;
                // An exception is logged and the remaining logics still run this frame.
                try
                {
                    logic.Update();
                }
                catch (Exception err)
                {
                    Logs.LogError(err);
                }
            }

            OnEndUpdateFrame();

            // Rises once per started frame, after OnEndUpdateFrame.
            FrameVersion++;
        }

        /// <summary>
        /// 帧开始时
        /// </summary>
        protected virtual void OnBeginUpdateFrame()
        {
        }

        /// <summary>
        /// 帧结束时，更新逻辑已运行
        /// </summary>
        protected virtual void OnEndUpdateFrame()
        {
        }

        #endregion

        #region Entity

        /// <inheritdoc/>
        public override int EntityCount => _entities.Count;

        /// <inheritdoc/>
        public override IEnumerable<Entity> Entities => _entities.Values;

        /// <inheritdoc/>
        public override Entity GetEntity(long id)
        {
            // Null for an id that is not held.
            return _entities.TryGetValue(id, out var entity) ? entity : null;
        }

        /// <inheritdoc/>
        public override Entity CreateEntity(ValueContext context = null)
        {
            EnsureThreadSafe();
            EnsureStarted();

            // Ids given explicitly to CreateEntity(long) may lie in the allocation range, so taken
            // ones are skipped.
            while (_entities.ContainsKey(_nextId))
            {
                _nextId++;
            }
            // The post-increment leaves _nextId one past the id handed out.
            return CreateEntity(_nextId++, context);
        }

        /// <inheritdoc/>
        public override Entity CreateEntity(long id, ValueContext context = null)
        {
            EnsureThreadSafe();
            EnsureStarted();

            if (_entities.ContainsKey(id))
            {
                throw new InvalidOperationException("Entity exists : " + id);
            }
            // A null context counts as ValueContext.Normal.
            context ??= ValueContext.Normal;

            var entity = new TEntity();
            // Owner and id are set before the entity is stored and started.
            entity._manager = this;
            entity._id = id;
            _entities.Add(id, entity);
            // The entity starts before any group checks it.
            entity.Start();

            // Groups that an entity without values matches (a Not filter) take it now.
            foreach (var group in _groups.Values.ToArray())
            {
                if (group.Filter.Match(entity))
                {
                    group.AddEntity(entity, context);
                }
            }

            // Raised after the entity has joined every group it matches.
            OnEntityCreated(entity, context);
            return entity;
        }

        /// <inheritdoc/>
        public override Entity GetOrCreateEntity(long id, ValueContext context = null)
        {
            // An existing entity is returned as it is and the context goes unused.
            return GetEntity(id) ?? CreateEntity(id, context);
        }

        /// <inheritdoc/>
        public override bool DestroyEntity(long id, ValueContext context = null)
        {
            EnsureThreadSafe();
            EnsureStarted();

            var entity = GetEntity(id);
            // An unknown id gives false.
            return entity != null && DestroyEntity(entity, context);
        }

        /// <summary>
        /// The model's IO filter may refuse the destroy; the entity then stays and
        /// EntityUndestroyed is raised.
        /// </summary>
        internal override bool DestroyEntity(Entity entity, ValueContext context)
        {
            EnsureThreadSafe();

            // False, with nothing raised, for null, an entity of another manager, one not in the
            // Started state (already destroyed) or one that is not TEntity.
            if (Entity.IsNull(entity) || entity._manager != this || entity._state != Entity.EntityState.Started || !(entity is TEntity typed))
            {
                return false;
            }
            context ??= ValueContext.Normal;

            // A refusal keeps the entity and its values and raises EntityUndestroyed instead.
            if (!_ioFilter.CanEntityDestroy(entity, context))
            {
                OnEntityUndestroyed(entity, context);
                return false;
            }

            InternalDestroyEntity(typed, context);
            return true;
        }

        /// <summary>
        /// Shared by DestroyEntity and Stop; no refusal is possible here.
        /// </summary>
        void InternalDestroyEntity(TEntity entity, ValueContext context)
        {
            // Stopping removes every value, and the groups let the entity go with them.
            entity.Stop();
            // Removed from the id table only after its values are gone.
            _entities.Remove(entity.Id);

            foreach (var group in _groups.Values.ToArray())
            {
                // Every group is told, with no component and the destroying flag set, which covers
                // groups such as Not filters that matched the entity without reading any of its
                // values.
                group.RemoveEntity(entity, null, context, null, true);
            }

            OnEntityDestroyed(entity, context);
            // Cleared last, so OnEntityDestroyed handlers still see the manager; afterwards
            // DestroyEntity refuses the entity, as _manager no longer equals this.
            entity._manager = null;
        }

        /// <summary>
        /// 实体创建后
        /// </summary>
        protected virtual void OnEntityCreated(TEntity entity, ValueContext context)
        {
        }

        /// <summary>
        /// 实体销毁后，数值已移除
        /// </summary>
        protected virtual void OnEntityDestroyed(TEntity entity, ValueContext context)
        {
        }

        #endregion

        #region Value

        internal override void InternalAddEntityValue(Entity entity, EntityComponent component, ValueContext context, object value)
        {
            var typed = (TEntity)entity;
            var index = component.Index;
            // A component whose setup is On starts on the new value before any group sees it.
            if (_model._componentSetups[index] == EntityModel.ComponentSetups.On)
            {
                _model.TryStartComponent(typed, value, index);
            }

            UpdateGroups(entity, component, context, ValueChangeModes.Add, value, null, false);
            OnEntityValueAdded(typed, component, context, value);
        }

        internal override void InternalRemoveEntityValue(Entity entity, EntityComponent component, ValueContext context, object oldValue, bool entityDestroying)
        {
            var typed = (TEntity)entity;
            // Removal runs in the reverse order of adding: groups first, then the component stops.
            UpdateGroups(entity, component, context, ValueChangeModes.Remove, null, oldValue, entityDestroying);

            var index = component.Index;
            if (_model._componentSetups[index] == EntityModel.ComponentSetups.On)
            {
                _model.TryStopComponent(typed, oldValue, index);
            }

            OnEntityValueRemoved(typed, component, context, oldValue, entityDestroying);
        }

        internal override void InternalReplaceEntityValue(Entity entity, EntityComponent component, ValueContext context, object value, object oldValue)
        {
            var typed = (TEntity)entity;
            var index = component.Index;
            // The same object set again stays started.
            if (value != oldValue && _model._componentSetups[index] == EntityModel.ComponentSetups.On)
            {
                // The old value stops before the new starts; the setup is read again after the
                // stop, so a setup no longer On skips the start.
                _model.TryStopComponent(typed, oldValue, index);
                if (_model._componentSetups[index] == EntityModel.ComponentSetups.On)
                {
                    _model.TryStartComponent(typed, value, index);
                }
            }

            // Groups are re-checked after the component has switched values.
            UpdateGroups(entity, component, context, ValueChangeModes.Replace, value, oldValue, false);
            OnEntityValueReplaced(typed, component, context, value, oldValue);
        }

        /// <summary>
        /// Re-checks the groups that read the component: an entity that now matches joins, one that
        /// no longer matches leaves, a member whose value was replaced is told. A destroying entity
        /// joins no group.
        /// </summary>
        void UpdateGroups(Entity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue, bool entityDestroying)
        {
            // A component that no group's filter reads ends here.
            if (!_groupsByComponent.TryGetValue(component, out var groups))
            {
                return;
            }

            // By index, since a listener may start a logic that adds a group.
            for (int i = 0; i < groups.Count; i++)
            {
                var group = groups[i];
                // E.g. for a filter needing Position: adding Position makes a non-member match and
                // join, removing it makes a member fail and leave.
                if (group.Filter.Match(entity))
                {
                    if (!group.Contains(entity))
                    {
                        // A destroying entity never joins, even if its remaining values match a
                        // Not filter.
                        if (!entityDestroying)
                        {
                            group.AddEntity(entity, context);
                        }
                    }
                    else if (changeMode == ValueChangeModes.Replace)
                    {
                        // An add or remove that keeps a member matching tells the group nothing.
                        group.ReplaceEntityValue(entity, component, context, value, oldValue);
                    }
                }
                else
                {
                    // Called for non-matching entities whether or not they are members.
                    group.RemoveEntity(entity, component, context, oldValue, entityDestroying);
                }
            }
        }

        /// <summary>
        /// 实体数值添加后
        /// </summary>
        protected virtual void OnEntityValueAdded(TEntity entity, EntityComponent component, ValueContext context, object value)
        {
        }

        /// <summary>
        /// 实体数值移除后
        /// </summary>
        protected virtual void OnEntityValueRemoved(TEntity entity, EntityComponent component, ValueContext context, object oldValue, bool entityDestroying)
        {
        }

        /// <summary>
        /// 实体数值替换后
        /// </summary>
        protected virtual void OnEntityValueReplaced(TEntity entity, EntityComponent component, ValueContext context, object value, object oldValue)
        {
        }

        #endregion

        #region Unhandled Value

        internal override void OnLocalValueUnhandled(Entity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            // The subclass gets the first chance; the base raises LocalValueUnhandled only when it
            // returns false.
            if (!ProcessUnhandledValueLocal((TEntity)entity, component, context, changeMode, value, oldValue))
            {
                base.OnLocalValueUnhandled(entity, component, context, changeMode, value, oldValue);
            }
        }

        internal override void OnRemoteValueUnhandled(Entity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            // Same order as the local case, for values from the remote side.
            if (!ProcessUnhandledValueRemote((TEntity)entity, component, context, changeMode, value, oldValue))
            {
                base.OnRemoteValueUnhandled(entity, component, context, changeMode, value, oldValue);
            }
        }

        /// <summary>
        /// 处理被拒绝的本地数值；返回true则已处理，不再引发LocalValueUnhandled。
        /// </summary>
        protected virtual bool ProcessUnhandledValueLocal(TEntity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            return false;
        }

        /// <summary>
        /// 处理被拒绝的远程数值；返回true则已处理，不再引发RemoteValueUnhandled。
        /// </summary>
        protected virtual bool ProcessUnhandledValueRemote(TEntity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            return false;
        }

        #endregion

        #region Filter

        /// <inheritdoc/>
        public override FilterGroup GetFilterGroup(IFilter filter)
        {
            EnsureThreadSafe();
            if (filter == null)
            {
                // A null filter throws rather than creating a group.
                throw new ArgumentNullException(nameof(filter));
            }

            // One group per filter key, so every logic asking with the same filter shares it.
            if (_groups.TryGetValue(filter, out var group))
            {
                return group;
            }

            group = new FilterGroup(filter);
            // Silently: the logic asking for the group reports the present members itself.
            group.Fill(_entities.Values, ValueContext.Started, true);
            _groups.Add(filter, group);
            // Distinct keeps a filter that names a component twice from listing its group twice,
            // which would make UpdateGroups check it twice per change.
            foreach (var component in filter.Components.Distinct())
            {
                // The group list of a component is created on its first group.
                _groupsByComponent.GetValueOrCreate(component, () => new List<FilterGroup>()).Add(group);
            }
            return group;
        }

        #endregion

        #region Logic

        /// <inheritdoc/>
        public override TLogic FindLogic<TLogic>()
        {
            // Direct logics are searched first, in the order added, then each logic's children.
            foreach (var logic in _logics)
            {
                if (logic is TLogic found)
                {
                    return found;
                }
            }
            foreach (var logic in _logics)
            {
                var found = logic.FindChildLogic<TLogic>();
                if (found != null)
                {
                    return found;
                }
            }
            // Null when no logic or child logic is of that type.
            return null;
        }

        /// <summary>
        /// Adds the logic; it starts now when the manager runs, otherwise with the manager.
        /// </summary>
        public override void AddLogic(EntityLogic logic)
        {
            EnsureThreadSafe();
            if (logic == null)
            {
                throw new ArgumentNullException(nameof(logic));
            }
            // Adding a logic already held does nothing.
            if (_logics.Contains(logic))
            {
                return;
            }
            // A started logic belongs elsewhere and throws.
            if (logic.IsStarted)
            {
                throw new ArgumentException("Logic is started.");
            }

            _logics.Add(logic);
            // A stopped manager keeps the logic until Start starts it.
            if (IsStarted)
            {
                logic.Start(this);
            }
        }

        /// <summary>
        /// Update logics, child logics included, join the frame's update list when they start.
        /// </summary>
        protected override void OnLogicStarted(EntityLogic logic)
        {
            base.OnLogicStarted(logic);

            // The Contains check keeps a logic that starts again from being listed twice.
            if (logic is EntityUpdateLogic updateLogic && !_updateLogics.Contains(updateLogic))
            {
                AddUpdateLogicOrdered(_updateLogics, updateLogic);
            }
        }

        /// <inheritdoc/>
        protected override void OnLogicStopped(EntityLogic logic)
        {
            base.OnLogicStopped(logic);

            if (logic is EntityUpdateLogic updateLogic)
            {
                // A stopped update logic leaves the list, so UpdateFrame no longer sees it.
                _updateLogics.Remove(updateLogic);
            }
        }

        #endregion

        #region IEntityManager<TEntity>

        /// <summary>
        /// The casts hold because every entity this manager creates is a new TEntity.
        /// </summary>
        TEntity IEntityManager<TEntity>.CreateEntity(ValueContext context) => (TEntity)CreateEntity(context);

        TEntity IEntityManager<TEntity>.CreateEntity(long id, ValueContext context) => (TEntity)CreateEntity(id, context);

        TEntity IEntityManager<TEntity>.GetOrCreateEntity(long id, ValueContext context) => (TEntity)GetOrCreateEntity(id, context);

        /// <summary>
        /// An unknown id gives null, and the cast keeps it null.
        /// </summary>
        TEntity IEntityManager<TEntity>.GetEntity(long id) => (TEntity)GetEntity(id);

        IEnumerable<TEntity> IEntityManager<TEntity>.Entities => _entities.Values;

        #endregion
    }
}
