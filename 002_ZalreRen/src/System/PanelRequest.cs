/*
 * Registers itself at awake as the handler for ErrorResult values; its Handle body is empty, so
 * any ErrorResult routed here is received and dropped.
 */
using UnityEngine;
using Melvitor;
using Melvitor.Rex;
using Melvitor.Rex.Mapping;
using Melvitor.UnityRex;
using ZalreRen.Protocols;

namespace ZalreRen.System
{
    /// <summary>
    /// Panel Request
    /// </summary>
    public class PanelRequest : RexSubSystem ,
        IRexHandler<ErrorResult>
    {
        public void Handle(ErrorResult value)
        {
        }

        protected override void OnSystemAwake()
        {
            base.OnSystemAwake();

            ProvideHandler<ErrorResult>(this);
        }

        private void ProvideHandler(ErrorResult handlerErrorResult1)
        {
        }
    }
}
