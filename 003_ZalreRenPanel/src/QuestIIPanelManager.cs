/*
 * Holds the quest panel's current selection: a quest id and a menu entry. Each setter stores the
 * value first and then invokes its global Rex action with a new Future, even when the value has
 * not changed, so a listener that reads the property sees the new value. SelectMenuHeight is
 * exposed but not invoked here.
 */
using Melvitor;
using Melvitor.Rex;
using UnityEngine;
using ZalreRen;
using ZalreRen.Models.QuestModels;

public class QuestIIPanelManager
{
    string _selectQuest = "";

    public RexAction<Future<EmptyResult>> SelectQuestChange => Rexes.QuestIIPanelSelectQuestChange;

    /// <summary>
    /// 当前选中的任务ID
    /// </summary>
    public string SelectQuest
    {
        get => _selectQuest;
        set
        {
            _selectQuest = value;
            SelectQuestChange.Invoke(new Future<EmptyResult>());
        }
    }

    QuestMenuItemVO _selectMenuVO;

    public RexAction<Future<EmptyResult>> SelectMenuVOChange => Rexes.QuestIIPanelSelectMenuVoChange;
    public RexAction<Future<EmptyResult>> SelectMenuHeight => Rexes.QuestIIPanelSelectMenuHeight;

    /// <summary>
    /// 当前选中的目录值
    /// </summary>
    public QuestMenuItemVO SelectMenuVO
    {
        get => _selectMenuVO;
        set
        {
            _selectMenuVO = value;
            SelectMenuVOChange.Invoke(new Future<EmptyResult>());
        }
    }

    public CellQuestItemManager ItemManager;
}
