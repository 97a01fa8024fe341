using System;

namespace Melvitor.EntitySystem
{
    /// <summary>
    /// 值设置环境
    /// </summary>
    public class ValueContext
    {
        /// <summary>
        /// Indexed by intent value, so every intent must stay below 10.
        /// </summary>
        private static readonly ValueContext[] _intents = new ValueContext[10];

        /// <summary>
        /// 本地操作上下文
        /// </summary>
        public static readonly ValueContext Normal = new ValueContext(SetValueIntent.Normal);
        /// <summary>
        /// 实体建立时操作上下文
        /// </summary>
        public static readonly ValueContext Started = new ValueContext(SetValueIntent.Started);
        /// <summary>
        /// 实体停止时操作上下文
        /// </summary>
        public static readonly ValueContext Stopped = new ValueContext(SetValueIntent.Stopped);
        /// <summary>
        /// 上传数据操作上下文
        /// </summary>
        public static readonly ValueContext Upload = new ValueContext(SetValueIntent.Upload);
        /// <summary>
        /// 下载数据操作上下文
        /// </summary>
        public static readonly ValueContext Download = new ValueContext(SetValueIntent.Download);
        /// <summary>
        /// 恢复数据操作上下文
        /// </summary>
        public static readonly ValueContext Recover = new ValueContext(SetValueIntent.Recover);

        static ValueContext()
        {
            _intents[(int)SetValueIntent.Normal] = Normal;
            _intents[(int)SetValueIntent.Started] = Started;
            _intents[(int)SetValueIntent.Stopped] = Stopped;
            _intents[(int)SetValueIntent.Upload] = Upload;
            // Recover is registered as well, so FromIntent(Recover) returns it.
            _intents[(int)SetValueIntent.Recover] = Recover;
            _intents[(int)SetValueIntent.Download] = Download;
        }

        /// <summary>
        /// 远程触发
        /// </summary>
        public bool IsRemote { get; private set; }

        /// <summary>
        /// 操作意图
        /// </summary>
        public SetValueIntent Intent { get; private set; }

        /// <summary>
        /// 发送方用户 Id
        /// </summary>
        public virtual string SenderUserId => null;

        /// <summary>
        /// 发送方实体Id
        /// </summary>
        public virtual long SenderEntityId => 0;

        /// <summary>
        /// 延迟时间，从发起点计算
        /// </summary>
        public virtual TimeSpan Latency => TimeSpan.Zero;

        /// <inheritdoc/>
        /// <param name="intent"></param>
        public ValueContext(SetValueIntent intent)
        {
            Intent = intent;
            // Only Upload and Download count as remote; every other intent stays local.
            switch (intent)
            {
                case SetValueIntent.Upload:
                case SetValueIntent.Download:
                    IsRemote = true;
                    break;
            }
        }

        /// <summary>
        /// 获取指定类型的值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public virtual T GetValue<T>()
            where T : class
        {
            return null;
        }

        /// <summary>
        /// 获取指定类型的值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="baseEntity"></param>
        /// <returns></returns>
        public T GetValue<T>(Entity baseEntity)
            where T : class, new()
        {
            var value = GetValue<T>();
            if (value != null)
            {
                return value;
            }

            // Falls back to the entity's stored value when the context carries none of this type.
            return baseEntity.GetValue<T>();
        }

        /// <summary>
        /// 根据操作意图获取上下文
        /// </summary>
        /// <param name="intent"></param>
        /// <returns></returns>
        public static ValueContext FromIntent(SetValueIntent intent)
        {
            return _intents[(int)intent];
        }
    }
}
