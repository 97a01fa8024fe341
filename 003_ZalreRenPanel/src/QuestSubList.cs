/*
 * Lists the quests of one category as pooled buttons, skipping quests whose reward has already
 * been claimed. Clicking a button invokes Rexes.SelectQuestInfo with that quest. Every
 * SelectQuestInfo event restyles the buttons so the chosen one uses the Show sprite. Opening
 * through IsOpen rebuilds the list, while closing only hides it.
 */
using System.Collections.Generic;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Models.QuestModels;
using Melvitor.Rex;
public class QuestSubList : ViewBehaviour<List<PlayerQuest>>
{
    /// <summary>
    /// Holds the buttons built on the last refresh, in the same order as the unclaimed quests in
    /// DisplayedData.
    /// </summary>
    List<Button> buttons = new List<Button>();

    public Transform ButtonList;
    public GameObject Button;
    public Sprite Default;
    public Sprite Show;
    public string DefaultColor;
    public string ShowColor;

    /// <summary>
    /// This property has only a setter. Setting it to true shows the object and rebuilds the
    /// buttons from the current DisplayedData.
    /// </summary>
    public bool IsOpen
    {
        set
        {
            gameObject.SetActive(value);
            if (value)
            {
                UpdateDisplay();
            }
        }
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        ClearItemList();
        
        // The buttons are recycled first, and then the old click and selection subscriptions are
        // disposed before new ones are made.
        Listeners?.Dispose();
        foreach (var playerQuest in DisplayedData)
        {
            if (playerQuest.IsGetReward)
                continue;
            var o = ObjectPool.GetInstance().GetObj("QuestItemButton", Button);
            var buttonScript = o.GetComponent<Button>();
            buttons.Add(buttonScript);
            o.transform.SetParent(ButtonList, false);
            buttonScript.GetComponentInChildren<Text>().text = playerQuest.GetQuestObject()?.Title;
            Listeners += buttonScript.AsRexListener().Subscribe((_) =>
            {
                Rexes.SelectQuestInfo.Invoke(playerQuest);
            });
            // This subscription is added inside the loop, so there is one per shown quest, and
            // each calls UpdateButtonsState with the selected quest.
            Listeners += Rexes.SelectQuestInfo.AsRexListener().Subscribe((o) =>
            {
                UpdateButtonsState(o.Arg1);
            });
        }
    }

    void UpdateButtonsState(PlayerQuest quest)
    {
        // The index is taken among the unclaimed quests, matching the button order; a quest not
        // shown gives -1 and no button is highlighted.
        int index = DisplayedData.FindAll(q => !q.IsGetReward).IndexOf(quest);
        // Only the selected button's text colour is set here. Other buttons get the Default sprite
        // but keep whatever text colour they already had.
        var buttonsCount = buttons.Count;
        for (var i = 0; i < buttonsCount; i++)
        {
            if (i == index)
            {
                buttons[i].image.sprite = Show;
                Color col;
                ColorUtility.TryParseHtmlString("#3a3f3d", out col);
                buttons[i].GetComponentInChildren<Text>().color = col;
            }
            else
            {
                buttons[i].image.sprite = Default;
            }
        }
    }

    /// <summary>
    /// Walks backwards and returns each button to the "QuestItemButton" pool. Buttons still under
    /// ButtonList are moved under this object.
    /// </summary>
    private void ClearItemList()
    {
        //遍历删除
        for (int i = buttons.Count - 1; i >= 0; i--)
        {
            var button = buttons[i];
            ObjectPool.GetInstance().RecycleObj(button.gameObject, "QuestItemButton");
            buttons.Remove(button);

            if (button.transform.IsChildOf(ButtonList))
            {
                button.transform.SetParent(transform, false);
            }
        }
    }
}
