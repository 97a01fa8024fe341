/*
 * Declares an empty abstract base, constructible only through subclasses.
 */
namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 界面展示属性所用（和角色属性对应）
    /// </summary>
    public abstract class CharacterExInfo
    {
        protected CharacterExInfo()
        {
        }
    }
}
