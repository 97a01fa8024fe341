/*
 * Stores an EntityManager in a FunctionContext under a fixed argument name and reads it back, and
 * offers get-or-create shortcuts for logic instances. GetOrAddLogic first looks a logic up by
 * type. Only when none is found does it construct one with the parameterless constructor and add
 * it to the manager.
 */
namespace Melvitor.EntitySystem
{
    /// <summary>
    /// 实体系统扩展方法
    /// </summary>
    public static class EntitySystemExtensions
    {
        /// <summary>
        /// 实体管理器参数名
        /// </summary>
        public const string Context_Arg_EntityManager = "EntityManager";

        /// <summary>
        /// 设置实体管理器参数
        /// </summary>
        /// <param name="ctx"></param>
        /// <param name="manager"></param>
        public static void SetEntityManager(this FunctionContext ctx, EntityManager manager)
        {
            // The key is Context_Arg_EntityManager, the same name GetEntityManager reads, so both
            // sides must use this constant.
            ctx.SetArgument(Context_Arg_EntityManager, manager);
        }

        /// <summary>
        /// 从环境参数获取实体管理器
        /// </summary>
        /// <param name="ctx"></param>
        /// <returns></returns>
        public static EntityManager GetEntityManager(this FunctionContext ctx)
        {
            // When the stored argument is not an EntityManager, the as cast gives null instead of
            // throwing.
            return ctx.GetArgument(Context_Arg_EntityManager) as EntityManager;
        }

        /// <summary>
        /// 获取或添加逻辑实例
        /// </summary>
        /// <typeparam name="TLogic"></typeparam>
        /// <param name="manager"></param>
        /// <returns></returns>
        public static TLogic GetOrAddLogic<TLogic>(this IEntityManager manager)
            where TLogic: EntityLogic, new()
        {
            var logic = manager.FindLogic<TLogic>();
            if (logic == null)
            {
                // Reached only when FindLogic returned null; the new instance is added before it
                // is returned, so the caller receives the registered object.
                logic = new TLogic();
                manager.AddLogic(logic);
            }
            return logic;
        }

        /// <summary>
        /// 获取或添加逻辑实例
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <typeparam name="TLogic"></typeparam>
        /// <param name="manager"></param>
        /// <returns></returns>
        public static TLogic GetOrAddLogic<TEntity, TLogic>(this IEntityManager<TEntity> manager)
            where TEntity : class, new()
            where TLogic : EntityLogic, new()
        {
            // Same get-or-create steps as the overload above, but it works through the
            // IEntityManager<TEntity> interface.
            var logic = manager.FindLogic<TLogic>();
            if (logic == null)
            {
                logic = new TLogic();
                manager.AddLogic(logic);
            }
            return logic;
        }
    }
}
