/// <summary>
/// Which bag mode GlobalData.OpenBagType holds (stored as int): the plain bag, or the bag shown
/// beside the bound warehouse, where bag actions become warehouse moves.
/// </summary>
public enum BagPanelType
{
    None_0 = 0,
    BindHouse_2 = 2,
}
