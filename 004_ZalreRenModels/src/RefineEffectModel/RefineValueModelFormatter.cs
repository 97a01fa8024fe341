/*
 * Builds one TypeFamily for the refine value model and registers each class with its five static
 * handlers (read, write, clone, equality, exchange), plus the enum, under fixed identifiers. It
 * then registers the family and RefineValueModel with ObjectType. The static TypeInfo fields it
 * fills are what handlers such as RefineInfo's call for nested values, so Initialize must run
 * before those handlers are used. The _init flag makes every later call return at once, including
 * the call from each new instance.
 */
using Melvitor;
using Melvitor.Synchonizing;


namespace ZalreRen.Models.RefineEffectModel
{
	public class RefineValueModelFormatter : Melvitor.IInitialize
	{
		public static ClassTypeInfo RefineInfoTypeInfo;
		public static ClassTypeInfo AllRefineValueTypeInfo;
		public static ClassTypeInfo RefineViewItemTypeInfo;
		public static EnumTypeInfo RefineTypesTypeInfo;
		public static ClassTypeInfo UnlockNotifyRefineValueTypeInfo;

		/// <summary>
		/// Set before registration starts, so if registration throws, later calls still return
		/// early and do not retry.
		/// </summary>
		static bool _init = false;

		public RefineValueModelFormatter()
		{
			Initialize();
		}

		public static void Initialize()
		{
			if(_init)
				return;
			_init = true;

			// Each type added below gets its own fixed identifier string within this family.
			TypeFamily family = new TypeFamily("d68e0ea1-cf94-44b5-8f62-265ff27a8bb5", "ZalreRen.Models.RefineEffectModel.RefineValueModel");

			RefineInfoTypeInfo = family.RegisterClassType(typeof(RefineInfo), "bddbf1c4-7695-41ae-9c10-dbd8785d7066", null, 0, RefineInfo.ReadRefineInfo, RefineInfo.WriteRefineInfo, RefineInfo.CloneRefineInfo, RefineInfo.ObjectEqualsRefineInfo, RefineInfo.ExchangeRefineInfo, null, null);
			AllRefineValueTypeInfo = family.RegisterClassType(typeof(AllRefineValue), "2d95c7ab-2a30-4a3f-8dbb-e3207724be0c", null, 0, AllRefineValue.ReadAllRefineValue, AllRefineValue.WriteAllRefineValue, AllRefineValue.CloneAllRefineValue, AllRefineValue.ObjectEqualsAllRefineValue, AllRefineValue.ExchangeAllRefineValue, null, null);
			RefineViewItemTypeInfo = family.RegisterClassType(typeof(RefineViewItem), "bbe6c29a-c6cf-4f8c-9424-a4425af09da8", null, 0, RefineViewItem.ReadRefineViewItem, RefineViewItem.WriteRefineViewItem, RefineViewItem.CloneRefineViewItem, RefineViewItem.ObjectEqualsRefineViewItem, RefineViewItem.ExchangeRefineViewItem, null, null);
			RefineTypesTypeInfo = family.RegisterEnumType(typeof(RefineTypes), "e1358828-1c37-4c24-9093-e50e463e777a", null, 0);
			UnlockNotifyRefineValueTypeInfo = family.RegisterClassType(typeof(UnlockNotifyRefineValue), "8125277f-1f8d-4b8f-81ac-b3da0f4beb69", null, 0, UnlockNotifyRefineValue.ReadUnlockNotifyRefineValue, UnlockNotifyRefineValue.WriteUnlockNotifyRefineValue, UnlockNotifyRefineValue.CloneUnlockNotifyRefineValue, UnlockNotifyRefineValue.ObjectEqualsUnlockNotifyRefineValue, UnlockNotifyRefineValue.ExchangeUnlockNotifyRefineValue, null, null);

			// The family is handed to ObjectType only after all its members have been added.
			ObjectType.RegisterFamily(family);

			ObjectType.RegisterClassType(typeof(RefineValueModel));
		}
	}
}
