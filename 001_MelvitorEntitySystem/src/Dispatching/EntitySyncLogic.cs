using Melvitor.Networking;
using System.Collections.Generic;

namespace Melvitor.EntitySystem.Dispatching
{
    /// <summary>
    /// 实体同步逻辑
    /// </summary>
    public abstract class EntitySyncLogic : EntityLogic
    {
        /// <summary>
        /// 销毁实体的索引代码
        /// </summary>
        public const int IndexCode_EntityDestroy = -1;

        /// <summary>
        /// 开始帧
        /// </summary>
        protected internal abstract void BeginFrame();

        /// <summary>
        /// 开始同步
        /// </summary>
        /// <param name="senderId">发送者的编号</param>
        /// <param name="method">方法</param>
        /// <param name="channel">通道</param>
        /// <param name="frameVersion">执行同步的帧版本</param>
        /// <param name="targetUserEntity">面向用户实体</param>
        protected internal abstract void BeginSync(long senderId, NetworkDeliveryMethods method, int channel, long frameVersion, Networking.NetworkEntity targetUserEntity);

        /// <summary>
        /// 创建实体
        /// </summary>
        /// <param name="entity">实体</param>
        protected internal abstract void CreateEntity(Networking.NetworkEntity entity);

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="component">组件</param>
        /// <param name="value">值</param>
        protected internal abstract void UpdateEntity(Networking.NetworkEntity entity, EntityComponent component, object value);

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="components">组件</param>
        protected internal abstract void UpdateEntity(Networking.NetworkEntity entity, IEnumerable<EntityComponent> components);

        /// <summary>
        /// 销毁实体
        /// </summary>
        /// <param name="entity">实体</param>
        protected internal abstract void DestroyEntity(Networking.NetworkEntity entity);

        /// <summary>
        /// 结束同步
        /// </summary>
        protected internal abstract void EndSync();

        /// <summary>
        /// 结束帧
        /// </summary>
        protected internal abstract void EndFrame();


        /// <summary>
        /// Sends the entity's current value for the component.
        /// </summary>
        internal void UpdateEntity(Networking.NetworkEntity entity, EntityComponent component)
        {
            UpdateEntity(entity, component, entity.GetValue(component));
        }
    }
}
