/*
 * Abstract, memberless base type for the collect-action, common and count-weight reward
 * strategies.
 */
using System.Runtime.CompilerServices;

using Melvitor;
using Melvitor.Collections;
using Melvitor.Helpers;
using System.Diagnostics.CodeAnalysis;
using Melvitor.Synchonizing;

namespace ZalreRen.Models.CoreModels
{
    public  abstract class RewardStrategy
    {  
    }
}
