/*
 * Builds one serialization type family for the recipe model and stores the descriptor returned for
 * each registered type in a public static field. Initialize does the work, and the constructor
 * only calls it, so creating a formatter and calling Initialize directly have the same effect. A
 * static flag makes every call after the first return at once. Each class entry hands the family
 * that class's own read, write, clone, equality and exchange methods. The finished family is then
 * given to ObjectType, and RecipeModel is registered on its own; the static fields stay null until
 * the first Initialize call has run.
 */
using Melvitor;
using ZalreRen.Models.RecipeModel;

namespace ZalreRen.Models.RecipeModel
{
	/// <summary>
	/// 格式化
	/// </summary>
	public class RecipeModelFormatter : IInitialize
	{
		#region 类型

		/// <summary>
		/// 配方信息
		/// </summary>
		public static ClassTypeInfo RecipeInfoTypeInfo;
		/// <summary>
		/// 配方类型
		/// </summary>
		public static EnumTypeInfo RecipeTypeTypeInfo;
		/// <summary>
		/// 素材循环
		/// </summary>
		public static ClassTypeInfo MaterialLoopTypeInfo;
		/// <summary>
		/// 素材信息
		/// </summary>
		public static ClassTypeInfo MaterialInfoTypeInfo;
		/// <summary>
		/// 素材额外信息
		/// </summary>
		public static ClassTypeInfo LinkExInfoMaterialTypeInfo;
		/// <summary>
		/// 配方额外信息
		/// </summary>
		public static ClassTypeInfo LinkExInfoRecipeTypeInfo;
		/// <summary>
		/// 精炼物品信息
		/// </summary>
		public static ClassTypeInfo RefineItemInfoTypeInfo;
		/// <summary>
		/// 解锁素材循环信息
		/// </summary>
		public static ClassTypeInfo UnlockMaterialLoopInfoTypeInfo;
		/// <summary>
		/// 循环数据
		/// </summary>
		public static ClassTypeInfo LoopDataTypeInfo;
		/// <summary>
		/// 进入配方
		/// </summary>
		public static ClassTypeInfo EnterRecipeTypeInfo;
		/// <summary>
		/// 进入配方结果
		/// </summary>
		public static ClassTypeInfo EnterRecipeResultTypeInfo;
		/// <summary>
		/// 投入素材
		/// </summary>
		public static ClassTypeInfo PutMaterialTypeInfo;
		/// <summary>
		/// 素材回收结果
		/// </summary>
		public static ClassTypeInfo PutMaterialResultTypeInfo;
		/// <summary>
		/// 取回素材
		/// </summary>
		public static ClassTypeInfo FetchMaterialTypeInfo;
		/// <summary>
		/// 取回素材结果
		/// </summary>
		public static ClassTypeInfo FetchMaterialResultTypeInfo;
		/// <summary>
		/// 检查回收精炼物品
		/// </summary>
		public static ClassTypeInfo CheckRefineItemTypeInfo;
		/// <summary>
		/// 检查回收精炼物品结果
		/// </summary>
		public static ClassTypeInfo CheckRefineItemResultTypeInfo;
		/// <summary>
		/// 取消领取精炼物品
		/// </summary>
		public static ClassTypeInfo CancelRefineItemTypeInfo;
		/// <summary>
		/// 取消领取精炼物品结果
		/// </summary>
		public static ClassTypeInfo CancelRefineItemResultTypeInfo;
		/// <summary>
		/// 取消精炼配方
		/// </summary>
		public static ClassTypeInfo CancelRefineRecipeTypeInfo;
		/// <summary>
		/// 取消精炼配方结果
		/// </summary>
		public static ClassTypeInfo CancelRefineRecipeResultTypeInfo;
		/// <summary>
		/// 解锁素材循环通知
		/// </summary>
		public static ClassTypeInfo UnlockMaterialLoopNotifyTypeInfo;
		/// <summary>
		/// 发现配方
		/// </summary>
		public static ClassTypeInfo DiscoverRecipeNotifyTypeInfo;
		/// <summary>
		/// 增量更新精炼报酬
		/// </summary>
		public static ClassTypeInfo UpdateRefineRewardNotifyTypeInfo;
		/// <summary>
		/// 配方收集
		/// </summary>
		public static ClassTypeInfo RecipesCollectTypeInfo;
		/// <summary>
		/// 配方收集结果
		/// </summary>
		public static ClassTypeInfo RecipesCollectResultTypeInfo;
		/// <summary>
		/// 获取回收物品
		/// </summary>
		public static ClassTypeInfo GetRefineItemTypeInfo;
		/// <summary>
		/// 收获精炼物品结果
		/// </summary>
		public static ClassTypeInfo GetRefineItemResultTypeInfo;
		/// <summary>
		/// 开始精炼
		/// </summary>
		public static ClassTypeInfo RefineRecipeTypeInfo;
		/// <summary>
		/// 开始精炼结果
		/// </summary>
		public static ClassTypeInfo RefineRecipeResultTypeInfo;
		/// <summary>
		/// 解锁配方通知
		/// </summary>
		public static ClassTypeInfo UnlockNotifyRecipeTypeInfo;
		/// <summary>
		/// 解锁配方
		/// </summary>
		public static ClassTypeInfo UnlockRecipeTypeInfo;
		/// <summary>
		/// 解锁配方响应
		/// </summary>
		public static ClassTypeInfo UnlockRecipeResultTypeInfo;
		#endregion

		/// <summary>
		/// Guard for Initialize. Because it is static, all instances and all direct calls to
		/// Initialize share it. It starts false, becomes true on the first call, and nothing in
		/// this class resets it.
		/// </summary>
		static bool _init = false;

		/// <summary>
		/// 配方模块
		/// </summary>
		public RecipeModelFormatter()
		{
			// Registering from the constructor means that creating the formatter as an IInitialize
			// instance still sets up the types. Once the first instance or call has run, later
			// constructions add nothing, because Initialize returns early.
			Initialize();
		}

		/// <summary>
		/// 配方模块
		/// </summary>
		public static void Initialize()
		{
			// Without this check, every call would build a second TypeFamily with the same
			// identifier and register every type again. The early return keeps registration to a
			// single pass.
			if (_init)
			{
				return;
			}
			// The flag is set before any registration runs. If a Register call throws partway, the
			// flag stays true and later calls return without retrying, so the fields assigned so
			// far keep their values and the rest stay null.
			_init = true;

			// A single family holds every type registered below. It is built from a fixed
			// identifier string and the recipe model's full type name. This class keeps no
			// reference to it beyond the local variable that is passed to
			// ObjectType.RegisterFamily at the end.
			TypeFamily xyTypeFamily = new TypeFamily("a4e06401-c88b-4300-97a4-27925814f2ce", "ZalreRen.Models.RecipeModel.RecipeModel");

			// Every class entry follows the same pattern: the Type, a fixed identifier string,
			// null and 0, then the class's own static Read, Write, Clone, ObjectEquals and
			// Exchange methods, then two nulls. The ClassTypeInfo that comes back goes into the
			// matching static field.
			RecipeInfoTypeInfo = xyTypeFamily.RegisterClassType(typeof(RecipeInfo), "ea587fb0-70da-4a12-8c5f-8bc572526c7e", null, 0, RecipeInfo.ReadRecipeInfo, RecipeInfo.WriteRecipeInfo, RecipeInfo.CloneRecipeInfo, RecipeInfo.ObjectEqualsRecipeInfo, RecipeInfo.ExchangeRecipeInfo, null, null);
			// This is the only entry that goes through RegisterEnumType. It passes just the enum
			// type, its identifier, null and 0, with no read, write, clone, equality or exchange
			// methods.
			RecipeTypeTypeInfo = xyTypeFamily.RegisterEnumType(typeof(RecipeType), "465c5372-bcba-40c2-a763-f2e694c4079d", null, 0);
			// MaterialLoop, MaterialInfo, the two LinkExInfo classes, RefineItemInfo,
			// UnlockMaterialLoopInfo and LoopData repeat the RecipeInfo pattern. None of them has
			// a Result counterpart in this list.
			MaterialLoopTypeInfo = xyTypeFamily.RegisterClassType(typeof(MaterialLoop), "7458b665-cdd1-4d6c-970c-e7be8fda307a", null, 0, MaterialLoop.ReadMaterialLoop, MaterialLoop.WriteMaterialLoop, MaterialLoop.CloneMaterialLoop, MaterialLoop.ObjectEqualsMaterialLoop, MaterialLoop.ExchangeMaterialLoop, null, null);
			MaterialInfoTypeInfo = xyTypeFamily.RegisterClassType(typeof(MaterialInfo), "d86c0ed1-9797-489e-adff-ba22254567f9", null, 0, MaterialInfo.ReadMaterialInfo, MaterialInfo.WriteMaterialInfo, MaterialInfo.CloneMaterialInfo, MaterialInfo.ObjectEqualsMaterialInfo, MaterialInfo.ExchangeMaterialInfo, null, null);
			LinkExInfoMaterialTypeInfo = xyTypeFamily.RegisterClassType(typeof(LinkExInfoMaterial), "e0353df2-b0a3-4d45-a068-008d857c3932", null, 0, LinkExInfoMaterial.ReadLinkExInfoMaterial, LinkExInfoMaterial.WriteLinkExInfoMaterial, LinkExInfoMaterial.CloneLinkExInfoMaterial, LinkExInfoMaterial.ObjectEqualsLinkExInfoMaterial, LinkExInfoMaterial.ExchangeLinkExInfoMaterial, null, null);
			LinkExInfoRecipeTypeInfo = xyTypeFamily.RegisterClassType(typeof(LinkExInfoRecipe), "cea954e4-3f4a-4e0b-9ca3-947d589e9fe3", null, 0, LinkExInfoRecipe.ReadLinkExInfoRecipe, LinkExInfoRecipe.WriteLinkExInfoRecipe, LinkExInfoRecipe.CloneLinkExInfoRecipe, LinkExInfoRecipe.ObjectEqualsLinkExInfoRecipe, LinkExInfoRecipe.ExchangeLinkExInfoRecipe, null, null);
			RefineItemInfoTypeInfo = xyTypeFamily.RegisterClassType(typeof(RefineItemInfo), "be9cf25c-49a5-40b3-83b4-8ec68eb2a4fb", null, 0, RefineItemInfo.ReadRefineItemInfo, RefineItemInfo.WriteRefineItemInfo, RefineItemInfo.CloneRefineItemInfo, RefineItemInfo.ObjectEqualsRefineItemInfo, RefineItemInfo.ExchangeRefineItemInfo, null, null);
			UnlockMaterialLoopInfoTypeInfo = xyTypeFamily.RegisterClassType(typeof(UnlockMaterialLoopInfo), "afb303a2-d3fd-4a33-8a47-723fbb89153a", null, 0, UnlockMaterialLoopInfo.ReadUnlockMaterialLoopInfo, UnlockMaterialLoopInfo.WriteUnlockMaterialLoopInfo, UnlockMaterialLoopInfo.CloneUnlockMaterialLoopInfo, UnlockMaterialLoopInfo.ObjectEqualsUnlockMaterialLoopInfo, UnlockMaterialLoopInfo.ExchangeUnlockMaterialLoopInfo, null, null);
			LoopDataTypeInfo = xyTypeFamily.RegisterClassType(typeof(LoopData), "26a334c5-b5e6-4b7b-9d4c-78fe561d5615", null, 0, LoopData.ReadLoopData, LoopData.WriteLoopData, LoopData.CloneLoopData, LoopData.ObjectEqualsLoopData, LoopData.ExchangeLoopData, null, null);
			// From here on, most entries come as pairs, a class registered directly before its
			// Result class. EnterRecipe, PutMaterial, FetchMaterial, CheckRefineItem,
			// CancelRefineItem and CancelRefineRecipe are each followed by their Result.
			EnterRecipeTypeInfo = xyTypeFamily.RegisterClassType(typeof(EnterRecipe), "cf735f26-a33b-448e-b0f6-f868ff84b9c7", null, 0, EnterRecipe.ReadEnterRecipe, EnterRecipe.WriteEnterRecipe, EnterRecipe.CloneEnterRecipe, EnterRecipe.ObjectEqualsEnterRecipe, EnterRecipe.ExchangeEnterRecipe, null, null);
			EnterRecipeResultTypeInfo = xyTypeFamily.RegisterClassType(typeof(EnterRecipeResult), "4a4049ac-bee0-44e5-b0bc-d7b9df293101", null, 0, EnterRecipeResult.ReadEnterRecipeResult, EnterRecipeResult.WriteEnterRecipeResult, EnterRecipeResult.CloneEnterRecipeResult, EnterRecipeResult.ObjectEqualsEnterRecipeResult, EnterRecipeResult.ExchangeEnterRecipeResult, null, null);
			PutMaterialTypeInfo = xyTypeFamily.RegisterClassType(typeof(PutMaterial), "fe77092c-00c3-4127-bb56-73826043d4ae", null, 0, PutMaterial.ReadPutMaterial, PutMaterial.WritePutMaterial, PutMaterial.ClonePutMaterial, PutMaterial.ObjectEqualsPutMaterial, PutMaterial.ExchangePutMaterial, null, null);
			PutMaterialResultTypeInfo = xyTypeFamily.RegisterClassType(typeof(PutMaterialResult), "212da4ac-1408-42fc-b894-02ffb6730b7e", null, 0, PutMaterialResult.ReadPutMaterialResult, PutMaterialResult.WritePutMaterialResult, PutMaterialResult.ClonePutMaterialResult, PutMaterialResult.ObjectEqualsPutMaterialResult, PutMaterialResult.ExchangePutMaterialResult, null, null);
			FetchMaterialTypeInfo = xyTypeFamily.RegisterClassType(typeof(FetchMaterial), "bf1af95c-b662-4fef-81f6-344e3ec61e23", null, 0, FetchMaterial.ReadFetchMaterial, FetchMaterial.WriteFetchMaterial, FetchMaterial.CloneFetchMaterial, FetchMaterial.ObjectEqualsFetchMaterial, FetchMaterial.ExchangeFetchMaterial, null, null);
			FetchMaterialResultTypeInfo = xyTypeFamily.RegisterClassType(typeof(FetchMaterialResult), "eddbbd7b-b763-471b-bf3c-ac305ede45ff", null, 0, FetchMaterialResult.ReadFetchMaterialResult, FetchMaterialResult.WriteFetchMaterialResult, FetchMaterialResult.CloneFetchMaterialResult, FetchMaterialResult.ObjectEqualsFetchMaterialResult, FetchMaterialResult.ExchangeFetchMaterialResult, null, null);
			// The CheckRefineItem pair keeps the same argument layout as every other class entry;
			// only the Type, the identifier string and the five methods change from line to line.
			CheckRefineItemTypeInfo = xyTypeFamily.RegisterClassType(typeof(CheckRefineItem), "b0559ef9-0582-463d-a562-a321f47dd20a", null, 0, CheckRefineItem.ReadCheckRefineItem, CheckRefineItem.WriteCheckRefineItem, CheckRefineItem.CloneCheckRefineItem, CheckRefineItem.ObjectEqualsCheckRefineItem, CheckRefineItem.ExchangeCheckRefineItem, null, null);
			CheckRefineItemResultTypeInfo = xyTypeFamily.RegisterClassType(typeof(CheckRefineItemResult), "ff88eb1c-9836-41c4-979f-0ce3773b163a", null, 0, CheckRefineItemResult.ReadCheckRefineItemResult, CheckRefineItemResult.WriteCheckRefineItemResult, CheckRefineItemResult.CloneCheckRefineItemResult, CheckRefineItemResult.ObjectEqualsCheckRefineItemResult, CheckRefineItemResult.ExchangeCheckRefineItemResult, null, null);
			CancelRefineItemTypeInfo = xyTypeFamily.RegisterClassType(typeof(CancelRefineItem), "c9a50d01-b09e-47fb-8bdf-75b0c5fc360d", null, 0, CancelRefineItem.ReadCancelRefineItem, CancelRefineItem.WriteCancelRefineItem, CancelRefineItem.CloneCancelRefineItem, CancelRefineItem.ObjectEqualsCancelRefineItem, CancelRefineItem.ExchangeCancelRefineItem, null, null);
			CancelRefineItemResultTypeInfo = xyTypeFamily.RegisterClassType(typeof(CancelRefineItemResult), "994b458d-a1ff-4c6e-86be-f51cb3bc016a", null, 0, CancelRefineItemResult.ReadCancelRefineItemResult, CancelRefineItemResult.WriteCancelRefineItemResult, CancelRefineItemResult.CloneCancelRefineItemResult, CancelRefineItemResult.ObjectEqualsCancelRefineItemResult, CancelRefineItemResult.ExchangeCancelRefineItemResult, null, null);
			CancelRefineRecipeTypeInfo = xyTypeFamily.RegisterClassType(typeof(CancelRefineRecipe), "b261cb56-0bc4-404d-9ff4-3dd679590768", null, 0, CancelRefineRecipe.ReadCancelRefineRecipe, CancelRefineRecipe.WriteCancelRefineRecipe, CancelRefineRecipe.CloneCancelRefineRecipe, CancelRefineRecipe.ObjectEqualsCancelRefineRecipe, CancelRefineRecipe.ExchangeCancelRefineRecipe, null, null);
			CancelRefineRecipeResultTypeInfo = xyTypeFamily.RegisterClassType(typeof(CancelRefineRecipeResult), "a07cd9f1-fb98-4139-97e7-8f147d1821b2", null, 0, CancelRefineRecipeResult.ReadCancelRefineRecipeResult, CancelRefineRecipeResult.WriteCancelRefineRecipeResult, CancelRefineRecipeResult.CloneCancelRefineRecipeResult, CancelRefineRecipeResult.ObjectEqualsCancelRefineRecipeResult, CancelRefineRecipeResult.ExchangeCancelRefineRecipeResult, null, null);
			// Three classes whose names end in Notify are registered one after another between the
			// pairs. Each is a single entry with no Result class.
			UnlockMaterialLoopNotifyTypeInfo = xyTypeFamily.RegisterClassType(typeof(UnlockMaterialLoopNotify), "2db3a8b7-41b1-41fb-a4c3-32d936d1d79b", null, 0, UnlockMaterialLoopNotify.ReadUnlockMaterialLoopNotify, UnlockMaterialLoopNotify.WriteUnlockMaterialLoopNotify, UnlockMaterialLoopNotify.CloneUnlockMaterialLoopNotify, UnlockMaterialLoopNotify.ObjectEqualsUnlockMaterialLoopNotify, UnlockMaterialLoopNotify.ExchangeUnlockMaterialLoopNotify, null, null);
			DiscoverRecipeNotifyTypeInfo = xyTypeFamily.RegisterClassType(typeof(DiscoverRecipeNotify), "5956be8e-38df-4f43-bb0e-29dc957b5e6a", null, 0, DiscoverRecipeNotify.ReadDiscoverRecipeNotify, DiscoverRecipeNotify.WriteDiscoverRecipeNotify, DiscoverRecipeNotify.CloneDiscoverRecipeNotify, DiscoverRecipeNotify.ObjectEqualsDiscoverRecipeNotify, DiscoverRecipeNotify.ExchangeDiscoverRecipeNotify, null, null);
			UpdateRefineRewardNotifyTypeInfo = xyTypeFamily.RegisterClassType(typeof(UpdateRefineRewardNotify), "fe2c395e-1438-4f1c-a833-e9186cbe8def", null, 0, UpdateRefineRewardNotify.ReadUpdateRefineRewardNotify, UpdateRefineRewardNotify.WriteUpdateRefineRewardNotify, UpdateRefineRewardNotify.CloneUpdateRefineRewardNotify, UpdateRefineRewardNotify.ObjectEqualsUpdateRefineRewardNotify, UpdateRefineRewardNotify.ExchangeUpdateRefineRewardNotify, null, null);
			// The pairs resume here: RecipesCollect, GetRefineItem and RefineRecipe, each followed
			// directly by its Result class.
			RecipesCollectTypeInfo = xyTypeFamily.RegisterClassType(typeof(RecipesCollect), "b5830c3b-cafc-4dca-aeb6-bd33869bd07c", null, 0, RecipesCollect.ReadRecipesCollect, RecipesCollect.WriteRecipesCollect, RecipesCollect.CloneRecipesCollect, RecipesCollect.ObjectEqualsRecipesCollect, RecipesCollect.ExchangeRecipesCollect, null, null);
			RecipesCollectResultTypeInfo = xyTypeFamily.RegisterClassType(typeof(RecipesCollectResult), "6784d9ae-485e-4fce-a48b-e1ad73d7f9fa", null, 0, RecipesCollectResult.ReadRecipesCollectResult, RecipesCollectResult.WriteRecipesCollectResult, RecipesCollectResult.CloneRecipesCollectResult, RecipesCollectResult.ObjectEqualsRecipesCollectResult, RecipesCollectResult.ExchangeRecipesCollectResult, null, null);
			GetRefineItemTypeInfo = xyTypeFamily.RegisterClassType(typeof(GetRefineItem), "0f0e67a6-6d54-4d76-96e1-ec592207db80", null, 0, GetRefineItem.ReadGetRefineItem, GetRefineItem.WriteGetRefineItem, GetRefineItem.CloneGetRefineItem, GetRefineItem.ObjectEqualsGetRefineItem, GetRefineItem.ExchangeGetRefineItem, null, null);
			GetRefineItemResultTypeInfo = xyTypeFamily.RegisterClassType(typeof(GetRefineItemResult), "07e4649e-e7a0-4ca4-ab29-e7d6ef7ab14c", null, 0, GetRefineItemResult.ReadGetRefineItemResult, GetRefineItemResult.WriteGetRefineItemResult, GetRefineItemResult.CloneGetRefineItemResult, GetRefineItemResult.ObjectEqualsGetRefineItemResult, GetRefineItemResult.ExchangeGetRefineItemResult, null, null);
			RefineRecipeTypeInfo = xyTypeFamily.RegisterClassType(typeof(RefineRecipe), "b2bd8158-238c-4007-a1e9-7a5dbfef2e89", null, 0, RefineRecipe.ReadRefineRecipe, RefineRecipe.WriteRefineRecipe, RefineRecipe.CloneRefineRecipe, RefineRecipe.ObjectEqualsRefineRecipe, RefineRecipe.ExchangeRefineRecipe, null, null);
			RefineRecipeResultTypeInfo = xyTypeFamily.RegisterClassType(typeof(RefineRecipeResult), "a96705cd-77c2-4af9-aff2-037b80d4d357", null, 0, RefineRecipeResult.ReadRefineRecipeResult, RefineRecipeResult.WriteRefineRecipeResult, RefineRecipeResult.CloneRefineRecipeResult, RefineRecipeResult.ObjectEqualsRefineRecipeResult, RefineRecipeResult.ExchangeRefineRecipeResult, null, null);
			// UnlockNotifyRecipe is another single entry with no Result class. It sits just before
			// the last pair, UnlockRecipe and UnlockRecipeResult.
			UnlockNotifyRecipeTypeInfo = xyTypeFamily.RegisterClassType(typeof(UnlockNotifyRecipe), "5f6a98d8-3aff-4064-874c-5e874ee7d36d", null, 0, UnlockNotifyRecipe.ReadUnlockNotifyRecipe, UnlockNotifyRecipe.WriteUnlockNotifyRecipe, UnlockNotifyRecipe.CloneUnlockNotifyRecipe, UnlockNotifyRecipe.ObjectEqualsUnlockNotifyRecipe, UnlockNotifyRecipe.ExchangeUnlockNotifyRecipe, null, null);
			UnlockRecipeTypeInfo = xyTypeFamily.RegisterClassType(typeof(UnlockRecipe), "4dfa77d3-417e-43ac-92e1-2b41c2ed3582", null, 0, UnlockRecipe.ReadUnlockRecipe, UnlockRecipe.WriteUnlockRecipe, UnlockRecipe.CloneUnlockRecipe, UnlockRecipe.ObjectEqualsUnlockRecipe, UnlockRecipe.ExchangeUnlockRecipe, null, null);
			// Once this line runs without an exception, all 33 static fields are assigned: 32
			// ClassTypeInfo values from RegisterClassType and one EnumTypeInfo from
			// RegisterEnumType.
			UnlockRecipeResultTypeInfo = xyTypeFamily.RegisterClassType(typeof(UnlockRecipeResult), "bf184c9a-cd53-408a-abc1-8f143d910f9f", null, 0, UnlockRecipeResult.ReadUnlockRecipeResult, UnlockRecipeResult.WriteUnlockRecipeResult, UnlockRecipeResult.CloneUnlockRecipeResult, UnlockRecipeResult.ObjectEqualsUnlockRecipeResult, UnlockRecipeResult.ExchangeUnlockRecipeResult, null, null);
			// The family is handed to ObjectType only after every type has been added, so it holds
			// all 33 entries at the moment it is registered. A new recipe type therefore belongs
			// above this line, together with a matching static field.
			ObjectType.RegisterFamily(xyTypeFamily);

			// RecipeModel is registered straight with ObjectType by its Type alone. It stays
			// outside the family, and this call gives it no identifier string and no delegates.
			ObjectType.RegisterClassType(typeof(RecipeModel));
		}

	}
}
