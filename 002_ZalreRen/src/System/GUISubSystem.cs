/*
 * During awake, after the base awake, registers a handler that sends each ErrorResult it receives
 * to Logs.LogError; the subsystem keeps no other state.
 */
using DG.Tweening;
using Melvitor;
using Melvitor.UnityRex;
using Melvitor.Rex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CanvasGroup = UnityEngine.CanvasGroup;
using ZalreRen.Models.CoreModels;
using ZalreRen;
using Melvitor.Helpers;
using Melvitor.Rex.Mapping;

namespace ZalreRen.System
{
    public class GUISubSystem : RexSubSystem
    {
        #region Subsystem

        protected override void OnSystemAwake()
        {
            base.OnSystemAwake();



            ProvideHandler<ErrorResult>(err => Logs.LogError(err));
        }

        #endregion
    }
}
