/*
 * Inspector settings for one monster spawn point: the battle instance ID, the light level, and the
 * conditions under which it appears or never appears. MapConfigObj.AddMonsterLocation copies these
 * settings.
 */
using Melvitor;
using UnityEngine;
using ZalreRen;
using IxmeNo;

public class MapMonsterConfig : MonoBehaviour
{
    [InspectorShow("战斗副本ID")] public string Monster;
    [InspectorShow("灯光等级")] public string Light;
    [Header("出现条件")]
    public MapLimitInfoConfig ShowCondition;
    [Header("绝对不出现条件")]
    public MapLimitInfoConfig UnShowCondition;
}
