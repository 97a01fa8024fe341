/*
 * Declares data lookups: a unit collection, plus map-block and item view info fetched by bind id.
 */
using Melvitor;
using ZalreRen.Models.ViewModels;
using UnityEngine;

namespace ZalreRen.System
{
    /// <summary>
    /// 数据控制服务
    /// </summary>
    public interface IDataService
    {
        DataCollection GetUnit();
        MapBlockViewInfo GetBLockView(string bindId);
        ItemViewInfo GetItem(string bindId);
    }
}
