/*
 * Builds one Melvitor type family for the inventory model and fills it with a registration for
 * each model class and enum, then hands both the family and the InventoryModel class to
 * ObjectType. Initialize does the work behind a static flag, and the constructor only forwards to
 * it, so any number of instances or direct calls lead to a single pass. Each class entry supplies
 * the type, a GUID-format id literal and five static helpers from that class, and each enum entry
 * supplies only the type and its id. The returned info objects are stored in public static fields,
 * which stay null until that pass has run.
 */
using Melvitor;

namespace ZalreRen.Models.InventoryModels
{
	/// <summary>
	/// Registers every type of the inventory model with the Melvitor type system, so the types can be
	/// read, written, cloned, compared and exchanged. Implements IInitialize, so creating an
	/// instance is enough to trigger registration.
	/// </summary>
	public class InventoryModelFormatter : IInitialize
	{
		/// <summary>
		/// Holds what RegisterClassType returned for InventoryItemInfo. Like each of the 50 fields
		/// declared here, it is assigned in Initialize and nowhere else in this class, in the same
		/// order as these declarations.
		/// </summary>
		public static ClassTypeInfo InventoryItemInfoTypeInfo;
		public static ClassTypeInfo CurrencyInventoryExInfoTypeInfo;
		public static ClassTypeInfo CommonInventoryExInfoTypeInfo;
		public static ClassTypeInfo PotionInventoryExInfoTypeInfo;
		public static ClassTypeInfo PlayerInventoryItemTypeInfo;
		public static ClassTypeInfo PlayerInventoryItemPosTypeInfo;
		public static ClassTypeInfo PropertyEffectInfoTypeInfo;
		public static ClassTypeInfo PropertyEffectExInfoTestTypeInfo;
		/// <summary>
		/// Typed EnumTypeInfo because it receives the result of RegisterEnumType. The seven
		/// EnumTypeInfo fields are the only ones filled that way: ItemElementTypes,
		/// ItemPotionTypes, RestoreType, QualityType, ItemType, ItemRealm and ItemTag.
		/// </summary>
		public static EnumTypeInfo ItemElementTypesTypeInfo;
		public static ClassTypeInfo AllElementValueTypeInfo;
		public static ClassTypeInfo ElementItemTypeInfo;
		public static ClassTypeInfo InventoryGridRectTypeInfo;
		public static ClassTypeInfo RestoreInfoTypeInfo;
		public static EnumTypeInfo ItemPotionTypesTypeInfo;
		public static ClassTypeInfo AllPotionValueTypeInfo;
		public static ClassTypeInfo PotionItemTypeInfo;
		public static EnumTypeInfo RestoreTypeTypeInfo;
		public static EnumTypeInfo QualityTypeTypeInfo;
		public static EnumTypeInfo ItemTypeTypeInfo;
		public static EnumTypeInfo ItemRealmTypeInfo;
		public static EnumTypeInfo ItemTagTypeInfo;
		/// <summary>
		/// The fields from here on hold the message types: a move, the add, remove and update
		/// notifications, and request types. Each request type's Result type is declared directly
		/// after it.
		/// </summary>
		public static ClassTypeInfo MoveInventoryItemTypeInfo;
		public static ClassTypeInfo InventoryItemAddNotifyTypeInfo;
		public static ClassTypeInfo InventoryItemRemoveNotifyTypeInfo;
		public static ClassTypeInfo InventoryItemNotifyTypeInfo;
		public static ClassTypeInfo InventoryItemNewNotifyTypeInfo;
		public static ClassTypeInfo InventoryTempItemNotifyTypeInfo;
		public static ClassTypeInfo InventoryItemAddWhNotifyTypeInfo;
		public static ClassTypeInfo InventoryItemRemoveWhNotifyTypeInfo;
		public static ClassTypeInfo InventoryItemWhNotifyTypeInfo;
		public static ClassTypeInfo UnlockInventorySlotTypeInfo;
		public static ClassTypeInfo UnlockInventorySlotResultTypeInfo;
		public static ClassTypeInfo UseInventoryItemTypeInfo;
		public static ClassTypeInfo UseInventoryItemResultTypeInfo;
		public static ClassTypeInfo UseLightItemTypeInfo;
		public static ClassTypeInfo UseLightItemResultTypeInfo;
		public static ClassTypeInfo UseRemovePoisonCloudInventoryItemTypeInfo;
		public static ClassTypeInfo UseRemovePoisonCloudInventoryItemResultTypeInfo;
		public static ClassTypeInfo RemoveInventoryItemTypeInfo;
		public static ClassTypeInfo RemoveInventoryItemResultTypeInfo;
		public static ClassTypeInfo RemoveInventoryItemsTypeInfo;
		public static ClassTypeInfo RemoveInventoryItemsResultTypeInfo;
		public static ClassTypeInfo ExtendInventorySlotTypeInfo;
		public static ClassTypeInfo ExtendInventorySlotResultTypeInfo;
		public static ClassTypeInfo CheckItemTypeInfo;
		public static ClassTypeInfo CheckItemResultTypeInfo;
		public static ClassTypeInfo LightPlusEndLogTypeInfo;
		public static ClassTypeInfo LightPlusEndLogResultTypeInfo;
		public static ClassTypeInfo ItemRemoveInfoTypeInfo;
		/// <summary>
		/// The field name ends in TypeInfoTypeInfo because the class name already ends in TypeInfo,
		/// and every field here appends TypeInfo to its class name.
		/// </summary>
		public static ClassTypeInfo InventoryItemTypeInfoTypeInfo;


		/// <summary>
		/// Creating an instance only runs Initialize. Because of the static guard, only the first
		/// instance or the first direct call registers anything, and every later construction
		/// returns at once with no effect.
		/// </summary>
		public InventoryModelFormatter()
		{
			Initialize();
		}

		/// <summary>
		/// A static flag shared by every instance and every direct caller. Once the first pass
		/// starts, it stays true for the life of the class.
		/// </summary>
		static bool _init;
		/// <summary>
		/// Public and static, so startup code can register the inventory types without creating an
		/// instance. Reading any of the fields above before this has run, directly or through the
		/// constructor, gives null.
		/// </summary>
		public static void Initialize()
		{
			// Without this check, each call would build a fresh TypeFamily with the same id string
			// and repeat every registration and both ObjectType calls.
			if (_init)
				return;
			// The flag is set before the first registration call. If one of the calls below
			// throws, later calls to Initialize still return immediately, and every field after
			// the failing one stays null.
			_init = true;

			// This single family object collects all 50 registrations below. Its second argument
			// equals this file's namespace plus InventoryModel, the name of the class registered
			// on its own at the end.
			TypeFamily family = new TypeFamily("f1c58e96-dbe3-4778-91d3-7a3075530e68", "ZalreRen.Models.InventoryModels.InventoryModel");

			// This is the pattern for every RegisterClassType call here: the CLR type, its own id
			// literal, null, PacketFormats.None, then the class's static Read, Write, Clone,
			// ObjectEquals and Exchange methods passed as method groups, then two nulls. The
			// method groups bind at compile time, so renaming one of those helpers, or changing
			// its signature away from what the call accepts, stops this line from compiling.
			InventoryItemInfoTypeInfo = family.RegisterClassType(typeof(InventoryItemInfo), "59cc013a-b899-4bc0-a915-46fa749d5426", null, PacketFormats.None, InventoryItemInfo.ReadInventoryItemInfo, InventoryItemInfo.WriteInventoryItemInfo, InventoryItemInfo.CloneInventoryItemInfo, InventoryItemInfo.ObjectEqualsInventoryItemInfo, InventoryItemInfo.ExchangeInventoryItemInfo, null, null); //库存物品实例
			CurrencyInventoryExInfoTypeInfo = family.RegisterClassType(typeof(CurrencyInventoryExInfo), "63a5ea93-f30f-45f4-a3ab-fb120e68285a", null, PacketFormats.None, CurrencyInventoryExInfo.ReadCurrencyInventoryExInfo, CurrencyInventoryExInfo.WriteCurrencyInventoryExInfo, CurrencyInventoryExInfo.CloneCurrencyInventoryExInfo, CurrencyInventoryExInfo.ObjectEqualsCurrencyInventoryExInfo, CurrencyInventoryExInfo.ExchangeCurrencyInventoryExInfo, null, null); //货币库存扩展信息
			CommonInventoryExInfoTypeInfo = family.RegisterClassType(typeof(CommonInventoryExInfo), "b42b658f-602e-47b4-b5c6-298dff8ca2fa", null, PacketFormats.None, CommonInventoryExInfo.ReadCommonInventoryExInfo, CommonInventoryExInfo.WriteCommonInventoryExInfo, CommonInventoryExInfo.CloneCommonInventoryExInfo, CommonInventoryExInfo.ObjectEqualsCommonInventoryExInfo, CommonInventoryExInfo.ExchangeCommonInventoryExInfo, null, null); //一般库存扩展信息
			PotionInventoryExInfoTypeInfo = family.RegisterClassType(typeof(PotionInventoryExInfo), "d6ceabcf-fb20-48be-8315-a30ff4e296f4", null, PacketFormats.None, PotionInventoryExInfo.ReadPotionInventoryExInfo, PotionInventoryExInfo.WritePotionInventoryExInfo, PotionInventoryExInfo.ClonePotionInventoryExInfo, PotionInventoryExInfo.ObjectEqualsPotionInventoryExInfo, PotionInventoryExInfo.ExchangePotionInventoryExInfo, null, null); //药剂库存扩展信息
			PlayerInventoryItemTypeInfo = family.RegisterClassType(typeof(PlayerInventoryItem), "f75eae83-4a47-45f2-9c99-e4f99c6e63d8", null, PacketFormats.None, PlayerInventoryItem.ReadPlayerInventoryItem, PlayerInventoryItem.WritePlayerInventoryItem, PlayerInventoryItem.ClonePlayerInventoryItem, PlayerInventoryItem.ObjectEqualsPlayerInventoryItem, PlayerInventoryItem.ExchangePlayerInventoryItem, null, null); //玩家包裹物品(包裹容器中存储)
			PlayerInventoryItemPosTypeInfo = family.RegisterClassType(typeof(PlayerInventoryItemPos), "4134452f-3fa3-4f92-a86a-5c7615e22ef8", null, PacketFormats.None, PlayerInventoryItemPos.ReadPlayerInventoryItemPos, PlayerInventoryItemPos.WritePlayerInventoryItemPos, PlayerInventoryItemPos.ClonePlayerInventoryItemPos, PlayerInventoryItemPos.ObjectEqualsPlayerInventoryItemPos, PlayerInventoryItemPos.ExchangePlayerInventoryItemPos, null, null); //玩家包裹物品的坐标
			PropertyEffectInfoTypeInfo = family.RegisterClassType(typeof(PropertyEffectInfo), "8079fd45-2b81-49b4-9489-995242613b56", null, PacketFormats.None, PropertyEffectInfo.ReadPropertyEffectInfo, PropertyEffectInfo.WritePropertyEffectInfo, PropertyEffectInfo.ClonePropertyEffectInfo, PropertyEffectInfo.ObjectEqualsPropertyEffectInfo, PropertyEffectInfo.ExchangePropertyEffectInfo, null, null); //属性效果实例
			PropertyEffectExInfoTestTypeInfo = family.RegisterClassType(typeof(PropertyEffectExInfoTest), "83eac5f1-a871-4a39-b42e-cfcc34195598", null, PacketFormats.None, PropertyEffectExInfoTest.ReadPropertyEffectExInfoTest, PropertyEffectExInfoTest.WritePropertyEffectExInfoTest, PropertyEffectExInfoTest.ClonePropertyEffectExInfoTest, PropertyEffectExInfoTest.ObjectEqualsPropertyEffectExInfoTest, PropertyEffectExInfoTest.ExchangePropertyEffectExInfoTest, null, null); //属性效果扩展信息测试
			// Enums use the shorter RegisterEnumType call with no helper methods: only the type,
			// its id literal, null and PacketFormats.None.
			ItemElementTypesTypeInfo = family.RegisterEnumType(typeof(ItemElementTypes), "f47186e4-64fe-46bd-876c-aafd49dfdd26", null, PacketFormats.None); //药物五行试剂
			// The element entries run in the order enum, then AllElementValue, then ElementItem.
			// The potion entries further down follow the same order: ItemPotionTypes,
			// AllPotionValue, PotionItem.
			AllElementValueTypeInfo = family.RegisterClassType(typeof(AllElementValue), "c16d45bf-6ac4-4cad-bf51-17631fc8d7e3", null, PacketFormats.None, AllElementValue.ReadAllElementValue, AllElementValue.WriteAllElementValue, AllElementValue.CloneAllElementValue, AllElementValue.ObjectEqualsAllElementValue, AllElementValue.ExchangeAllElementValue, null, null); //全元素摄入信息
			ElementItemTypeInfo = family.RegisterClassType(typeof(ElementItem), "77e6c608-6f7a-4636-bc55-5bce945c658c", null, PacketFormats.None, ElementItem.ReadElementItem, ElementItem.WriteElementItem, ElementItem.CloneElementItem, ElementItem.ObjectEqualsElementItem, ElementItem.ExchangeElementItem, null, null); //五行试剂
			InventoryGridRectTypeInfo = family.RegisterClassType(typeof(InventoryGridRect), "153d1563-b61f-4635-98e4-874b38648fea", null, PacketFormats.None, InventoryGridRect.ReadInventoryGridRect, InventoryGridRect.WriteInventoryGridRect, InventoryGridRect.CloneInventoryGridRect, InventoryGridRect.ObjectEqualsInventoryGridRect, InventoryGridRect.ExchangeInventoryGridRect, null, null); //库存网格区域
			RestoreInfoTypeInfo = family.RegisterClassType(typeof(RestoreInfo), "3a270613-255f-4de5-bae6-d7fb9f7a496f", null, PacketFormats.None, RestoreInfo.ReadRestoreInfo, RestoreInfo.WriteRestoreInfo, RestoreInfo.CloneRestoreInfo, RestoreInfo.ObjectEqualsRestoreInfo, RestoreInfo.ExchangeRestoreInfo, null, null); //状态恢复摄入信息
			ItemPotionTypesTypeInfo = family.RegisterEnumType(typeof(ItemPotionTypes), "9b452698-2123-4756-8551-ef53772dc9b2", null, PacketFormats.None); //药剂类型
			AllPotionValueTypeInfo = family.RegisterClassType(typeof(AllPotionValue), "f318330a-5e63-449a-8fb2-69141b571e70", null, PacketFormats.None, AllPotionValue.ReadAllPotionValue, AllPotionValue.WriteAllPotionValue, AllPotionValue.CloneAllPotionValue, AllPotionValue.ObjectEqualsAllPotionValue, AllPotionValue.ExchangeAllPotionValue, null, null); //全药剂信息
			PotionItemTypeInfo = family.RegisterClassType(typeof(PotionItem), "7eda5a76-53a6-4ef0-8d46-c07f8bffdf42", null, PacketFormats.None, PotionItem.ReadPotionItem, PotionItem.WritePotionItem, PotionItem.ClonePotionItem, PotionItem.ObjectEqualsPotionItem, PotionItem.ExchangePotionItem, null, null); //药剂
			RestoreTypeTypeInfo = family.RegisterEnumType(typeof(RestoreType), "2f0db727-e5dc-4647-a8a5-7c516177d218", null, PacketFormats.None); //修复类型
			QualityTypeTypeInfo = family.RegisterEnumType(typeof(QualityType), "6b028249-9e5b-4c6c-aa5a-fb682525fe08", null, PacketFormats.None); //品质
			ItemTypeTypeInfo = family.RegisterEnumType(typeof(ItemType), "a83607ab-0c0b-454c-abb2-f148f063a9d3", null, PacketFormats.None); //物品的类型
			ItemRealmTypeInfo = family.RegisterEnumType(typeof(ItemRealm), "8fc780ec-be64-435f-90dd-fdcc73739b66", null, PacketFormats.None); //物品的境界类型
			ItemTagTypeInfo = family.RegisterEnumType(typeof(ItemTag), "7e62607d-8ecf-4e8d-a3db-f4b9fa5eb172", null, PacketFormats.None); //典型数据的标记
			// MoveInventoryItem and the notification types after it are registered without a
			// matching Result type. The request types from UnlockInventorySlot on are different.
			MoveInventoryItemTypeInfo = family.RegisterClassType(typeof(MoveInventoryItem), "2e3f9f73-8d09-4731-9b1d-1e0f1071b26a", null, PacketFormats.None, MoveInventoryItem.ReadMoveInventoryItem, MoveInventoryItem.WriteMoveInventoryItem, MoveInventoryItem.CloneMoveInventoryItem, MoveInventoryItem.ObjectEqualsMoveInventoryItem, MoveInventoryItem.ExchangeMoveInventoryItem, null, null); //移动库存物品
			InventoryItemAddNotifyTypeInfo = family.RegisterClassType(typeof(InventoryItemAddNotify), "1fb3f871-2997-4726-9775-933e1ff30199", null, PacketFormats.None, InventoryItemAddNotify.ReadInventoryItemAddNotify, InventoryItemAddNotify.WriteInventoryItemAddNotify, InventoryItemAddNotify.CloneInventoryItemAddNotify, InventoryItemAddNotify.ObjectEqualsInventoryItemAddNotify, InventoryItemAddNotify.ExchangeInventoryItemAddNotify, null, null); //库存物品新增通知
			InventoryItemRemoveNotifyTypeInfo = family.RegisterClassType(typeof(InventoryItemRemoveNotify), "28948c44-3302-4900-977a-233e44b05ea0", null, PacketFormats.None, InventoryItemRemoveNotify.ReadInventoryItemRemoveNotify, InventoryItemRemoveNotify.WriteInventoryItemRemoveNotify, InventoryItemRemoveNotify.CloneInventoryItemRemoveNotify, InventoryItemRemoveNotify.ObjectEqualsInventoryItemRemoveNotify, InventoryItemRemoveNotify.ExchangeInventoryItemRemoveNotify, null, null); //库存物品移除通知
			InventoryItemNotifyTypeInfo = family.RegisterClassType(typeof(InventoryItemNotify), "12eed6aa-401a-44d9-8e86-528d77c3f65c", null, PacketFormats.None, InventoryItemNotify.ReadInventoryItemNotify, InventoryItemNotify.WriteInventoryItemNotify, InventoryItemNotify.CloneInventoryItemNotify, InventoryItemNotify.ObjectEqualsInventoryItemNotify, InventoryItemNotify.ExchangeInventoryItemNotify, null, null); //库存物品新编通知
			InventoryItemNewNotifyTypeInfo = family.RegisterClassType(typeof(InventoryItemNewNotify), "2fe14a27-cde9-43e9-8fbc-29d8ea932682", null, PacketFormats.None, InventoryItemNewNotify.ReadInventoryItemNewNotify, InventoryItemNewNotify.WriteInventoryItemNewNotify, InventoryItemNewNotify.CloneInventoryItemNewNotify, InventoryItemNewNotify.ObjectEqualsInventoryItemNewNotify, InventoryItemNewNotify.ExchangeInventoryItemNewNotify, null, null); //库存物品新编通知
			InventoryTempItemNotifyTypeInfo = family.RegisterClassType(typeof(InventoryTempItemNotify), "962d92c8-9c00-49cc-ba20-35b6d6512ce5", null, PacketFormats.None, InventoryTempItemNotify.ReadInventoryTempItemNotify, InventoryTempItemNotify.WriteInventoryTempItemNotify, InventoryTempItemNotify.CloneInventoryTempItemNotify, InventoryTempItemNotify.ObjectEqualsInventoryTempItemNotify, InventoryTempItemNotify.ExchangeInventoryTempItemNotify, null, null); //库存临时物品新编通知
			// The Wh variants repeat the add, remove and update notification set as separate
			// types, each with its own id literal. Each one therefore needs its own registration
			// and field rather than sharing the entries above.
			InventoryItemAddWhNotifyTypeInfo = family.RegisterClassType(typeof(InventoryItemAddWhNotify), "ba079957-b2f8-45b4-8fb7-dcec5b13b3c8", null, PacketFormats.None, InventoryItemAddWhNotify.ReadInventoryItemAddWhNotify, InventoryItemAddWhNotify.WriteInventoryItemAddWhNotify, InventoryItemAddWhNotify.CloneInventoryItemAddWhNotify, InventoryItemAddWhNotify.ObjectEqualsInventoryItemAddWhNotify, InventoryItemAddWhNotify.ExchangeInventoryItemAddWhNotify, null, null); //库存物品新增通知
			InventoryItemRemoveWhNotifyTypeInfo = family.RegisterClassType(typeof(InventoryItemRemoveWhNotify), "c54fb60f-3801-40a2-b5a7-e506bf3c08d9", null, PacketFormats.None, InventoryItemRemoveWhNotify.ReadInventoryItemRemoveWhNotify, InventoryItemRemoveWhNotify.WriteInventoryItemRemoveWhNotify, InventoryItemRemoveWhNotify.CloneInventoryItemRemoveWhNotify, InventoryItemRemoveWhNotify.ObjectEqualsInventoryItemRemoveWhNotify, InventoryItemRemoveWhNotify.ExchangeInventoryItemRemoveWhNotify, null, null); //库存物品移除通知
			InventoryItemWhNotifyTypeInfo = family.RegisterClassType(typeof(InventoryItemWhNotify), "1c48ad48-ab65-4470-9f3a-c67fd50133b5", null, PacketFormats.None, InventoryItemWhNotify.ReadInventoryItemWhNotify, InventoryItemWhNotify.WriteInventoryItemWhNotify, InventoryItemWhNotify.CloneInventoryItemWhNotify, InventoryItemWhNotify.ObjectEqualsInventoryItemWhNotify, InventoryItemWhNotify.ExchangeInventoryItemWhNotify, null, null); //库存物品新编通知
			// From here through LightPlusEndLogResult, each request type is registered directly
			// before its Result type. A new pair needs two new fields, two new id literals and two
			// calls in this same pattern.
			UnlockInventorySlotTypeInfo = family.RegisterClassType(typeof(UnlockInventorySlot), "acf213c9-fd40-4739-96e3-2d9155b618b6", null, PacketFormats.None, UnlockInventorySlot.ReadUnlockInventorySlot, UnlockInventorySlot.WriteUnlockInventorySlot, UnlockInventorySlot.CloneUnlockInventorySlot, UnlockInventorySlot.ObjectEqualsUnlockInventorySlot, UnlockInventorySlot.ExchangeUnlockInventorySlot, null, null);
			UnlockInventorySlotResultTypeInfo = family.RegisterClassType(typeof(UnlockInventorySlotResult), "2ea64a86-102a-4db7-b92e-695f3c0a73d5", null, PacketFormats.None, UnlockInventorySlotResult.ReadUnlockInventorySlotResult, UnlockInventorySlotResult.WriteUnlockInventorySlotResult, UnlockInventorySlotResult.CloneUnlockInventorySlotResult, UnlockInventorySlotResult.ObjectEqualsUnlockInventorySlotResult, UnlockInventorySlotResult.ExchangeUnlockInventorySlotResult, null, null);
			UseInventoryItemTypeInfo = family.RegisterClassType(typeof(UseInventoryItem), "af1184e2-4f31-4b32-9bf7-d7f7ae5ce4da", null, PacketFormats.None, UseInventoryItem.ReadUseInventoryItem, UseInventoryItem.WriteUseInventoryItem, UseInventoryItem.CloneUseInventoryItem, UseInventoryItem.ObjectEqualsUseInventoryItem, UseInventoryItem.ExchangeUseInventoryItem, null, null); //使用库存物品
			UseInventoryItemResultTypeInfo = family.RegisterClassType(typeof(UseInventoryItemResult), "dbfab873-1b93-4629-9322-61d8c2bc1e20", null, PacketFormats.None, UseInventoryItemResult.ReadUseInventoryItemResult, UseInventoryItemResult.WriteUseInventoryItemResult, UseInventoryItemResult.CloneUseInventoryItemResult, UseInventoryItemResult.ObjectEqualsUseInventoryItemResult, UseInventoryItemResult.ExchangeUseInventoryItemResult, null, null); //使用库存物品结果
			UseLightItemTypeInfo = family.RegisterClassType(typeof(UseLightItem), "2b8ab7c7-431f-4395-8391-898b31750596", null, PacketFormats.None, UseLightItem.ReadUseLightItem, UseLightItem.WriteUseLightItem, UseLightItem.CloneUseLightItem, UseLightItem.ObjectEqualsUseLightItem, UseLightItem.ExchangeUseLightItem, null, null); //使用光能
			UseLightItemResultTypeInfo = family.RegisterClassType(typeof(UseLightItemResult), "c2be8363-a211-4516-b3e9-673db7d5602c", null, PacketFormats.None, UseLightItemResult.ReadUseLightItemResult, UseLightItemResult.WriteUseLightItemResult, UseLightItemResult.CloneUseLightItemResult, UseLightItemResult.ObjectEqualsUseLightItemResult, UseLightItemResult.ExchangeUseLightItemResult, null, null); //使用光能结果
			UseRemovePoisonCloudInventoryItemTypeInfo = family.RegisterClassType(typeof(UseRemovePoisonCloudInventoryItem), "2cb4a12f-9961-4fef-8bf8-794a14bd8987", null, PacketFormats.None, UseRemovePoisonCloudInventoryItem.ReadUseRemovePoisonCloudInventoryItem, UseRemovePoisonCloudInventoryItem.WriteUseRemovePoisonCloudInventoryItem, UseRemovePoisonCloudInventoryItem.CloneUseRemovePoisonCloudInventoryItem, UseRemovePoisonCloudInventoryItem.ObjectEqualsUseRemovePoisonCloudInventoryItem, UseRemovePoisonCloudInventoryItem.ExchangeUseRemovePoisonCloudInventoryItem, null, null); //使用消除怨气
			UseRemovePoisonCloudInventoryItemResultTypeInfo = family.RegisterClassType(typeof(UseRemovePoisonCloudInventoryItemResult), "e3f25f51-7a54-4b27-971d-4c2f06c760a0", null, PacketFormats.None, UseRemovePoisonCloudInventoryItemResult.ReadUseRemovePoisonCloudInventoryItemResult, UseRemovePoisonCloudInventoryItemResult.WriteUseRemovePoisonCloudInventoryItemResult, UseRemovePoisonCloudInventoryItemResult.CloneUseRemovePoisonCloudInventoryItemResult, UseRemovePoisonCloudInventoryItemResult.ObjectEqualsUseRemovePoisonCloudInventoryItemResult, UseRemovePoisonCloudInventoryItemResult.ExchangeUseRemovePoisonCloudInventoryItemResult, null, null); //使用消除怨气结果
			RemoveInventoryItemTypeInfo = family.RegisterClassType(typeof(RemoveInventoryItem), "f54bd506-358b-48a4-b788-9b7335f94336", null, PacketFormats.None, RemoveInventoryItem.ReadRemoveInventoryItem, RemoveInventoryItem.WriteRemoveInventoryItem, RemoveInventoryItem.CloneRemoveInventoryItem, RemoveInventoryItem.ObjectEqualsRemoveInventoryItem, RemoveInventoryItem.ExchangeRemoveInventoryItem, null, null); //移除库存物品单个
			RemoveInventoryItemResultTypeInfo = family.RegisterClassType(typeof(RemoveInventoryItemResult), "8e2538f7-d75d-4c3c-a0c1-8b8f412a276b", null, PacketFormats.None, RemoveInventoryItemResult.ReadRemoveInventoryItemResult, RemoveInventoryItemResult.WriteRemoveInventoryItemResult, RemoveInventoryItemResult.CloneRemoveInventoryItemResult, RemoveInventoryItemResult.ObjectEqualsRemoveInventoryItemResult, RemoveInventoryItemResult.ExchangeRemoveInventoryItemResult, null, null); //移除库存物品单个结果
			RemoveInventoryItemsTypeInfo = family.RegisterClassType(typeof(RemoveInventoryItems), "31bf6607-7c6d-4361-9325-d3e8e3515fe8", null, PacketFormats.None, RemoveInventoryItems.ReadRemoveInventoryItems, RemoveInventoryItems.WriteRemoveInventoryItems, RemoveInventoryItems.CloneRemoveInventoryItems, RemoveInventoryItems.ObjectEqualsRemoveInventoryItems, RemoveInventoryItems.ExchangeRemoveInventoryItems, null, null); //移除库存物品批量
			RemoveInventoryItemsResultTypeInfo = family.RegisterClassType(typeof(RemoveInventoryItemsResult), "9684c0af-9fe7-422d-a7e7-e121b4a18439", null, PacketFormats.None, RemoveInventoryItemsResult.ReadRemoveInventoryItemsResult, RemoveInventoryItemsResult.WriteRemoveInventoryItemsResult, RemoveInventoryItemsResult.CloneRemoveInventoryItemsResult, RemoveInventoryItemsResult.ObjectEqualsRemoveInventoryItemsResult, RemoveInventoryItemsResult.ExchangeRemoveInventoryItemsResult, null, null); //移除库存物品批量结果
			// This pair and the UnlockInventorySlot pair are registered exactly like the commented
			// pairs. They differ only in having no trailing comment.
			ExtendInventorySlotTypeInfo = family.RegisterClassType(typeof(ExtendInventorySlot), "482f670d-b348-4868-9a5c-fe36cba7daaa", null, PacketFormats.None, ExtendInventorySlot.ReadExtendInventorySlot, ExtendInventorySlot.WriteExtendInventorySlot, ExtendInventorySlot.CloneExtendInventorySlot, ExtendInventorySlot.ObjectEqualsExtendInventorySlot, ExtendInventorySlot.ExchangeExtendInventorySlot, null, null);
			ExtendInventorySlotResultTypeInfo = family.RegisterClassType(typeof(ExtendInventorySlotResult), "8e2ece4c-eb4e-475b-8881-920e406f5e93", null, PacketFormats.None, ExtendInventorySlotResult.ReadExtendInventorySlotResult, ExtendInventorySlotResult.WriteExtendInventorySlotResult, ExtendInventorySlotResult.CloneExtendInventorySlotResult, ExtendInventorySlotResult.ObjectEqualsExtendInventorySlotResult, ExtendInventorySlotResult.ExchangeExtendInventorySlotResult, null, null);
			CheckItemTypeInfo = family.RegisterClassType(typeof(CheckItem), "fcb5c3da-287d-418b-b334-4956215942f1", null, PacketFormats.None, CheckItem.ReadCheckItem, CheckItem.WriteCheckItem, CheckItem.CloneCheckItem, CheckItem.ObjectEqualsCheckItem, CheckItem.ExchangeCheckItem, null, null); //检查物品
			CheckItemResultTypeInfo = family.RegisterClassType(typeof(CheckItemResult), "aa67464d-1217-40ba-a69a-ff6dbea07341", null, PacketFormats.None, CheckItemResult.ReadCheckItemResult, CheckItemResult.WriteCheckItemResult, CheckItemResult.CloneCheckItemResult, CheckItemResult.ObjectEqualsCheckItemResult, CheckItemResult.ExchangeCheckItemResult, null, null); //检查物品
			LightPlusEndLogTypeInfo = family.RegisterClassType(typeof(LightPlusEndLog), "46c49dcc-9da2-43a4-a0f1-50dedfd8e85a", null, PacketFormats.None, LightPlusEndLog.ReadLightPlusEndLog, LightPlusEndLog.WriteLightPlusEndLog, LightPlusEndLog.CloneLightPlusEndLog, LightPlusEndLog.ObjectEqualsLightPlusEndLog, LightPlusEndLog.ExchangeLightPlusEndLog, null, null); //光能增效结束日志
			LightPlusEndLogResultTypeInfo = family.RegisterClassType(typeof(LightPlusEndLogResult), "2598d74f-e676-4ce6-837b-145b7031d99d", null, PacketFormats.None, LightPlusEndLogResult.ReadLightPlusEndLogResult, LightPlusEndLogResult.WriteLightPlusEndLogResult, LightPlusEndLogResult.CloneLightPlusEndLogResult, LightPlusEndLogResult.ObjectEqualsLightPlusEndLogResult, LightPlusEndLogResult.ExchangeLightPlusEndLogResult, null, null); //光能增效结束日志
			ItemRemoveInfoTypeInfo = family.RegisterClassType(typeof(ItemRemoveInfo), "38e24a8e-2548-4695-91fa-1e2acfeb5a67", null, PacketFormats.None, ItemRemoveInfo.ReadItemRemoveInfo, ItemRemoveInfo.WriteItemRemoveInfo, ItemRemoveInfo.CloneItemRemoveInfo, ItemRemoveInfo.ObjectEqualsItemRemoveInfo, ItemRemoveInfo.ExchangeItemRemoveInfo, null, null); //移除物品信息
			// This is the last family entry. Any type added to the model needs a field above and a
			// call placed before RegisterFamily, so that it is already in the family when the
			// family is handed over.
			InventoryItemTypeInfoTypeInfo = family.RegisterClassType(typeof(InventoryItemTypeInfo), "724cbbaf-4f7e-46af-826c-82df144013ba", null, PacketFormats.None, InventoryItemTypeInfo.ReadInventoryItemTypeInfo, InventoryItemTypeInfo.WriteInventoryItemTypeInfo, InventoryItemTypeInfo.CloneInventoryItemTypeInfo, InventoryItemTypeInfo.ObjectEqualsInventoryItemTypeInfo, InventoryItemTypeInfo.ExchangeInventoryItemTypeInfo, null, null); //物品类型信息


			// The family is handed to ObjectType only after all 50 entries have been added to it,
			// so ObjectType receives the complete set in one call.
			ObjectType.RegisterFamily(family);

			// InventoryModel itself is registered directly with ObjectType by type alone. It stays
			// outside the family, gets no id literal or helper methods, and its result is not kept
			// in a field.
			ObjectType.RegisterClassType(typeof(InventoryModel));
		}
	}
}
