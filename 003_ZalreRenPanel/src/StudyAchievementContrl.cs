/*
 * Looks up table entries for one GroupId: its place data and its progress stages. Init must run
 * after GroupId is set and before GetInfo, which searches the cached stage list.
 */
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.CoreModels;

public class StudyAchievementContrl
{
    public enum State { Start, Ing, End }

    public int GroupId;
    public StudyAchievementContrl.State StudyState;

    List<StudyAchievementPointInfo> infos;

    public void Init()
    {
        infos = DataStorage.GetObjects<StudyAchievementPointInfo>().Where(o => o.GroupId == GroupId).ToList();
    }

    // 获取当前的位置数据
    public StudyAchievementPlaceInfo GetPlace()
    {
        return DataStorage.GetObjects<StudyAchievementPlaceInfo>().Where(o => o.GroupId == GroupId).FirstOrDefault();
    }

    // 获取当前的参悟进度数据
    public StudyAchievementPointInfo GetInfo(int count)
    {
        // Both bounds are exclusive, so a stage with MinCost 10 and MaxCost 20 matches 11 to 19. A
        // count matching no stage yields null.
        return infos.Find(o => o.MinCost < count && count < o.MaxCost);
    }

    public int GetMaxNum()
    {
        return GetPlace().MaxCost;
    }
}
