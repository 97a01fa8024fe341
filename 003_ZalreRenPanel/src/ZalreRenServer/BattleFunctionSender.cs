/*
 * Declares BattleFunctionSender as a NetworkSender with no members of its own, so it behaves as
 * its base does.
 */
using Melvitor;
using Melvitor.Collections;
using Melvitor.Networking;
using UnityEngine;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.Runtime.Intepreter;
using ZalreRen.Models;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.MapModels;
using ZalreRenServer;

namespace ZalreRenServer
{
    public class BattleFunctionSender : NetworkSender
    {
    }
}
