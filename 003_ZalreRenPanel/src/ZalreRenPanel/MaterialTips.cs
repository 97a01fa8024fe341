/*
 * Fills an ItemTipsPanel from a MaterialInfo and opens only when the parameter carries one. The
 * use and delete buttons are hidden. Title, description and a fixed type label are set at once,
 * while the icon and quality background load asynchronously.
 */
using DG.Tweening;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

namespace ZalreRenPanel
{
    public class MaterialTips : ItemTipsPanel
    {
        public static string PanelName = "Panel_MaterialTips";

        protected override void Start()
        {
            base.Start();
            // NAME is set after base.Start runs, so this value replaces anything the base
            // assigned.
            NAME = PanelName;
        }

        public override void Open(OpenParam openParam)
        {
            var info = openParam.obj as MaterialInfo;
            // Any other object leaves the panel unopened, because base.Open is never reached.
            if (info != null)
            {
                base.Open(openParam);
                if (bg!=null)
                {
                    ShowTween();
                }
                useBtn.gameObject.SetActive(false);
                delBtn.gameObject.SetActive(false);
                SetMaterial(info);
            }
        }

        public void SetMaterial(MaterialInfo info)
        {
            // Both sprites arrive through callbacks, so the text fields below are filled before
            // the images appear.
            ResHelper.GetMaterial(info.ResourcePath, (Sprite Result) =>
            {
                iconImg.sprite = Result;
            });
            ResHelper.LoadAssetAsyncSprite(ResHelper.GetItemQualityBgResPath(info.Quality), (Sprite sp) =>
            {
                qualityImg.sprite = sp;
            });
            title.text = info.Name;
            type.text = "类型:植物";
            num.text = "";
            desc.text = info.Desc;

        }
    }
}
