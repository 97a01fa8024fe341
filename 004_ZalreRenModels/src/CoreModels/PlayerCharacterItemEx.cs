/*
 * Declares an empty abstract base for the extension data a player character keeps in its ExInfo
 * field.
 */
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 玩家角色信息Ex扩展
    /// </summary>
    [CSType( NewMode = NewMode.Manual )]
    public abstract class PlayerCharacterItemEx
    {
        protected PlayerCharacterItemEx()
        {
        }
    }
}
