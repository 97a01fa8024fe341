using Melvitor.Collections;

namespace Melvitor.EntitySystem;

/// <summary>
/// 属性值改变监听
/// </summary>
public delegate void EntityValueListener(Entity entity, EntityComponent component, ValueContext context, ValueChangeModes changeMode, object value, object oldValue);
