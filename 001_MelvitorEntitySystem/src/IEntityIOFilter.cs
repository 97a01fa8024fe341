namespace Melvitor.EntitySystem;

/// <summary>
/// Permission checks for every value write. Each method returns false to block the operation.
/// </summary>
public interface IEntityIOFilter
{
    bool CanEntityDestroy(Entity entity, ValueContext context);
    /// <summary>
    /// 是否可以将本地设置值输入到本地组件中。
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="component"></param>
    /// <param name="context"></param>
    /// <param name="changeMode"></param>
    /// <param name="value"></param>
    /// <param name="oldValue"></param>
    /// <returns></returns>
    bool CanValueInputLocal(Entity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue);
    /// <summary>
    /// 是否可以将远程设置值输入到本地组件中。
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="component"></param>
    /// <param name="context"></param>
    /// <param name="changeMode"></param>
    /// <param name="value"></param>
    /// <param name="oldValue"></param>
    /// <returns></returns>
    bool CanValueInputRemote(Entity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue);

    /// <summary>
    /// 是否可以两本地设置值输出为可同步的值写入管线。
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="component"></param>
    /// <param name="context"></param>
    /// <param name="changeMode"></param>
    /// <param name="value"></param>
    /// <param name="oldValue"></param>
    /// <returns></returns>
    bool CanValueOutput(Entity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue);
    /// <summary>
    /// 是否可以进行预测。
    /// </summary>
    /// <param name="entity"></param>
    /// <param name="component"></param>
    /// <param name="context"></param>
    /// <param name="changeMode"></param>
    /// <param name="value"></param>
    /// <param name="oldValue"></param>
    /// <returns></returns>
    bool CanValuePredict(Entity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue);
}
