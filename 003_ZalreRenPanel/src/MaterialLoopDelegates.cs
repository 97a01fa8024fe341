using ZalreRen;

/// <summary>
/// A material loop cell was clicked.
/// </summary>
public delegate void OnClickCellDelegateByLoopInfo(MaterialLoopData data);

/// <summary>
/// A material was put into the loop: the loop id and the material as an icon entry.
/// </summary>
public delegate void OnPutMaterialCall(string Loop, ItemVO item);
