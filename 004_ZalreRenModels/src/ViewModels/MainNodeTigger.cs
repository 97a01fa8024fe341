using Melvitor;
using Melvitor.Drawing;
using Melvitor.Editor;
using Melvitor.Editor.Design;
using Melvitor.Sync;
using ZalreRen.Models;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.MonsterModel;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.SkillModels;

namespace ZalreRen.Models.ViewModels
{
	public abstract partial class MainNodeTigger
	{
	}
}
