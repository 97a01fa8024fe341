/*
 * Shows a short "recipe gained" tip. AddListeners subscribes to the refine-recipe stream. Each id
 * that resolves to a RecipeInfo writes its name into GetTalent and runs ShowRecipeAction, which
 * scales Obj up over half a second, waits three seconds and snaps it back to zero. Init and
 * ResetView both collapse Obj to zero scale, and ResetView also hides the whole object, so the tip
 * stays hidden until a recipe id arrives.
 */
using DG.Tweening;
using Melvitor;
using Melvitor.Rex;
using Melvitor.UnityRex;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.Models;
using ZalreRen.Models.RecipeModel;
using ZalreRen.Refine;

public class RecipeTips : RexBehaviour
{
    public Text CurTalent;
    public Text GetTalent;
    public GameObject Obj;
    private bool isInit = false;
    private Vector3 InitPos;

    public void AddListeners()
    {
        Listeners += Rexes.UpdateRefineRecipe.AsRexListener().Subscribe(p =>
        {
            SetRecipe(p);
        });

        ResetView();
    }

    public void RemoveListeners()
    {
        if (Listeners != null)
        {
            Listeners.Dispose();
        }
        ResetView();
    }

    private DataManager _data;
    public DataManager Data
    {
        get
        {
            if (_data == null)
            {
                _data = Get<DataManager>();
            }
            return _data;
        }
    }

    private void Start()
    {
        Init();
    }
    private void Init()
    {
        if (isInit)
        {
            return;
        }
        // A zero-duration tween sets the scale to zero at once, which keeps Obj invisible until
        // ShowRecipeAction grows it.
        Obj.transform.DOScale(0f,0f);
        isInit = true;
    }

    private void SetRecipe(string recipeId)
    {
        RecipeInfo data = DataStorage.GetObject<RecipeInfo>(recipeId);
        if (data != null)
        {
            GetTalent.text = "获得<color=#329128>" + data.Name + "</color>";
            gameObject.SetActive(true);
            // SetActive(true) alone is not enough: a coroutine can only start when the object is
            // active in the hierarchy, so with an inactive parent the animation is skipped.
            if (gameObject.activeInHierarchy)
            {
                QueuedAction.Do(() =>
                {
                    StartCoroutine("ShowRecipeAction");
                });
            }
        }
    }
    
    IEnumerator ShowRecipeAction()
    {
        // Kills any running scale tween, so a new recipe restarts the grow instead of competing
        // with an earlier tween.
        Obj.transform.DOKill();
        gameObject.SetActive(true);
        Obj.transform.DOScale(1f, 0.5f);
        yield return new WaitForSeconds(3f);
        Obj.transform.DOScale(0f, 0f);
        yield return null;
    }

    private void ResetView()
    {
        Obj.transform.DOKill();
        Obj.transform.DOScale(0f, 0f);
        gameObject.SetActive(false);
    }
}
