using System.Collections.Generic;

namespace Melvitor.EntitySystem;

/// <summary>
/// 实体管理器接口。
/// </summary>
public interface IEntityManager
{
    /// <summary>
    /// 以指定的实体类型创建实体。
    /// </summary>
    /// <param name="context"></param>
    /// <returns></returns>
    Entity CreateEntity(ValueContext context = null);
    /// <summary>
    /// 以指定的实体类型创建实体。
    /// </summary>
    /// <param name="id"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    Entity CreateEntity(long id, ValueContext context = null);
    /// <summary>
    /// 以指定的实体类型创建实体。
    /// </summary>
    /// <param name="id"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    Entity GetOrCreateEntity(long id, ValueContext context = null);
    /// <summary>
    /// 销毁指定的实体。
    /// </summary>
    /// <param name="id"></param>
    /// <param name="context"></param>
    bool DestroyEntity(long id, ValueContext context = null);

    /// <summary>
    /// 实体数量。
    /// </summary>
    int EntityCount { get; }
    /// <summary>
    /// 获取指定编号的实体。
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    Entity GetEntity(long id);
    /// <summary>
    /// 获取全部实体。
    /// </summary>
    IEnumerable<Entity> Entities { get; }

    /// <summary>
    /// 添加管理器逻辑模块。
    /// </summary>
    /// <param name="logic"></param>
    void AddLogic(EntityLogic logic);

    /// <summary>
    /// 查找逻辑模块。
    /// </summary>
    /// <typeparam name="TLogic"></typeparam>
    /// <returns></returns>
    TLogic FindLogic<TLogic>()
        where TLogic : class;

    /// <summary>
    /// 帧版本
    /// </summary>
    long FrameVersion { get; }
}

/// <summary>
/// 实体管理器接口。
/// </summary>
public interface IEntityManager<TEntity>
    where TEntity : class, new()
{
    /// <summary>
    /// 以指定的实体类型创建实体。
    /// </summary>
    /// <param name="context"></param>
    /// <returns></returns>
    TEntity CreateEntity(ValueContext context = null);
    /// <summary>
    /// 以指定的实体类型创建实体。
    /// </summary>
    /// <param name="id"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    TEntity CreateEntity(long id, ValueContext context = null);
    /// <summary>
    /// 以指定的实体类型创建实体。
    /// </summary>
    /// <param name="id"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    TEntity GetOrCreateEntity(long id, ValueContext context = null);
    /// <summary>
    /// 销毁指定的实体。
    /// </summary>
    /// <param name="id"></param>
    /// <param name="context"></param>
    bool DestroyEntity(long id, ValueContext context = null);

    /// <summary>
    /// 实体数量。
    /// </summary>
    int EntityCount { get; }
    /// <summary>
    /// 获取指定编号的实体。
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    TEntity GetEntity(long id);
    /// <summary>
    /// 获取全部实体。
    /// </summary>
    IEnumerable<TEntity> Entities { get; }

    /// <summary>
    /// 添加管理器逻辑模块。
    /// </summary>
    /// <param name="logic"></param>
    void AddLogic(EntityLogic logic);

    /// <summary>
    /// 查找逻辑模块。
    /// </summary>
    /// <typeparam name="TLogic"></typeparam>
    /// <returns></returns>
    TLogic FindLogic<TLogic>()
        where TLogic : class;

    /// <summary>
    /// 帧版本
    /// </summary>
    long FrameVersion { get; }
}
