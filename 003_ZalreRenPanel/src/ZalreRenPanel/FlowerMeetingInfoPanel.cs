/*
 * Fills a character detail panel for the PlayerCharacterItem passed in OpenParam, and closes at
 * once if there is none. For each value of DateCharacterInfoType it checks the character's
 * UnLockInfo. Unlocked entries take their text from the config-side DateCharacterExInfo. Locked
 * ones fall back to the base name, a shape icon or a fixed placeholder string. The four text parts
 * are then joined into InfoTxt.
 */
using UnityEngine;
using UnityEngine.UI;
using EnumsNET;
using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.ClientHelper;
namespace ZalreRenPanel
{
    public class FlowerMeetingInfoPanel : BasePanel
    {
        public static string Name = "Panel_FlowerMeetingInfo";

        public Image Icon;
        public Text NameTxt;
        public Text InfoTxt;

        PlayerCharacterItem currCharacterItem;

        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);
            currCharacterItem = openParam == null ? null : openParam.characterItem;
            if (currCharacterItem == null)
            {
                Close();
                return;
            }

            UpdateInfo();
        }


        public override void Close()
        {
            base.Close();
        }

        void UpdateInfo()
        {
            // Both the player-side extra data and the config-side extra data must have the
            // expected types; otherwise the method returns and the text fields keep whatever they
            // showed before.
            PlayerDateCharacterItem dateChar = currCharacterItem.ExInfo as PlayerDateCharacterItem;
            DateCharacterExInfo exInfo = currCharacterItem.GetInfoObject()?.ExInfo as DateCharacterExInfo;
            if (dateChar== null|| exInfo==null)
            {
                return;
            }
            string subStr = "";
            string storyStr = "";
            string likeStr = "";
            string giftStr = "";
            // Iterates every enum value, so a value with no case here falls to default and is
            // ignored.
            foreach (DateCharacterInfoType infoType in Enums.GetValues<DateCharacterInfoType>())
            {
                switch (infoType)
                {
                    case DateCharacterInfoType.Name:
                        // A locked name still shows something: the base info name instead of the
                        // config name.
                        NameTxt.text = dateChar.UnLockInfo.Contains(infoType)? exInfo.Info.Name : currCharacterItem.GetInfoObject().BaseInfo.Name;
                        break;
                    case DateCharacterInfoType.Subordinate:
                        subStr = dateChar.UnLockInfo.Contains(infoType) ? exInfo.Info.Subordinate : "未解锁";
                        break;
                    case DateCharacterInfoType.Appearance:
                        // When locked, the icon comes from the character's shape for
                        // RoleShapeLocationType.LS01; if GetDynamicAttr returns null, the name
                        // passed to SetSprite is null.
                        string iconName = dateChar.UnLockInfo.Contains(infoType) ?
                            exInfo.Info.Appearance : 
                            Data.GetDynamicAttr(currCharacterItem)?.GetRoleShapeObject().GetIconName(RoleShapeLocationType.LS01);
                        TextureLoadHelper.SetSprite(Icon, iconName, true);
                        break;
                    case DateCharacterInfoType.Story:
                        storyStr = dateChar.UnLockInfo.Contains(infoType) ? exInfo.Info.Story : "未解锁";
                        break;
                    case DateCharacterInfoType.Like:
                        likeStr = dateChar.UnLockInfo.Contains(infoType) ? exInfo.Info.Like : "未解锁";
                        break;
                    case DateCharacterInfoType.Gift:
                        giftStr = dateChar.UnLockInfo.Contains(infoType) ? exInfo.Info.Gift : "未解锁";
                        break;
                    default:
                        break;
                }
            }

            // The four parts are set inside the loop above, and any part whose case never ran
            // keeps its empty initial value.
            InfoTxt.text = "生平:" + storyStr + "\n喜好:" + likeStr + "\n从属:" + subStr + "\n定情之物:" + giftStr;
            // Turns literal backslash-n pairs inside the config text into real line breaks; the
            // separators added on the line above are already real newlines.
            InfoTxt.text= InfoTxt.text.Replace(@"\n", "\n");
        }
    }
}
