/*
 * Declares a contract for matching entities against a component array.
 */
using Melvitor.EntitySystem.Networking;

namespace Melvitor.EntitySystem.Filters
{
    public interface IFilter
    {
        EntityComponent[] Components { get; }
        bool Match(Entity entity);
        void Reset();
    }
}
