/*
 * Moves the camera follow point under a new parent when the camera target change event arrives.
 * Depending on the animation type, it can pulse the virtual camera's orthographic size around the
 * switch. Each branch calls the caller's callback once its sequence ends.
 */
using Melvitor.Rex;
using Melvitor.UnityRex;
using Melvitor;
using UnityEngine;
using ZalreRen.Models.ViewModels;
using Cinemachine;
using DG.Tweening;
using Debug = UnityEngine.Debug;

/// <summary>
/// 相机跟随目标控制器
/// </summary>
public class CameraTargetContrl : RexBehaviour
{
    public CinemachineVirtualCamera CameraMachine;

    protected override void Awake()
    {
        base.Awake();
        // Listeners gets this subscription once per instance, during Awake.
        AddListeners();
    }

    protected virtual void AddListeners() {
        // Only Arg1 of the event is used, as the change parameters.
        Listeners += Rexes.ChangeCarmeraTargetObj.AsRexListener().Subscribe(o => {
            ChangeTarget(o.Arg1);
        });
    }

    private void ChangeTarget(CameraTargetChangeParam param) {
        // Size captured at call time; the tweens grow from it and return to it. For example, a
        // size of 5 grows to 6 and comes back to 5.
        var curr = CameraMachine.m_Lens.OrthographicSize;

        switch (param.AnimType) {
            case ChangeCameraAnimType.None:
                // With worldPositionStays set to false, the local offset is kept, so the camera
                // snaps onto the target. The callback then waits one second.
                this.transform.SetParent(param.Target, false);
                DOVirtual.DelayedCall(1f, () => {
                    param.Callback();
                });
                break;
            // Grows the size by 1 over 0.3 s, reparents, waits 1 s, then shrinks back to the
            // captured size over 0.3 s before the callback runs, about 1.6 s in all.
            case ChangeCameraAnimType.BeforeScale:
                // 放大过去
                DOTween.To(value => {
                    CameraMachine.m_Lens.OrthographicSize = value;
                }, CameraMachine.m_Lens.OrthographicSize,curr + 1f,0.3f).SetEase(Ease.Linear).OnComplete(() => {
                    // 切换父节点
                    this.transform.SetParent(param.Target, false);
                    // 缩小回来
                    DOVirtual.DelayedCall(1f, () => {
                        DOTween.To(value => {
                            CameraMachine.m_Lens.OrthographicSize = value;
                        }, CameraMachine.m_Lens.OrthographicSize, curr, 0.3f).OnComplete(() => {
                            param.Callback();
                        });
                    });
                });
                break;
            // Reparents first and waits 1 s. A two-loop yoyo tween then grows the size by 1 and
            // returns it over 0.6 s before the callback runs.
            case ChangeCameraAnimType.AfterScale:
                
                this.transform.SetParent(param.Target, false);
                
                DOVirtual.DelayedCall(1f, () => {
                    DOTween.To(value => {
                        CameraMachine.m_Lens.OrthographicSize = value;
                    }, CameraMachine.m_Lens.OrthographicSize, curr + 1f, 0.3f).SetEase(Ease.Linear).SetLoops(2,LoopType.Yoyo).OnComplete(() => {
                        param.Callback();
                    });
                });

                break;
        }
    }
}
