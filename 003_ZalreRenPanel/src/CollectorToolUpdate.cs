/// <summary>
/// Sent (through Handle) when the player's collecting tools change, e.g. after one is used up or
/// thrown away; MainPanel, which provides the handler, redraws its tool buttons.
/// </summary>
public class CollectorToolUpdate
{
}
