using Melvitor.Rex;

namespace ZalreRen.Models.MapModels
{
    /// <summary>
    /// 地图地块扩展信息
    /// </summary>
    public abstract class MapBlockExInfo
    {

    };
}
