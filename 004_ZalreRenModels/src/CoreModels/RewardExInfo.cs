using System.Runtime.CompilerServices;

using Melvitor;
using Melvitor.Collections;
using Melvitor.Helpers;
using System.Diagnostics.CodeAnalysis;
using Melvitor.Synchonizing;

namespace ZalreRen.Models.CoreModels
{
    ///<summary>
    ///奖励项目扩展信息基类
    ///</summary>
    public  abstract class RewardExInfo
    {  
    }
}
