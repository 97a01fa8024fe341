using Melvitor.EntitySystem.Networking;

namespace Melvitor.EntitySystem.Client;

/// <summary>
/// 客户端实体管理器接口。
/// </summary>
public interface IClientEntityManager : INetworkEntityManager
{
    /// <summary>
    /// 客户端实体配置
    /// </summary>
    ClientEntityModel ClientModel { get; }

    /// <summary>
    /// 本地用户可用Id。
    /// </summary>
    string LocalUserId { get; }
}
