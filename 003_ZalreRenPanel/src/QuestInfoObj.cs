/*
 * Builds the text for one quest: a title with a type prefix and colours, the description, and one
 * line of condition text for each condition item. The conditions of an item are joined by commas.
 * Each condition adds its description, fills placeholders with names from linked config objects,
 * usually appends progress over ValueMax, and is wrapped in a colour tag: white while progress is
 * below ValueMax, green once it reaches it. ClearDisplay hides the object, and UpdateDisplay shows
 * it again once the quest config is found.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Melvitor.UnityRex;
using ZalreRen.Models.QuestModels;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.MonsterModel;
using ZalreRen.Models;

public class QuestInfoObj : ViewBehaviour<PlayerQuest>
{
    public Image TitleImg;
    public Text TitleTxt;
    public Text DescTxt;
    public Text ConditionTxt;

    /// <summary>
    /// Colour tag for a finished condition, filled by string.Format in AddTextColor.
    /// </summary>
    private string color1 = "<color=#62C252>{0}</color>";
    /// <summary>
    /// Colour tag for a condition that is still in progress.
    /// </summary>
    private string color2 = "<color=#FFFFFF>{0}</color>";

    public override void UpdateDisplay()
    {
        var data = DisplayedData.GetQuestObject();

        if (data == null)
        {
            //如果为空，则负责清除显示。
            ClearDisplay();
            return;
        }

        gameObject.SetActive(true);
        // SubName comes from the quest-type config and goes directly before the title, with no
        // separator.
        var title = GameConfigInfo.Default.QusetConstConfig.GetInfo(data.Type).SubName + data.Title;
        TitleTxt.text = title;
        // Task quests get an orange-toned title and image tint; every other type gets a yellow
        // title and a white image.
        TitleTxt.color = data.Type == QuestType.Task ? ColorHelper.HtmlToColor("#FFA362") : ColorHelper.HtmlToColor("#FDFF66");
        TitleImg.color = data.Type == QuestType.Task ? ColorHelper.HtmlToColor("#C67536") : Color.white;
        DescTxt.text = data.Desc;
        // Config text stores line breaks as a backslash followed by n; this turns them into real
        // line breaks.
        DescTxt.text = DescTxt.text.Replace(@"\n", "\n");
        string conStr = "";
        // Items are separated by real newlines, so each item makes one line of condition text.
        for (int index = 0; index < data.Items.Count; index++)
        {
            if (index > 0)
                conStr += "\n";

            QuestConditionItem item = data.Items[index];
            string str = "";
            // str builds up across the conditions of this item, so each AddTextColor call wraps
            // everything built so far, and later Replace calls also touch earlier conditions. With
            // two conditions, the first one's tag ends up nested inside the second's.
            foreach (var con in item.Conditions)
            {
                if (str.Length > 0)
                    str += ",";
                // Every branch reads progress by the item index, so all conditions of one item
                // show the same progress and colour. A condition of a type not listed here adds
                // only the separating comma.
                if (con is ConditionMoveTo)
                {
                    // Move and talk conditions show no progress numbers; only their colour tells
                    // whether they are done.
                    str += con.Desc;
                    str = AddTextColor(str, (int)DisplayedData.GetProgress(index), item.ValueMax);
                }
                else if (con is ConditionTalkToNpc)
                {
                    var c = (ConditionTalkToNpc)con;
                    str += con.Desc;
                    str = str.Replace("{TargetMap}", c.TargetNpc.GetTargetMapObject().Name);
                    str = str.Replace("{TargetNpc}", c.TargetNpc.GetNpcObject().BaseInfo.Name);
                    str = AddTextColor(str, (int)DisplayedData.GetProgress(index), item.ValueMax);
                }
                else if (con is ConditionUseItem)
                {
                    var c = (ConditionUseItem)con;
                    // Example: a description "Use {TargetItem}" with progress 2 and ValueMax 5
                    // becomes "Use <item name>: 2/5" in the white tag; at 5/5 it gets the green
                    // tag.
                    str += c.Desc + ": " + DisplayedData.GetProgress(index) + "/" + item.ValueMax;
                    str = str.Replace("{TargetItem}", c.GetTargetItemObject().Name);
                    str = AddTextColor(str, (int)DisplayedData.GetProgress(index), item.ValueMax);
                }
                else if (con is ConditionUnlockTalent)
                {
                    var c = (ConditionUnlockTalent)con;
                    str = str + c.Desc + ": " + DisplayedData.GetProgress(index) + "/" + item.ValueMax;
                    str = str.Replace("{TargetTalent}", c.GetTargetTalentObject().Name);
                    str = AddTextColor(str, (int)DisplayedData.GetProgress(index), item.ValueMax);
                }
                else if (con is ConditionCollect)
                {
                    var c = (ConditionCollect)con;
                    str = str + c.Desc + ": " + DisplayedData.GetProgress(index) + "/" + item.ValueMax;
                    str = str.Replace("{TargetMap}", c.GetTargetMapObject().Name);
                    str = str.Replace("{TargetCollect}", c.GetTargetCollectObject().Name);
                    str = AddTextColor(str, (int)DisplayedData.GetProgress(index), item.ValueMax);
                }
                else if (con is ConditionHuting)
                {
                    var c = (ConditionHuting)con;
                    str += c.Desc;
                    str = str.Replace("{TargetMap}", c.GetTargetMapObject().Name);
                    // The primary monster's name is used first; the second monster is used only
                    // when the first is missing, and if both are missing the placeholder stays.
                    if (c.GetTargetMonsterObject() != null)
                    {
                        str = str.Replace("{TargetMonster}", c.GetTargetMonsterObject().Name);
                    }
                    else if (c.GetTargetMonster2Object() != null)
                    {
                        str = str.Replace("{TargetMonster}", c.GetTargetMonster2Object().Name);
                    }

                    // Hunting, kill, reward, combo, quest-complete and city-level conditions put a
                    // space, not a colon, before the progress.
                    str = str + " " + DisplayedData.GetProgress(index) + "/" + item.ValueMax;
                    str = AddTextColor(str, (int)DisplayedData.GetProgress(index), item.ValueMax);
                }
                else if (con is ConditionKillMonster)
                {
                    var c = (ConditionKillMonster)con;
                    str += c.Desc;
                    str = str + " " + DisplayedData.GetProgress(index) + "/" + item.ValueMax;
                    str = AddTextColor(str, (int)DisplayedData.GetProgress(index), item.ValueMax);
                }
                else if (con is ConditionMonsterReward)
                {
                    var c = (ConditionMonsterReward)con;
                    str += c.Desc;
                    str = str + " " + DisplayedData.GetProgress(index) + "/" + item.ValueMax;
                    str = AddTextColor(str, (int)DisplayedData.GetProgress(index), item.ValueMax);
                }
                else if (con is ConditionCombo)
                {
                    var c = (ConditionCombo)con;
                    str += c.Desc;
                    str = str + " " + DisplayedData.GetProgress(index) + "/" + item.ValueMax;
                    str = AddTextColor(str, (int)DisplayedData.GetProgress(index), item.ValueMax);
                }
                else if (con is ConditionBugItem)
                {
                    var c = (ConditionBugItem)con;
                    str = str + c.Desc + ": " + DisplayedData.GetProgress(index) + "/" + item.ValueMax;
                    str = str.Replace("{TargetItem}", c.GetTargetItemObject().Name);
                    str = AddTextColor(str, (int)DisplayedData.GetProgress(index), item.ValueMax);
                }
                else if (con is ConditionSoldItem)
                {
                    var c = (ConditionSoldItem)con;
                    str = str + c.Desc + ": " + DisplayedData.GetProgress(index) + "/" + item.ValueMax;
                    str = str.Replace("{TargetItem}", c.GetTargetItemObject().Name);
                    str = AddTextColor(str, (int)DisplayedData.GetProgress(index), item.ValueMax);
                }
                else if (con is ConditionGetItem)
                {
                    var c = (ConditionGetItem)con;
                    str = str + c.Desc + ": " + DisplayedData.GetProgress(index) + "/" + item.ValueMax;
                    str = str.Replace("{TargetItem}", c.GetTargetItemObject().Name);
                    str = AddTextColor(str, (int)DisplayedData.GetProgress(index), item.ValueMax);
                }
                else if (con is ConditionGetItemType)
                {
                    var c = (ConditionGetItemType)con;
                    str = str + c.Desc + ": " + DisplayedData.GetProgress(index) + "/" + item.ValueMax;
                    // This type names no single target item, so its placeholder is simply removed.
                    str = str.Replace("{TargetItem}", "");
                    str = AddTextColor(str, (int)DisplayedData.GetProgress(index), item.ValueMax);
                }
                else if (con is ConditionKeyValue)
                {
                    var c = (ConditionKeyValue)con;
                    // No separator is added here, so the progress numbers follow the description
                    // directly.
                    str = str + c.Desc + DisplayedData.GetProgress(index) + "/" + item.ValueMax;
                    str = AddTextColor(str, (int)DisplayedData.GetProgress(index), item.ValueMax);
                }
                else if (con is ConditionCharacterLv)
                {
                    var c = (ConditionCharacterLv)con;
                    str = str + c.Desc + DisplayedData.GetProgress(index) + "/" + item.ValueMax;
                    str = AddTextColor(str, (int)DisplayedData.GetProgress(index), item.ValueMax);
                }
                else if (con is ConditionHaveItem)
                {
                    var c = (ConditionHaveItem)con;
                    str = str + c.Desc + ": " + DisplayedData.GetProgress(index) + "/" + item.ValueMax;
                    str = str.Replace("{TargetItem}", c.GetTargetItemObject().Name);
                    str = AddTextColor(str, (int)DisplayedData.GetProgress(index), item.ValueMax);
                }
                else if (con is ConditionQuestComplete)
                {
                    str += con.Desc;
                    str = str + " " + DisplayedData.GetProgress(index) + "/" + item.ValueMax;
                    str = AddTextColor(str, (int)DisplayedData.GetProgress(index), item.ValueMax);
                }
                else if (con is ConditionCityLv)
                {
                    str += con.Desc;
                    str = str + " " + DisplayedData.GetProgress(index) + "/" + item.ValueMax;
                    str = AddTextColor(str, (int)DisplayedData.GetProgress(index), item.ValueMax);
                }
            }

            conStr += str;
        }

        ConditionTxt.text = conStr;
        // The joined condition text gets the same escape conversion as the description.
        ConditionTxt.text = ConditionTxt.text.Replace(@"\n", "\n");
    }

    private string AddTextColor(string str, int min, int max)
    {
        // min is the current progress and max is the target; reaching or passing the target counts
        // as done.
        if (min < max)
        {
            return string.Format(color2, str);
        }

        return string.Format(color1, str);
    }

    public override void ClearDisplay()
    {
        base.ClearDisplay();
        // Hiding the object is how the display is cleared; UpdateDisplay makes it active again.
        gameObject.SetActive(false);
    }
}
