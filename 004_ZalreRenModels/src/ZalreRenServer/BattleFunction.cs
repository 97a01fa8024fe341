using Melvitor;
using System.Diagnostics.CodeAnalysis;
using ZalreRen.Models.BattleModels;

namespace ZalreRenServer
{
	/// <summary>
	/// BattleFunction (目标选择). The 003 copy of this class carries the same ObjectTsType tag.
	/// </summary>
	[ObjectTsType("ZalreRenServer.BattleFunction")]
	public static class BattleFunction
	{
	}

	/// <summary>
	/// Registers the empty BattleFunction holder with the Melvitor type system. Constructing an
	/// instance or calling Initialize directly has the same effect.
	/// </summary>
	public class BattleFunctionFormatter : IInitialize
	{
		static bool _init = false;
		public BattleFunctionFormatter()
		{
			Initialize();
		}

		public static void Initialize()
		{
			// Guard so the type family is registered at most once per process. The flag is
			// unsynchronized, so concurrent first calls can both pass it.
			if (_init)
				return;

			_init = true;

			TypeFamily _family1 = new TypeFamily("4fa923c6-045c-4741-8789-ebffef8f893a", "ZalreRenServer.BattleFunction");
			ObjectType.RegisterFamily(_family1);
			ObjectType.RegisterClassType(typeof(BattleFunction));
		}

	}

}
