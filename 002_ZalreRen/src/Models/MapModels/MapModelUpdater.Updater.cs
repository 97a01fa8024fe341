/*
 * Nine NetworkUpdater subclasses, each bound to one message type through its generic argument and
 * naming itself with that type's full name in GetName. Execute receives the client, the request
 * object, the typed message and an INetworkInfo. CollectMapMaterialResultUpdater,
 * EnterPoisonCloudResultUpdater, GenMapResultUpdater and MakeMapRewardBlocksResultUpdater leave
 * Execute empty, so they run no code of their own when a message arrives. The five notify updaters
 * each fetch IZalreRenClient from RexMapper.Global and pass the message unchanged to the matching
 * DataCache update method. None of the classes keeps any state between calls.
 */
using Melvitor;
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using Melvitor.Rex;

namespace ZalreRen.Models.MapModels
{
    /// <summary>
    /// CollectMapMaterialResultUpdater。由工具自动生成，请勿手动修改。
    /// </summary>
    public class CollectMapMaterialResultUpdater : NetworkUpdater<CollectMapMaterialResult>
    {
        /// <summary>
        /// 获取请求处理器名称。
        /// </summary>
        /// <returns>名称</returns>
        protected override string GetName()
        {
            // typeof(...).FullName includes the namespace, so moving or renaming
            // CollectMapMaterialResult changes the name this updater reports; a nested type would
            // add a '+' separator to it.
            return typeof(CollectMapMaterialResult).FullName;
        }
        /// <summary>
        /// 执行接收处理。
        /// </summary>
        protected override void Execute(NetworkClient client, object request, CollectMapMaterialResult result, INetworkInfo info)
        {

        }
    }

    /// <summary>
    /// EnterPoisonCloudResultUpdater。由工具自动生成，请勿手动修改。
    /// </summary>
    public class EnterPoisonCloudResultUpdater : NetworkUpdater<EnterPoisonCloudResult>
    {
        /// <summary>
        /// 获取请求处理器名称。
        /// </summary>
        /// <returns>名称</returns>
        protected override string GetName()
        {
            // The name comes from typeof rather than a string literal, so it stays in step with
            // EnterPoisonCloudResult when that type is renamed.
            return typeof(EnterPoisonCloudResult).FullName;
        }
        /// <summary>
        /// 执行接收处理。
        /// </summary>
        protected override void Execute(NetworkClient client, object request, EnterPoisonCloudResult result, INetworkInfo info)
        {

        }
    }

    /// <summary>
    /// GenMapResultUpdater。由工具自动生成，请勿手动修改。
    /// </summary>
    public class GenMapResultUpdater : NetworkUpdater<GenMapResult>
    {
        /// <summary>
        /// 获取请求处理器名称。
        /// </summary>
        /// <returns>名称</returns>
        protected override string GetName()
        {
            // GenMapResultUpdater overrides only GetName and an empty Execute, so a received
            // GenMapResult triggers no code in this class.
            return typeof(GenMapResult).FullName;
        }
        /// <summary>
        /// 执行接收处理。
        /// </summary>
        protected override void Execute(NetworkClient client, object request, GenMapResult result, INetworkInfo info)
        {

        }
    }

    /// <summary>
    /// MakeMapRewardBlocksResultUpdater。由工具自动生成，请勿手动修改。
    /// </summary>
    public class MakeMapRewardBlocksResultUpdater : NetworkUpdater<MakeMapRewardBlocksResult>
    {
        /// <summary>
        /// 获取请求处理器名称。
        /// </summary>
        /// <returns>名称</returns>
        protected override string GetName()
        {
            return typeof(MakeMapRewardBlocksResult).FullName;
        }
        /// <summary>
        /// 执行接收处理。
        /// </summary>
        protected override void Execute(NetworkClient client, object request, MakeMapRewardBlocksResult result, INetworkInfo info)
        {

        }
    }

    /// <summary>
    /// MapBlockNotifyUpdater。由工具自动生成，请勿手动修改。
    /// </summary>
    public class MapBlockNotifyUpdater : NetworkUpdater<MapBlockNotify>
    {
        /// <summary>
        /// 获取请求处理器名称。
        /// </summary>
        /// <returns>名称</returns>
        protected override string GetName()
        {
            // Notify updaters report their names the same way; only their Execute bodies differ
            // from the result updaters above.
            return typeof(MapBlockNotify).FullName;
        }
        /// <summary>
        /// 执行接收处理。
        /// </summary>
        protected override void Execute(NetworkClient client, object request, MapBlockNotify result, INetworkInfo info)
        {
            // RexMapper.Global.Get looks up the registered IZalreRenClient. If it returns null, or
            // the client's DataCache is null, the null-conditional chain skips the update without
            // throwing and the notify is dropped. Otherwise the whole MapBlockNotify goes to
            // UpdateMapBlockNotify, and the client, request and info arguments are not used.
            RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateMapBlockNotify(result);
        }
    }

    /// <summary>
    /// MapBlocksNotifyUpdater。由工具自动生成，请勿手动修改。
    /// </summary>
    public class MapBlocksNotifyUpdater : NetworkUpdater<MapBlocksNotify>
    {
        /// <summary>
        /// 获取请求处理器名称。
        /// </summary>
        /// <returns>名称</returns>
        protected override string GetName()
        {
            return typeof(MapBlocksNotify).FullName;
        }
        /// <summary>
        /// 执行接收处理。
        /// </summary>
        protected override void Execute(NetworkClient client, object request, MapBlocksNotify result, INetworkInfo info)
        {
            // Forwards MapBlocksNotify to UpdateMapBlocksNotify and drops it, as
            // MapBlockNotifyUpdater does, when the client or the cache is missing.
            RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateMapBlocksNotify(result);
        }
    }

    /// <summary>
    /// MapBlocksRemoveNotifyUpdater。由工具自动生成，请勿手动修改。
    /// </summary>
    public class MapBlocksRemoveNotifyUpdater : NetworkUpdater<MapBlocksRemoveNotify>
    {
        /// <summary>
        /// 获取请求处理器名称。
        /// </summary>
        /// <returns>名称</returns>
        protected override string GetName()
        {
            return typeof(MapBlocksRemoveNotify).FullName;
        }
        /// <summary>
        /// 执行接收处理。
        /// </summary>
        protected override void Execute(NetworkClient client, object request, MapBlocksRemoveNotify result, INetworkInfo info)
        {
            // UpdateMapBlocksRemoveNotify receives the message as it is. No filtering or
            // validation happens here, so any checks are left to the DataCache method.
            RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateMapBlocksRemoveNotify(result);
        }
    }

    /// <summary>
    /// MapBlocksUpsertNotifyUpdater。由工具自动生成，请勿手动修改。
    /// </summary>
    public class MapBlocksUpsertNotifyUpdater : NetworkUpdater<MapBlocksUpsertNotify>
    {
        /// <summary>
        /// 获取请求处理器名称。
        /// </summary>
        /// <returns>名称</returns>
        protected override string GetName()
        {
            return typeof(MapBlocksUpsertNotify).FullName;
        }
        /// <summary>
        /// 执行接收处理。
        /// </summary>
        protected override void Execute(NetworkClient client, object request, MapBlocksUpsertNotify result, INetworkInfo info)
        {
            // The lookup runs again for every message rather than being cached, so a client or
            // DataCache registered later is used from the next upsert notify on.
            RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateMapBlocksUpsertNotify(result);
        }
    }

    /// <summary>
    /// MapDemNotifyUpdater。由工具自动生成，请勿手动修改。
    /// </summary>
    public class MapDemNotifyUpdater : NetworkUpdater<MapDemNotify>
    {
        /// <summary>
        /// 获取请求处理器名称。
        /// </summary>
        /// <returns>名称</returns>
        protected override string GetName()
        {
            return typeof(MapDemNotify).FullName;
        }
        /// <summary>
        /// 执行接收处理。
        /// </summary>
        protected override void Execute(NetworkClient client, object request, MapDemNotify result, INetworkInfo info)
        {
            // MapDemNotify goes to UpdateMapDemNotify. Like the other notify updaters, Execute
            // returns nothing, and any exception from the cache method propagates out of Execute
            // because nothing catches it here.
            RexMapper.Global.Get<IZalreRenClient>()?.DataCache?.UpdateMapDemNotify(result);
        }
    }
}
