using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Models.InventoryModels;

/// <summary>
/// Placeholder view with no behaviour.
/// </summary>
public class ExBtnRect : ViewBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
}
