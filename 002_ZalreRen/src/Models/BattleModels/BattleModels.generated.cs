using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using Melvitor;
using Melvitor.Views;
using Melvitor.Helpers;
using Melvitor.Drawing;
using Melvitor.Synchonizing;
using Melvitor.Editor;
using Melvitor.Editor.Design;
using Melvitor.Editor.Design.Json;
using Melvitor.Editor.Values;
using Melvitor.NodeQuery;
using Melvitor.Json;
using Melvitor.Views.Im;
using Melvitor.Editor.CodeRender;
using Melvitor.Reflecting;
using Melvitor.Editor.Controls;
using Melvitor.Editor.Expressions;
using Melvitor.Expressions;
using Melvitor.Expressions.Functions;
using EPPlusMelvitor;
using LitJson;
using Melvitor.Analyzing;
using Melvitor.Editor.Analyzing;
using Melvitor.Editor.Json;
using Melvitor.Editor.Mvvm;
using Melvitor.Editor.Services;
using Melvitor.Editor.Types;
using Melvitor.Editor.Undoing;
using Melvitor.Editor.Values.Converting;
using Melvitor.Helpers.Constant;
using Melvitor.Json.Converting;
using Melvitor.Json.Expressions;
using Melvitor.Lifetime;
using Melvitor.Mvvm;
using Melvitor.Networking;
using Melvitor.Reflecting.Runtime;
using Melvitor.Rex;
using Melvitor.Rex.Editor;
using Melvitor.Rex.Mapping;
using Melvitor.Rex.Models;
using Melvitor.Rex.NodeQuery;
using Melvitor.Rex.Runtime;
using Melvitor.Rex.Visitors;
using Melvitor.Rex.Visitors.Converters;
using Melvitor.Serializing;
using Melvitor.Synchonizing.Core;
using System.IO.Compression;
using Melvitor.Tasks;
using Melvitor.Views.Menus;
using Melvitor.Common.Voice;
using Melvitor.Common.Voice.Development;
using Melvitor.Audio.Base;
using Melvitor.Analyzing.Expressions;
using ZalreRen.Models.Config;
using ZalreRen.Models.Core;
using ZalreRen.Models.Common;
using DungeonQuest;
using ZalreRen.Models;
using ZalreRen;
using Share;

#pragma warning disable IDE0060, IDE0090, CS8618, CS8625, CS8600, CS8602, CS8600, CS0219, CS0168

namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// Receives ActiveSkillEquipResult replies. Execute is empty, so the skill equip outcome is not
    /// written to any cache by this updater.
    /// </summary>
    public class ActiveSkillEquipResultUpdater : NetworkUpdater<ActiveSkillEquipResult>
    {
        /// <summary>
        /// The full type name is the lookup key, so it has to stay the same as the name the result
        /// is sent under.
        /// </summary>
        protected override string GetName()
        {
            return typeof(ActiveSkillEquipResult).FullName;
        }
        protected override void Execute(NetworkClient client, object request, ActiveSkillEquipResult result, INetworkInfo info)
        {
        }

    }
}
