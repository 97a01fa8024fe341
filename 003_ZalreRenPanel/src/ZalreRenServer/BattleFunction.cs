using ZalreRen.Models;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;
using Melvitor;
using Melvitor.Rex;

namespace ZalreRenServer
{
    //目标选择
    [ObjectTsType("ZalreRenServer.BattleFunction")]
    public static class BattleFunction
    {
    }
}
