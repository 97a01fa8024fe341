/*
 * Value carriers: an intent, change mode and new and old value for a change, and a component index
 * paired with a value for transfer.
 */
namespace Melvitor.EntitySystem;

public struct AdvancedValueArgument<TValue>
{
    public SetValueIntent Intent;
    public ValueChangeModes ChangeMode;
    public TValue Value;
    public TValue OldValue;
}
public struct EntityDataItem
{
    /// <summary>
    /// The client treats -1 as a destroy marker when it comes first in a download.
    /// </summary>
    public int Index;
    public object Value;
}
