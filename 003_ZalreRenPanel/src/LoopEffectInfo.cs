/// <summary>
/// Sent by a MaterialLoopCell (through Handle) when the pointer enters it, with the cell's loop and
/// local position, and with LoopData null when it leaves; RefineViewPanel shows the loop's
/// effects in the bag view.
/// </summary>
public class LoopEffectInfo
{
    public MaterialLoopData LoopData;
    public float X;
    public float Y;
}
