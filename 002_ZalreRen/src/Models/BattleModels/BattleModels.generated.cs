/*
 * Defines the updater for ActiveSkillEquipResult messages. It identifies itself by that type's
 * namespace-qualified name, and receiving such a result changes no cached state here.
 */
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Synchonizing;
using Melvitor.NodeQuery;
using Melvitor.Networking;
using Melvitor.Rex;
using Melvitor.Rex.Mapping;
using System.IO.Compression;
using ZalreRen.Models;
using ZalreRen;
using Share;

#pragma warning disable IDE0060, IDE0090, CS8618, CS8625, CS8600, CS8602, CS8600, CS0219, CS0168

namespace ZalreRen.Models.BattleModels
{
    public class ActiveSkillEquipResultUpdater : NetworkUpdater<ActiveSkillEquipResult>
    {
        protected override string GetName()
        {
            // This string includes the namespace, so moving or renaming the type changes it.
            return typeof(ActiveSkillEquipResult).FullName;
        }
        /// <summary>
        /// The body is empty, so this result reaches nothing else through this method.
        /// </summary>
        protected override void Execute(NetworkClient client, object request, ActiveSkillEquipResult result, INetworkInfo info)
        {
        }

    }
}
