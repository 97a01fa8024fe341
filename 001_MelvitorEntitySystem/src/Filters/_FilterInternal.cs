/*
 * Builds the filters that decide whether an entity belongs to a logic's set. Each filter answers
 * Match from the components an entity holds and lists the components it uses through Components.
 * The generic cached all-of and any-of filters resolve their type arguments against one
 * EntityModel. They are shared per model, and per type-argument combination, through a static
 * FilterModelCache that drops a model's entry when that model raises Stopped. Compound filters
 * wrap other filters and merge their component lists into one set, which Reset rebuilds.
 * Component-based filters take EntityComponent instances directly, and EmptyFilter is a single
 * shared instance that matches no entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor.Collections;

namespace Melvitor.EntitySystem.Filters
{
    /// <summary>
    /// Holds at most one filter per model. Each closed generic filter type owns one of these as a
    /// static field, so every type-argument combination has its own dictionary.
    /// </summary>
    internal class FilterModelCache
    {
        /// <summary>
        /// Returns the cached filter for the model, or runs creation under the lock and caches the
        /// result. A null result is returned without being cached, so the next call runs creation
        /// again. If creation throws, nothing is stored and the exception reaches the caller.
        /// </summary>
        public IFilter GetFilter(EntityModel model, Func<IFilter> creation)
        {
            if (model is null)
            {
                throw new ArgumentNullException(nameof(model));
            }

            if (creation is null)
            {
                throw new ArgumentNullException(nameof(creation));
            }

            // The lookup, creation, add and subscription run under one lock, so two callers racing
            // for the same model cannot both reach Add, which would throw on a duplicate key.
            lock (this)
            {
                if (_cachedFilters.TryGetValue(model, out var filter))
                {
                    return filter;
                }

                filter = creation();

                if (filter != null)
                {
                    _cachedFilters.Add(model, filter);

                    // Subscribed only when an entry is added, so each cached entry has one
                    // handler, and Model_Stopped removes it again.
                    model.Stopped += Model_Stopped;
                }

                return filter;
            }
        }

        /// <summary>
        /// Evicts the model and detaches the handler, so a later GetFilter call for that model
        /// builds and caches a new filter.
        /// </summary>
        private void Model_Stopped(object sender, EventArgs e)
        {
            lock (this)
            {
                // The cast relies on Stopped being raised with the model itself as sender; this
                // handler is attached only to cached models.
                EntityModel model = (EntityModel)sender;
                model.Stopped -= Model_Stopped;

                _cachedFilters.Remove(model);
            }
        }

        /// <summary>
        /// Shared by every GetFilter caller of one closed generic filter type and only read or
        /// changed inside lock(this).
        /// </summary>
        private readonly Dictionary<EntityModel, IFilter> _cachedFilters = new Dictionary<EntityModel, IFilter>();
    }


    /// <summary>
    /// Matches entities holding both components; the component array is resolved once in the
    /// constructor, so Match does no type lookup.
    /// </summary>
    internal class CachedAllOfFilter<TValue1, TValue2> : IFilter
        where TValue1 : class
        where TValue2 : class
    {
        /// <summary>
        /// Static per closed generic type, so CachedAllOfFilter&lt;A,B&gt; and
        /// CachedAllOfFilter&lt;B,A&gt; are cached separately even though they match the same
        /// entities.
        /// </summary>
        static readonly FilterModelCache _cachedFilters = new FilterModelCache();
        public static IFilter GetFilter(EntityModel model)
        {
            // The lambda captures the model, so the constructor runs only on a cache miss.
            return _cachedFilters.GetFilter(model, () => new CachedAllOfFilter<TValue1, TValue2>(model));
        }

        readonly EntityComponent[] _components;


        public EntityComponent[] Components => _components;


        public CachedAllOfFilter(EntityModel model)
        {
            if (model is null)
            {
                throw new ArgumentNullException(nameof(model));
            }

            // GetComponentOrThrow makes construction fail when a type argument has no component in
            // the model, and that failure propagates out of GetFilter.
            _components = new EntityComponent[]{
                model.GetComponentOrThrow(typeof(TValue1)),
                model.GetComponentOrThrow(typeof(TValue2)),
            };
        }


        public bool Match(Entity entity)
        {
            // Stops at the first component the entity lacks.
            return _components.All(c => entity.ContainsValue(c));
        }

        /// <summary>
        /// Components are fixed at construction, so there is nothing to rebuild.
        /// </summary>
        public void Reset() { }

        /// <summary>
        /// Example: components with value types Position and Velocity give
        /// "CachedAllOf(Position,Velocity)".
        /// </summary>
        public override string ToString() => "CachedAllOf(" + string.Join(",", _components.Select(o => o.ValueType.Name).ToArray()) + ")";
    }

    /// <summary>
    /// Three-type form with the same per-model caching and all-of matching as the two-type form.
    /// </summary>
    internal class CachedAllOfFilter<TValue1, TValue2, TValue3> : IFilter
        where TValue1 : class
        where TValue2 : class
    {
        static readonly FilterModelCache _cachedFilters = new FilterModelCache();
        public static IFilter GetFilter(EntityModel model)
        {
            return _cachedFilters.GetFilter(model, () => new CachedAllOfFilter<TValue1, TValue2, TValue3>(model));
        }

        readonly EntityComponent[] _components;

        public EntityComponent[] Components => _components;

        public CachedAllOfFilter(EntityModel model)
        {
            if (model is null)
            {
                throw new ArgumentNullException(nameof(model));
            }

            _components = new EntityComponent[]{
                model.GetComponentOrThrow(typeof(TValue1)),
                model.GetComponentOrThrow(typeof(TValue2)),
                model.GetComponentOrThrow(typeof(TValue3)),
            };
        }


        public bool Match(Entity entity)
        {
            return _components.All(c => entity.ContainsValue(c));
        }

        public void Reset() { }

        public override string ToString() => "CachedAllOf(" + string.Join(",", _components.Select(o => o.ValueType.Name).ToArray()) + ")";
    }

    /// <summary>
    /// Four-type form with the same per-model caching and all-of matching.
    /// </summary>
    internal class CachedAllOfFilter<TValue1, TValue2, TValue3, TValue4> : IFilter
        where TValue1 : class
        where TValue2 : class
    {
        static readonly FilterModelCache _cachedFilters = new FilterModelCache();
        public static IFilter GetFilter(EntityModel model)
        {
            return _cachedFilters.GetFilter(model, () => new CachedAllOfFilter<TValue1, TValue2, TValue3, TValue4>(model));
        }

        readonly EntityComponent[] _components;

        public EntityComponent[] Components => _components;

        public CachedAllOfFilter(EntityModel model)
        {
            if (model is null)
            {
                throw new ArgumentNullException(nameof(model));
            }

            _components = new EntityComponent[]{
                model.GetComponentOrThrow(typeof(TValue1)),
                model.GetComponentOrThrow(typeof(TValue2)),
                model.GetComponentOrThrow(typeof(TValue3)),
                model.GetComponentOrThrow(typeof(TValue4)),
            };
        }


        public bool Match(Entity entity)
        {
            return _components.All(c => entity.ContainsValue(c));
        }

        public void Reset() { }

        public override string ToString() => "CachedAllOf(" + string.Join(",", _components.Select(o => o.ValueType.Name).ToArray()) + ")";
    }


    /// <summary>
    /// Matches entities holding at least one of the components. It uses the same per-model caching
    /// as the all-of forms, with a separate cache for each closed type.
    /// </summary>
    internal class CachedAnyOfFilter<TValue1, TValue2> : IFilter
        where TValue1 : class
        where TValue2 : class
    {
        static readonly FilterModelCache _cachedFilters = new FilterModelCache();
        public static IFilter GetFilter(EntityModel model)
        {
            return _cachedFilters.GetFilter(model, () => new CachedAnyOfFilter<TValue1, TValue2>(model));
        }

        readonly EntityComponent[] _components;

        public EntityComponent[] Components => _components;

        public CachedAnyOfFilter(EntityModel model)
        {
            if (model is null)
            {
                throw new ArgumentNullException(nameof(model));
            }

            _components = new EntityComponent[]{
                model.GetComponentOrThrow(typeof(TValue1)),
                model.GetComponentOrThrow(typeof(TValue2)),
            };
        }


        public bool Match(Entity entity)
        {
            // Any returns on the first component found, so an entity holding only the second
            // component still matches.
            return _components.Any(c => entity.ContainsValue(c));
        }

        public void Reset() { }

        public override string ToString() => "CachedAnyOf(" + string.Join(",", _components.Select(o => o.ValueType.Name).ToArray()) + ")";
    }

    /// <summary>
    /// Three-type any-of form; an entity matches if it holds any one of the three.
    /// </summary>
    internal class CachedAnyOfFilter<TValue1, TValue2, TValue3> : IFilter
        where TValue1 : class
        where TValue2 : class
    {
        static readonly FilterModelCache _cachedFilters = new FilterModelCache();
        public static IFilter GetFilter(EntityModel model)
        {
            return _cachedFilters.GetFilter(model, () => new CachedAnyOfFilter<TValue1, TValue2, TValue3>(model));
        }

        readonly EntityComponent[] _components;

        public EntityComponent[] Components => _components;

        public CachedAnyOfFilter(EntityModel model)
        {
            if (model is null)
            {
                throw new ArgumentNullException(nameof(model));
            }

            _components = new EntityComponent[]{
                model.GetComponentOrThrow(typeof(TValue1)),
                model.GetComponentOrThrow(typeof(TValue2)),
                model.GetComponentOrThrow(typeof(TValue3)),
            };
        }


        public bool Match(Entity entity)
        {
            return _components.Any(c => entity.ContainsValue(c));
        }

        public void Reset() { }

        public override string ToString() => "CachedAnyOf(" + string.Join(",", _components.Select(o => o.ValueType.Name).ToArray()) + ")";
    }

    /// <summary>
    /// Four-type any-of form; an entity matches if it holds any one of the four.
    /// </summary>
    internal class CachedAnyOfFilter<TValue1, TValue2, TValue3, TValue4> : IFilter
        where TValue1 : class
        where TValue2 : class
    {
        static readonly FilterModelCache _cachedFilters = new FilterModelCache();
        public static IFilter GetFilter(EntityModel model)
        {
            return _cachedFilters.GetFilter(model, () => new CachedAnyOfFilter<TValue1, TValue2, TValue3, TValue4>(model));
        }

        readonly EntityComponent[] _components;

        public EntityComponent[] Components => _components;


        public CachedAnyOfFilter(EntityModel model)
        {
            if (model is null)
            {
                throw new ArgumentNullException(nameof(model));
            }

            _components = new EntityComponent[]{
                model.GetComponentOrThrow(typeof(TValue1)),
                model.GetComponentOrThrow(typeof(TValue2)),
                model.GetComponentOrThrow(typeof(TValue3)),
                model.GetComponentOrThrow(typeof(TValue4)),
            };
        }


        public bool Match(Entity entity)
        {
            return _components.Any(c => entity.ContainsValue(c));
        }

        public void Reset() { }

        public override string ToString() => "CachedAnyOf(" + string.Join(",", _components.Select(o => o.ValueType.Name).ToArray()) + ")";
    }


    /// <summary>
    /// Base for filters built from other filters. It keeps a private copy of the child filters and
    /// the union of their components, with the HashSet holding each component once even when
    /// children overlap.
    /// </summary>
    internal abstract class BaseCompondFilter : IFilter
    {
        protected readonly IFilter[] _filters;
        protected readonly HashSet<EntityComponent> _components = new HashSet<EntityComponent>();
        public abstract bool Match(Entity entity);

        public BaseCompondFilter(IEnumerable<IFilter> filters)
        {
            // Copies the sequence, so later changes to the caller's collection do not affect
            // matching, and a lazy sequence is enumerated only once.
            _filters = filters.ToArray();

            // Fills _components at construction; a later Reset call re-reads each child's
            // Components.
            Reset();
        }

        /// <summary>
        /// Returns a new array on each read, so callers cannot change the set; the order follows
        /// HashSet enumeration, not child order.
        /// </summary>
        public EntityComponent[] Components => _components.ToArray();

        public void Reset()
        {
            // Clearing first keeps components that children no longer report from lingering after
            // a rebuild.
            _components.Clear();
            foreach (var item in _filters)
            {
                _components.AddRange(item.Components);
            }
        }
    }

    internal class AnyOfFilter : BaseCompondFilter
    {
        public AnyOfFilter(params IFilter[] filters)
            : base(filters)
        {
        }

        /// <summary>
        /// With no children, Any returns false, so an empty AnyOfFilter matches nothing.
        /// </summary>
        public override bool Match(Entity entity)
        {
            return _filters.Any(c => c.Match(entity));
        }

        public override string ToString() => "AnyOf(" + string.Join(",", _filters.Select(o => o.ToString()).ToArray()) + ")";
    }

    internal class AllOfFilter : BaseCompondFilter
    {
        public AllOfFilter(params IFilter[] filters)
            : base(filters)
        {
        }

        /// <summary>
        /// With no children, All returns true, so an empty AllOfFilter matches every entity;
        /// children are tested in order until one fails.
        /// </summary>
        public override bool Match(Entity entity)
        {
            return _filters.All(c => c.Match(entity));
        }

        public override string ToString() => "AllOf(" + string.Join(",", _filters.Select(o => o.ToString()).ToArray()) + ")";
    }

    /// <summary>
    /// Both filters go to the base, so Components also lists the excluded components.
    /// </summary>
    internal class ExceptFilter : BaseCompondFilter
    {
        readonly IFilter _filter;
        readonly IFilter _except;

        public ExceptFilter(IFilter filter, IFilter except)
            : base(new IFilter[] { filter, except })
        {
            _filter = filter ?? throw new ArgumentNullException();
            _except = except ?? throw new ArgumentNullException();
        }

        public override bool Match(Entity entity)
        {
            // Example: with filter AllOf(A,B) and except C, an entity holding A, B and C is
            // rejected, while one holding only A and B matches.
            return _filter.Match(entity) && !_except.Match(entity);
        }

        /// <summary>
        /// Example: a filter on A excluding B prints as "A.Except(B)".
        /// </summary>
        public override string ToString() => $"{_filter}.Except({_except})";
    }


    /// <summary>
    /// Wraps one component; Components builds a new one-element array on each read.
    /// </summary>
    internal class ComponentFilter : IFilter
    {
        readonly EntityComponent _component;

        public EntityComponent[] Components => new EntityComponent[] { _component };

        public ComponentFilter(EntityComponent component)
        {
            _component = component ?? throw new ArgumentNullException(nameof(component));
        }

        public bool Match(Entity entity)
        {
            return entity.ContainsValue(_component);
        }
        public void Reset() { }
        public override string ToString() => _component.ValueType.Name;
    }

    internal class ComponentAnyOfFilter : IFilter
    {
        readonly EntityComponent[] _components;

        public EntityComponent[] Components => _components.ToArray();

        /// <summary>
        /// Copies the params array, so later changes to the caller's array do not reach the filter;
        /// with no arguments, Match is always false.
        /// </summary>
        public ComponentAnyOfFilter(params EntityComponent[] components)
        {
            _components = components.ToArray();
        }

        public bool Match(Entity entity)
        {
            return _components.Any(c => entity.ContainsValue(c));
        }

        public void Reset() { }
        public override string ToString() => $"AnyOf(" + string.Join(",", _components.Select(o => o.ValueType.Name).ToArray()) + ")";
    }

    internal class ComponentAllOfFilter : IFilter
    {
        readonly EntityComponent[] _components;

        public EntityComponent[] Components => _components.ToArray();

        /// <summary>
        /// With no arguments, Match is always true, because All over an empty array succeeds.
        /// </summary>
        public ComponentAllOfFilter(params EntityComponent[] components)
        {
            _components = components.ToArray();
        }

        public bool Match(Entity entity)
        {
            return _components.All(c => entity.ContainsValue(c));
        }

        public void Reset() { }
        public override string ToString() => $"AllOf(" + string.Join(",", _components.Select(o => o.ValueType.Name).ToArray()) + ")";
    }


    /// <summary>
    /// Matches no entity and reports no components; the private constructor leaves Empty as the
    /// only instance.
    /// </summary>
    internal class EmptyFilter : IFilter
    {
        public static readonly EmptyFilter Empty = new EmptyFilter();

        public EntityComponent[] Components => EmptyArray<EntityComponent>.Empty;

        private EmptyFilter() { }

        public bool Match(Entity entity) => false;

        public void Reset() { }
        public override string ToString() => "(Empty)";
    }
}
