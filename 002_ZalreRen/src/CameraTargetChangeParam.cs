/*
 * Bundles a target Transform, a ChangeCameraAnimType and a UnityAction callback into one object,
 * so a camera target change can be passed around as a single argument.
 */
using DG.Tweening;
using Melvitor.Helpers;
using Melvitor.UnityRex;
using Melvitor.Rex;
using Melvitor.Rex.Mapping;
using UnityEngine;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.ViewModels;
using UnityEngine.Events;
using ZalreRen.Models.InventoryModels;

public class CameraTargetChangeParam
{
    public Transform Target;
    public ChangeCameraAnimType AnimType;
    public UnityAction Callback;
}
