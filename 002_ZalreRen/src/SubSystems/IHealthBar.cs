
namespace ZalreRen.SubSystems
{
    /// <summary>
    /// 血条接口
    /// </summary>
    public interface IHealthBar
    {
        /// <summary>
        /// HP
        /// </summary>
        int HP { get; set; }
    }
}
