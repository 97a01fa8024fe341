/*
 * Full-screen refine panel. Open hands the chosen recipe to the RefineViewPanel. The panel slides
 * in from the right and hides the recipe panel when the slide ends, and closing reopens the recipe
 * panel before sliding out. GuideActCallback lets the tutorial drive the view step by step,
 * pressing the same buttons or cells a player would, then reports each step as done. Disabling
 * clears the view and removes its listeners.
 */
using DG.Tweening;
using Melvitor.Collections;
using Melvitor.Rex;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ZalreRen.Models.RecipeModel;
using ZalreRen.Models.InventoryModels;
using Melvitor.Rex.Mapping;
using ZalreRen;
using ZalreRen.Models;
using ZalreRen.Models.ViewModels;


public class RefinePanel : BasePanel
{
	public RefineViewPanel view;
	private int OpenActTp = 0;

    protected override void Start()
    {
		base.Start();
    }

    /// <summary>
    /// Each handled step acts, then invokes GuideFuncActComplete with the same step. For example,
    /// BtnFun6 and BtnFun8 both click the first cell on the bag page.
    /// </summary>
    protected override void GuideActCallback(GuideFunc guideFunc)
    {
        base.GuideActCallback(guideFunc);

        if (guideFunc == GuideFunc.BtnFun5)
        {
            view.SelectCell("Recipe_TF_2.Loop01");
            Rexes.GuideFuncActComplete.Invoke(guideFunc);
        }
        if (guideFunc == GuideFunc.BtnFun7)
        {
            view.SelectCell("Recipe_TF_2.Loop06");
            Rexes.GuideFuncActComplete.Invoke(guideFunc);
        }
        if (guideFunc == GuideFunc.BtnFun6)
        {
            view.bagView.OnClickCellByIndex(0);
            Rexes.GuideFuncActComplete.Invoke(guideFunc);
        }
        if (guideFunc == GuideFunc.BtnFun8)
        {
            view.bagView.OnClickCellByIndex(0);
            Rexes.GuideFuncActComplete.Invoke(guideFunc);
        }
        if (guideFunc == GuideFunc.BtnFun10)
        {
            view.bagView.PutBtn.onClick.Invoke();
            Rexes.GuideFuncActComplete.Invoke(guideFunc);
        }
        if (guideFunc == GuideFunc.BtnFun11)
        {
            view.CompoundBtn.onClick.Invoke();
            Rexes.GuideFuncActComplete.Invoke(guideFunc);
        }
        if (guideFunc == GuideFunc.BtnFun9)
        {
            view.bagView.Closebtn.onClick.Invoke();
            Rexes.GuideFuncActComplete.Invoke(guideFunc);
        }
    }

    protected override void ShowTween()
    {
        RectTransform UIRect = this.GetComponent<RectTransform>();
        var size = UIRect.sizeDelta;
        int ScreenWidth = Screen.width;
        this.transform.localPosition = new Vector3( ScreenWidth,0f,0f);
        

        this.transform.DOLocalMoveX(0, 0.7f).OnComplete(()=> {
            OnShowEndCall();
            // The recipe panel is hidden only after the slide ends, so it stays visible behind the
            // panel while it moves.
            UIManager.Instance.Hide("Panel_Recipe");
        });
    }

    protected override void closeTween()
    {
        // The recipe panel is reshown with OpenActType 1 before this panel starts sliding out.
        UIManager.Instance.Show("Panel_Recipe", new OpenParam { OpenActType = 1});
        this.transform.DOLocalMoveX(Screen.width, 0.4f).OnComplete(()=> {
            OnCloseCall();
        });
    }

    public override void Open(OpenParam openParam = null)
    {
        base.Open(openParam);
        // OpenActTp keeps its previous value unless a positive type is passed.
        if (openParam != null && openParam.OpenActType > 0)
        {
            OpenActTp = openParam.OpenActType;
        }

        // openParam is dereferenced here, so Open needs a non-null parameter.
        view.SetData(openParam.recipe);
    }

    protected override void OnCloseCall()
    {
        base.OnCloseCall();
    }
    protected override void OnDisable()
    {
        base.OnDisable();

        view.ClearDisplay();
        view.RemoveListeners();

    }
}
