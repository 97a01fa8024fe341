using UnityEngine;

/// <summary>
/// A talent cell was clicked: the cell's local position and the talent's id.
/// </summary>
public delegate void OnClickTalentCell(Vector3 pos, string key);
