/*
 * Declares a RexBehaviour subclass that has no fields or methods.
 */
using Melvitor.UnityRex;
using UnityEngine;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.MapModels;
using Melvitor.Rex;
using ILRuntime.Runtime;

public class MapAreaBehaviour : RexBehaviour
{


    
}
