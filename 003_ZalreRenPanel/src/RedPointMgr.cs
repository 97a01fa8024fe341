/*
 * Keeps the latest red-point values pushed in batches, keyed both by RedPointType and by raw int,
 * and sends clear requests through the global CoreModelSender. A value of 0 or an absent key reads
 * as off. The clear methods only send requests and change neither dictionary.
 */
using System.Collections.Generic;
using ZalreRen.Models.CoreModels;

public class RedPointMgr
{
    // 红点事件开启关闭数据
    public Dictionary<RedPointType, int> m_redPointDict = new Dictionary<RedPointType, int>();

    // 红点事件开启关闭数据
    public Dictionary<int, int> m_redPointIntDict = new Dictionary<int, int>();

    /// <summary>
    /// 批量增删改红点数据
    /// </summary>
    /// <param name="changedPointDatas"></param>
    public void AddPoints(List<Int2> changedPointDatas)
    {
        foreach (var changedData in changedPointDatas)
        {
            // Both dictionaries get the same value for the same key, so typed and int lookups
            // agree; a later entry with the same U overwrites an earlier one, and a value of 0 is
            // stored, not removed.
            m_redPointDict[(RedPointType)changedData.U] = changedData.V;
            m_redPointIntDict[changedData.U] = changedData.V;
        }
    }

    #region 开启消息红点         

    // 获取指定类型的开启消息红点开启状态
    public bool GetOpenPointStateByInt(int openType)
    {
        int count = 0;
        // A missing key leaves count at 0, so an unknown type reads as off.
        m_redPointIntDict.TryGetValue(openType,out count);
        return (count != 0);
    }

    // 获取指定类型的开启消息红点开启状态
    public bool GetOpenPointState(RedPointType openType)
    {
        int count = 0;
        m_redPointDict.TryGetValue(openType, out count);
        return (count != 0);
    }

    // 获取指定类型的开启消息红点开启状态(int)
    public int GetOpenPointStateInt(RedPointType openType)
    {
        int count = 0;
        m_redPointDict.TryGetValue(openType, out count);
        return count;
    }

    // 发送清除消息红点
    public void SendClearRedPointState(int openType)
    {
        var sendReq = new ClearRedPoint()
        {
            ClearRedPointType = openType,
        };

        Melvitor.Rex.Mapping.RexMapper.Global.Get<ZalreRen.Models.CoreModels.CoreModelSender>().SendClearRedPoint(sendReq,Melvitor.Networking.NetworkDeliveryMethods.Default, 1);
    }

    // 发送清除所有消息红点
    public void SendAllClearRedPointState()
    {
        var coreModelSender = Melvitor.Rex.Mapping.RexMapper.Global.Get<ZalreRen.Models.CoreModels.CoreModelSender>();
        // Covers only keys already received through AddPoints, sending one request per key.
        var all = m_redPointIntDict.Keys;
        foreach (var openType in all)
        {
            var sendReq = new ClearRedPoint()
            {
                ClearRedPointType = openType,
            };
            coreModelSender.SendClearRedPoint(sendReq, Melvitor.Networking.NetworkDeliveryMethods.Default, 1);
        }     
    }

    #endregion
}
