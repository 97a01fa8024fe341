/*
 * Describes one row of the quest menu by its group and sort id. The constructor fixes ItemType
 * once: ListToggle when a main menu entry exists for the pair, QuestItem when a quest menu entry
 * exists for its quest key, and None otherwise. MenuInfo, QuestInfo and QuestKey are not cached;
 * each access repeats the lookup through the global DataManager.
 */
using System.Collections.Generic;
using Melvitor.Rex.Mapping;
using ZalreRen;
using ZalreRen.Models.QuestModels;

public class QuestMenuItemVO
{
    private int _group;
    private int _sorId;

    private QuestMenuItemType _type = QuestMenuItemType.ListToggle;

    public QuestMenuItemType ItemType => _type;

    public DataManager GlobalData => RexMapper.Global.Get<DataManager>();

    // ListToggle Type
    public MainQuestMenuInfo MenuInfo => GlobalData.Task.GetMainQuestMenuInfo(_group, _sorId);

    // QuestItem Type
    public QuestMenuInfo QuestInfo => GlobalData.Task.GetQuestMenuInfo(QuestKey);
    public string QuestKey => GlobalData.Task.GetMenuGroupQuestId(_group, _sorId);

    public QuestMenuItemVO(int group, int sortId)
    {
        _group = group;
        _sorId = sortId;

        if (MenuInfo != null)
        {
            _type = QuestMenuItemType.ListToggle;
        }
        else if(QuestInfo != null)
        {
            _type = QuestMenuItemType.QuestItem;
        }
        else
        {
            _type = QuestMenuItemType.None;
        }
    }

    /// <summary>
    /// Returns null unless this is a ListToggle with menu info. Otherwise it lists the quest id for
    /// each sort id in the header's list, in that order. For group 2 it keeps only quests whose
    /// state is not 0.
    /// </summary>
    public List<string> GetMainQuestMenuQuests()
    {
        if(ItemType != QuestMenuItemType.ListToggle || MenuInfo == null)
        {
            return null;
        }

        List<string> questKeys = new List<string>();

        int listId = MenuInfo.ListId;
        var sortIds = GlobalData.Task.GetMainMenuListSortIds(listId);

        for (int i= 0; i < sortIds.Count; i++)
        {
            questKeys.Add(GlobalData.Task.GetMenuListQuestId(listId, sortIds[i]));
        }

        if (_group == 2)
        {
            questKeys = questKeys.FindAll(o => GlobalData.Task.GetQuestState(o) != 0);
        }

        return questKeys;
    }

    public bool IsThis(int group, int sort)
    {
        return _group == group && _sorId == sort;
    }
}
