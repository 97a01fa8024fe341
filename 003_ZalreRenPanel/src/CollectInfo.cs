/*
 * Map block components for collecting. CollectDropBlockInfo binds drop controls to a block.
 * CollectInfo holds the tool sprites used by the collect buttons, plus the material and remaining
 * count of a collect block. Both expose their extra block data by casting the base _ExInfo to
 * their own type. CollectInfo answers name, yield and reward queries with neutral values while no
 * material is set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using IxmeNo;
using Random = UnityEngine.Random;
using ZalreRen;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;

public class CollectDropBlockInfo : MonoMapBlockInfo
{
    /// <summary>
    /// 掉落格子绑定的掉落组件
    /// </summary>
    public List<DropContrl> drops;

    /// <summary>
    /// Null when the block's extra info is of another type.
    /// </summary>
    public MapBlockRewardItemExInfo ExInfo
    {
        get
        {
            return _ExInfo as MapBlockRewardItemExInfo;
        }
    }

}

/// <summary>
/// 采集格子信息
/// </summary>
public class CollectInfo : MonoMapBlockInfo
{
    public Sprite NoneSpr;
    public Sprite Hand;
    public Sprite Axe;
    public Sprite Hoe;
    public Sprite Pick;
    public Sprite Fishing;
    private MaterialInfo info;

    public MapBlockMaterialExInfo ExInfo
    {
        get
        {
            return _ExInfo as MapBlockMaterialExInfo;
        }
    }

    public MaterialInfo MaterialInfo => info;

    /// <summary>
    /// 获得材料副本
    /// </summary>
    /// <returns></returns>
    public MaterialInfo GetDefault()
    {
        // Builds a new instance with fixed default values on each call, so callers can change it
        // without affecting one another.
        return new MaterialInfo
        {
            Name = "default",
            MinCount = 1,
            MaxCount = 5,
            ResourcePath = "cheshi_cy01",
            GetNum = 1.2f,
        };
    }
    private int _CanCollect = 0;
    /// <summary>
    /// 可采集数量
    /// </summary>
    public int CanCollect
    {
        get
        {
            return _CanCollect;
        }
        // Setting a count of zero or below also calls OnCannotCollect.
        set
        {
            _CanCollect = value;
            if (value <= 0)
            {
                OnCannotCollect();
            }
        }
    }


    /// <summary>
    /// Goes through the CanCollect property, so a zero count runs its hook as well.
    /// </summary>
    public void SetData(MaterialInfo info, int count)
    {
        this.info = info;
        CanCollect = count;
    }

    public string Name
    {
        get
        {
            // Null while no material is set, in which case GetNum below gives 0.
            return info?.Name;
        }
    }

    public float GetNum
    {
        get
        {
            return info?.GetNum ?? 0;
        }
    }

    /// <summary>
    /// 不可采集时
    /// </summary>
    private void OnCannotCollect()
    {

    }

    /// <summary>
    /// 是否有工具的奖励
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public bool HasReward(CollectActionType type)
    {
        // With no material set, no tool has a reward.
        if (info == null)
        {
            return false;
        }
        return info.ActionRewards.HasReward(type);
    }
    /// <summary>
    /// 是否有工具的奖励
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public bool HasReward(int index)
    {
        // Casts without a range check, so an index matching no enum member is passed on as is.
        return HasReward((CollectActionType)index);
    }
}
