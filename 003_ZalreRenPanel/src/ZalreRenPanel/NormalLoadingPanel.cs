/*
 * Shows a loading screen with no progress value, only three dots that light in turn. Open resets
 * the dots and schedules DoAnim one second later. DoAnim reschedules itself each second through
 * currTween. The loop ends when MapManager is missing, which closes the panel, or not yet
 * initialised, which shows the main UI.
 */
using UnityEngine;
using UnityEngine.UI;
using Melvitor;
using Melvitor.Rex;
using DG.Tweening;
using ZalreRen;
using ZalreRen.Models.MapModels;
using UnityEngine.SceneManagement;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.ViewModels;
using ZalreRen.Helpers;
using Melvitor.UnityRex;


namespace ZalreRenPanel
{
    /// <summary>
    /// 常规加载，没有显示进度的加载
    /// </summary>
    public class NormalLoadingPanel : ViewBehaviour<OpenParam>
    {
        public Slider slider;
        public Text barTxt;
        public float speed = 1f;

        public Image dot1;
        public Image dot2;
        public Image dot3;

        public float timeDt;
        public float dotNum;
        Image[] imgs;

        Tween currTween;

        public void Open(OpenParam openParam = null)
        {
            gameObject.SetActive(true);
            // Zero offsets make the rect exactly cover its anchor area.
            GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
            GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
            imgs = new Image[] { dot1, dot2, dot3 };
            dot1.color = Color.clear;
            dot2.color = Color.clear;
            dot3.color = Color.clear;
            dotNum = 0;
            timeDt = 0;
            currTween?.Kill();
            currTween = DOVirtual.DelayedCall(1, DoAnim);
        }

        void DoAnim()
        {
            // dotNum cycles 1, 2, 0 across the three dots, so one dot is lit, then two, then none.
            dotNum++;
            dotNum %= imgs.Length;
            for (int i = 0; i < imgs.Length; i++)
            {
                if(i < dotNum)
                {
                    imgs[i].color = Color.white;
                }
                else
                {
                    imgs[i].color = Color.clear;
                }
            }

            currTween?.Kill();
            // An index past the last child puts the panel at the end of its siblings on every
            // tick, so it draws above UI opened later.
            transform.SetSiblingIndex(transform.parent.childCount);
            
            if(MapManager.Instance == null)
            {
                Close();
                return;
            }

            if (!MapManager.Instance.IsInit)
            {
                UIManager.Instance.ShowMainUI();
                return;
            }
            currTween = DOVirtual.DelayedCall(1, DoAnim);
        }

        public void Close()
        {
            currTween?.Kill();
            gameObject.SetActive(false);
        }
        
    }
}
