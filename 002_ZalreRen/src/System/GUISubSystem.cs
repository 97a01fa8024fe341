using Cysharp.Threading.Tasks;
using DG.Tweening;
using MPUIKIT;
using Melvitor;
using Melvitor.UnityRex;
using Melvitor.Rex;
using Melvitor.Views;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CanvasGroup = UnityEngine.CanvasGroup;
using Melvitor.Rex.VirtualDom;
using MelvitorExtensions;
using ZalreRen.Models.CoreModels;
using Melvitor.Editor;
using ZalreRen.Models.AppModel;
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



            // Every ErrorResult routed to this handler is passed to Logs.LogError, and nothing
            // else is done with it.
            ProvideHandler<ErrorResult>(err => Logs.LogError(err));
        }

        #endregion
    }
}
