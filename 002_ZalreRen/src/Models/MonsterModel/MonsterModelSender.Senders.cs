using Melvitor;
using Melvitor.Networking;

namespace ZalreRen.Models.MonsterModel
{
    /// <summary>
    /// MonsterModelSender。由工具自动生成，请勿手动修改。
    /// </summary>
    public class MonsterModelSender : NetworkSender
    {

        /// <summary>
        /// 创建MonsterModelSender对象。
        /// </summary>
        public MonsterModelSender()
        {
        }
    }
}
