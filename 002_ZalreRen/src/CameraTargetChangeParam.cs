using DG.Tweening;
using Melvitor.Drawing;
using Melvitor.Editor;
using Melvitor.Helpers;
using Melvitor.UnityRex;
using Melvitor.Numerics;
using Melvitor.Rex;
using Melvitor.Rex.Mapping;
using Melvitor.Rex.VirtualDom;
using UnityEngine;
using ZalreRen.Models.CombatModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.ViewModels;
using Cysharp.Threading.Tasks;
using UnityEngine.Events;
using ZalreRen.Models.InventoryModels;

/// <summary>
/// Parameters for switching the camera target: the new Transform, the animation type, and a
/// callback.
/// </summary>
public class CameraTargetChangeParam
{
    public Transform Target;
    public ChangeCameraAnimType AnimType;
    public UnityAction Callback;
}
