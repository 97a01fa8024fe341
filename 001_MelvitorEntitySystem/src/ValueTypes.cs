using System;

namespace Melvitor.EntitySystem
{
    /// <summary>
    /// Decides which side may set a value. The client filter treats unknown modes like Handler.
    /// </summary>
    public enum ValueHandleModes
    {
        /// <summary>
        /// 服务端绕过同步，客户端设置只能在本地运行。
        /// </summary>
        Bypass,
        /// <summary>
        /// 设置值在服务端执行。
        /// </summary>
        Server,
        /// <summary>
        /// 设置值在拥有者客户端执行。
        /// </summary>
        Handler,
        /// <summary>
        /// 设置值在服务器或拥有者客户端执行，自行判定。
        /// </summary>
        ServerOrHandler,
        /// <summary>
        /// 设置值在所有客户端执行。
        /// </summary>
        Shared,
    }

    public enum ValueSyncModes
    {
        /// <summary>
        /// 不会同步。
        /// </summary>
        None,
        /// <summary>
        /// 发生时同步一次。
        /// </summary>
        Trigger,
        /// <summary>
        /// 发生时并且数据发生变化时同步一次。
        /// </summary>
        Event,
        /// <summary>
        /// 属性值发生改变时同步一次。
        /// </summary>
        ChangedEvent,
        /// <summary>
        /// 按帧同步。
        /// </summary>
        Frame,
        /// <summary>
        /// 当环境帧发生改变时，属性发生变化时，在下一帧同步一次。
        /// </summary>
        ChangedFrame,
        /// <summary>
        /// 按照时间同步。
        /// </summary>
        TimeSpan,
        /// <summary>
        /// 当环境帧发生改变时，属性发生变化时，按照时间同步。
        /// </summary>
        ChangedTimeSpan,
        /// <summary>
        /// 周期进行同步。
        /// </summary>
        Periodic,
        /// <summary>
        /// 当环境帧发生改变时，属性发生变化时，周期进行同步。
        /// </summary>
        ChangedPeriodic
    }

    /// <summary>
    /// Bypass defers to the entity's owner predict mode.
    /// </summary>
    public enum ValuePredictModes
    {
        /// <summary>
        /// 跟随实体设定。
        /// </summary>
        Bypass,
        /// <summary>
        /// 可预测，允许预测设置。
        /// </summary>
        Predictable,
        /// <summary>
        /// 禁止预测设置。
        /// </summary>
        NotPredictable,
    }

    /// <summary>
    /// 设置数值意图
    /// </summary>
    public enum SetValueIntent
    {
        /// <summary>
        /// 一般设置。
        /// </summary>
        Normal,
        /// <summary>
        /// 启动时设置。
        /// </summary>
        Started,
        /// <summary>
        /// 停止时设置。
        /// </summary>
        Stopped,
        /// <summary>
        /// 上传。
        /// </summary>
        Upload,
        /// <summary>
        /// 下载，将会绕过大部分权限检查。
        /// </summary>
        Download,
        /// <summary>
        /// 回滚预测。
        /// </summary>
        Recover,
        /// <summary>
        /// 广播。
        /// </summary>
        Broadcast,
    }

    /// <summary>
    /// What kind of change happened to a component value.
    /// </summary>
    public enum ValueChangeModes
    {
        Add,
        Remove,
        Replace,
    }
}
