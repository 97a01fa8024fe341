using System.Collections.Generic;
using Melvitor.EntitySystem.Networking;

namespace Melvitor.EntitySystem.Dispatching
{
    /// <summary>
    /// Filter User and Entity relationships
    /// 筛选用户与实体的关系
    /// </summary>
    public interface IUserEntityFilter
    {   
        /// <summary>
        /// Gets whether the user is affected by the entity
        /// <para>获取该实体是否会影响用户</para> 
        /// </summary>
        bool GetUserIsAffected(NetworkEntity userEntity, NetworkEntity entity, UserEntityFilterIntent intent);

        /// <summary>
        /// Gets affected users by the entity
        /// <para>获取实体影响的用户</para> 
        /// </summary>
        IEnumerable<NetworkEntity> GetAffectedUsers(NetworkEntity entity, UserEntityFilterIntent intent);

        /// <summary>
        /// Gets affected entities by the user
        /// <para>获取用户已影响的实体</para> 
        /// </summary>
        IEnumerable<NetworkEntity> GetAffectedEntities(NetworkEntity user, IEnumerable<NetworkEntity> entities, UserEntityFilterIntent intent);
    }

    /// <summary>
    /// The purpose of the user is some influence relationship
    /// </summary>
    public enum UserEntityFilterIntent
    {
        /// <summary>
        /// Synchronize use only
        /// </summary>
        EntitySync,

        /// <summary>
        /// Simulate use
        /// </summary>
        Simulation,
    }
}
