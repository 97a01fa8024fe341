/*
 * Provides an IEntityIOFilter that lets everything through: every check (entity destruction, local
 * and remote value input, output and prediction) returns true. The constructor is private, so
 * Empty is the only instance, and EntityModel uses it as its default IOFilter.
 */
namespace Melvitor.EntitySystem
{
    /// <summary>
    /// 空实体IO过滤器
    /// </summary>
    public class EmptyEntityIOFilter : IEntityIOFilter
    {
        /// <summary>
        /// 空实体IO过滤器
        /// </summary>
        public static readonly EmptyEntityIOFilter Empty = new EmptyEntityIOFilter();

        /// <summary>
        /// Private so that the static Empty field is the only instance; the filter holds no state,
        /// so one instance can serve every model.
        /// </summary>
        private EmptyEntityIOFilter()
        {
        }

        public bool CanEntityDestroy(Entity entity, ValueContext context)
        {
            return true;
        }

        public bool CanValueInputLocal(Entity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            return true;
        }

        public bool CanValueInputRemote(Entity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            return true;
        }

        public bool CanValueOutput(Entity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            return true;
        }

        public bool CanValuePredict(Entity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue)
        {
            return true;
        }
    }

}
