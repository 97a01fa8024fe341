/*
 * Shows the title, icon and hyperlinked description for a skill level, and opens a skill-type tip
 * panel when a link is clicked. SetLvTitle removes the description's old click handlers, applies
 * the stored QImg visibility, fills the text and sprite, and then registers the handlers again.
 * ShowQimg records whether QImg is shown, so later calls to SetLvTitle keep that choice.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Models.AttributeModel;
using ZalreRen.ClientHelper;
using ZalreRen;
using ZalreRen.Models.BattleModels;
using ZalreRen.Helpers;
using Melvitor;

namespace ZalreRenPanel.RoleInfoPage
{
    public class SkillUpTipView : MonoBehaviour
    {
        public Text LvIconTxt;
        public Image TitleImg;
        public Image QImg;
        public HyperlinkText DescTxt;

        /// <summary>
        /// Group 1 captures the href value, which runs up to whitespace, a newline or '&gt;', and
        /// group 2 captures the link text, across lines because of Singleline.
        /// </summary>
        protected static readonly Regex s_HrefRegex =
     new Regex(@"<a href=([^>\n\s]+)>(.*?)(</a>)",
         RegexOptions.Singleline);

        private bool isShowQImg = false;

        /// <summary>
        /// 超链接点击
        /// </summary>
        protected System.Action<string> HyperlinkCallBack;
        protected void OnHyperlinkTextInfo(string info)
        {
            // Each anchor in the clicked info raises the callback once with its href value. For
            // example, "<a href=fire>Fire</a>" yields "fire".
            foreach (Match match in s_HrefRegex.Matches(info))
            {
                var group = match.Groups[1];
                HyperlinkCallBack(group.Value);
            }
        }

        private void AddListeners()
        {
            // The callback is cleared before the click handler is registered and assigned again
            // afterwards, so it always ends up holding a single handler that opens
            // SkillTypeTipsPanel with the clicked key.
            HyperlinkCallBack = null;
            DescTxt.raycastTarget = true;
            // Links are drawn in red and matched with the same anchor pattern, and underline
            // material tags are passed in as a second pattern.
            DescTxt.AddOnClick(OnHyperlinkTextInfo,
                Color.red,
            @"<a href=([^>\n\s]+)>(.*?)(</a>)",
            @"<material=underline>(.*?)</material>");

            HyperlinkCallBack = key =>
            {
                UIManager.Instance.Show(SkillTypeTipsPanel.Name, new OpenParam() { keyStr = key });
            };
        }

        private void RemoveListeners()
        {
            DescTxt.RemoveListeners();
        }
        public void SetLvTitle(string title, string desc, string TitleImgKey)
        {
            // Old listeners are removed before the text changes and added again afterwards, so
            // repeated calls do not pile up click handlers.
            RemoveListeners();
            QImg.gameObject.SetActive(isShowQImg);
            LvIconTxt.text = title;
            TextureLoadHelper.SetSprite(TitleImg, TitleImgKey, false);
            DescTxt.text = StringHelper.GetRyanTextLine(desc);
            AddListeners();
        }

        public void ShowQimg(bool b, string ImgKey = "")
        {
            isShowQImg = b;
            if (QImg != null)
            {
                QImg.gameObject.SetActive(isShowQImg);
            }
            // The sprite is loaded only when QImg is shown and a key is given. Otherwise the
            // previous sprite stays in place.
            if (isShowQImg && !string.IsNullOrEmpty(ImgKey))
            {
                TextureLoadHelper.SetSprite(QImg, ImgKey, true);
            }
        }
    }
}
