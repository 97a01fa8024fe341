/*
 * Matches exactly the entities that its inner filter rejects.
 */
using System;

namespace Melvitor.EntitySystem.Filters
{
    class NotFilter : IFilter
    {
        private readonly IFilter _filter;

        public NotFilter(IFilter filter)
        {
            _filter = filter ?? throw new ArgumentNullException();
        }

        /// <summary>
        /// Reports the inner filter's components even though this filter matches their absence.
        /// Reset has no state to clear.
        /// </summary>
        public EntityComponent[] Components => _filter.Components;

        public bool Match(Entity entity)
        {
            return !_filter.Match(entity);
        }

        public void Reset()
        {
        }

        public override string ToString()
        {
            return $"Not({_filter})";
        }
    }
}
