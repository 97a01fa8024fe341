/*
 * Steps through a chain of break-level dialogs for one character, then hands off to the
 * skill-selection panel. Open stores the dialog and the character, then calls ShowDialog, which
 * renders a DialogItem and records its Next link. The button calls Close. If a next dialog is
 * pending, the panel disposes its subscriptions and reopens itself on that dialog after 0.1
 * seconds. Once the chain ends, it closes for real and shows BreakSkillSelectPanel with the same
 * character.
 */
using DG.Tweening;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.ViewModels;
using ZalreRenPanel.RoleInfoPage;

namespace ZalreRenPanel
{
    public class BreakLvEventPanel : BasePanel
    {
        public static string Name = "Panel_BreakLvEvent";

        public Image Pic;
        public Text TextView;
        public Button Btn;

        private DialogBase currDialog;
        private DialogBase nextDialog;
        private PlayerCharacterItem currCharacter;   

        public override void AddListeners()
        {
            base.AddListeners();
            Listeners += Btn.AsRexListener().Subscribe(_ =>
            {
                Close();
            });
        }

        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);
            // A missing dialog or character closes the panel at once; because Close checks
            // nextDialog, this still opens the skill-select panel when no next dialog is pending.
            if(openParam == null || openParam.dialogBase == null || openParam.characterItem == null )
            {
                Close();
                return;
            }

            currDialog = openParam.dialogBase;
            currCharacter = openParam.characterItem;
            
            ShowDialog();
        }

        public override void Close()
        {
            if(nextDialog == null)
            {
                base.Close();
                UIManager.Instance.Show(BreakSkillSelectPanel.Name, new OpenParam() { characterItem = currCharacter });
                return;
            }

            // The delayed call opens this same panel again instead of closing it, and it disposes
            // Listeners first so the current subscriptions are dropped before Open runs.
            DOVirtual.DelayedCall(0.1f, () =>
            {
                Listeners?.Dispose();
                Open(new OpenParam() { dialogBase = nextDialog, characterItem = currCharacter });
            });
        }

        private void ShowDialog()
        {
            if(currDialog is DialogItem info)
            {
                ShowView(info.Info);
                // Recorded here so that the next click on Btn decides between advancing and
                // finishing.
                nextDialog = info.Next;
            }
            else
            {
                Debug.LogWarning($"未处理对话类型{currDialog.GetType()}");
            }
        }

        private void ShowView(DialogInfo info)
        {
            TextView.text = info.Text;
            // With no picture path the previous sprite stays; the load is asynchronous, and a null
            // sprite from it also leaves Pic unchanged.
            if(info.Pic != null && info.Pic.Length > 0 )
            {
                ResHelper.LoadAssetAsyncSprite(info.Pic, (sp) =>
                {
                    if(sp != null)
                    {
                        Pic.sprite = sp;
                    }
                });
            }
        }
    }
}
