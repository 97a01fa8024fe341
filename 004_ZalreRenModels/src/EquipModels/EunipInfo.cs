/*
 * Defines a field-less EquipInfo type with its serializer callbacks, plus a formatter that
 * registers the equip model's types with the Melvitor type system. EquipInfo's callbacks carry no
 * data: reading yields a fresh instance, writing emits nothing, and clone and equality only tell
 * null from non-null. EquipModelFormatter.Initialize builds one TypeFamily, registers each class
 * with its five static callbacks and each enum without callbacks, and keeps each returned info in
 * a static field. It then registers the family with ObjectType. Those fields stay null until
 * Initialize has run, so callers must trigger it before reading them.
 */
using Melvitor;
using System.Runtime.CompilerServices;

namespace ZalreRen.Models.EquipModels
{
	/// <summary>
	/// 装备
	/// </summary>
	public class EquipInfo
	{
		/// <summary>
		/// The reader is ignored and no node is consumed, because the type has nothing to fill.
		/// </summary>
		public static object ReadEquipInfo(IDataReader reader)
		{
			EquipInfo obj = new EquipInfo();
			return obj;
		}

		public static void WriteEquipInfo(IDataWriter writer, object value)
		{
			EquipInfo obj = (EquipInfo)value;
			if (obj == null)
				return;
		}

		/// <summary>
		/// With a null source, a new instance comes back only when autoNew is set, otherwise null.
		/// With a source, the target (or a new instance) is returned untouched, since there is no
		/// field to copy.
		/// </summary>
		public static object CloneEquipInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
					return new EquipInfo();
				else
					return null;
			}
			EquipInfo sourceObj = (EquipInfo)source;
			EquipInfo targetObj = target != null ? (EquipInfo)target : new EquipInfo();
			return targetObj;
		}

		/// <summary>
		/// Two non-null instances always compare equal because there is no field to compare.
		/// </summary>
		public static bool ObjectEqualsEquipInfo(object obj1, object obj2)
		{
			EquipInfo objA = (EquipInfo)obj1;
			EquipInfo objB = (EquipInfo)obj2;
			if (objA == null && objB == null)
				return true;
			if (objA == null || objB == null)
				return false;
			return true;
		}

		/// <summary>
		/// Nothing is exchanged; only the cast and null check run.
		/// </summary>
		public static void ExchangeEquipInfo(object obj, IExchange ex)
		{
			EquipInfo temp = (EquipInfo)obj;
			if (temp == null)
				return;
		}
	}

	/// <summary>
	/// EquipModel类型构造器
	/// </summary>
	public class EquipModelFormatter : IInitialize
	{
		/// <summary>
		/// Each of these infos is assigned once by Initialize and is null before that.
		/// </summary>
		public static ClassTypeInfo EquipInfoTypeInfo;
		public static EnumTypeInfo EquipTypeTypeInfo;
		public static EnumTypeInfo EquipLocationTypeInfo;
		public static ClassTypeInfo WornToolEquipmentTypeInfo;
		public static ClassTypeInfo WornToolEquipmentResultTypeInfo;
		public static ClassTypeInfo UnloadToolEquipmentTypeInfo;
		public static ClassTypeInfo UnloadToolEquipmentResultTypeInfo;
		public static ClassTypeInfo WearEquipmentTypeInfo;
		public static ClassTypeInfo WearEquipmentResultTypeInfo;
		public static ClassTypeInfo UnloadEquipmentTypeInfo;
		public static ClassTypeInfo UnloadEquipmentResultTypeInfo;
		public static ClassTypeInfo EquipmentItemNotifyTypeInfo;
		public static ClassTypeInfo ToolItemsTypeInfo;

		/// <summary>
		/// Shared by every call to Initialize, whether it is made directly or through the
		/// constructor.
		/// </summary>
		private static bool _init = false;

		/// <summary>
		/// EquipModel类型构造器
		/// </summary>
		public EquipModelFormatter()
		{
			// Constructing an instance only triggers the static registration; the instance itself
			// holds no state.
			Initialize();

		}

		/// <summary>
		/// 初始化构造器中的类型
		/// </summary>
		public static void Initialize()
		{
			if (_init)
				return;
			// The flag is set before any registration, so a later or re-entrant call returns at
			// once instead of registering the family a second time.
			_init = true;
			// The first argument is the family's id string and the second its name; each type
			// below is then added with its own id string next to its CLR type.
			TypeFamily family = new TypeFamily("ce8ff3c5-3a13-4adc-b0c5-27f8c34de073", "ZalreRen.Models.EquipModels.EquipModel");
			// Class registrations pass the callbacks in the fixed order read, write, clone,
			// equality, exchange, followed by two nulls; swapping two of them would bind the wrong
			// delegate to a slot.
			EquipInfoTypeInfo = family.RegisterClassType(typeof(EquipInfo), "e85095e7-24ec-4f5f-a6f0-47d42d1ecbc7", null, PacketFormats.Default, EquipInfo.ReadEquipInfo, EquipInfo.WriteEquipInfo, EquipInfo.CloneEquipInfo, EquipInfo.ObjectEqualsEquipInfo, EquipInfo.ExchangeEquipInfo, null, null);
			// Enum types are registered with only type, id, a null and the packet format, with no
			// custom callbacks.
			EquipTypeTypeInfo = family.RegisterEnumType(typeof(EquipType), "df9f79e2-57f9-49d7-a23a-f401ba0de91c", null, PacketFormats.Default);
			EquipLocationTypeInfo = family.RegisterEnumType(typeof(EquipLocation), "0665b002-2002-4ae6-afbe-323828faa006", null, PacketFormats.Default);
			WornToolEquipmentTypeInfo = family.RegisterClassType(typeof(WornToolEquipment), "7151b645-6a1e-43b5-9ca9-9e26b6ef76a7", null, PacketFormats.Default, WornToolEquipment.ReadWornToolEquipment, WornToolEquipment.WriteWornToolEquipment, WornToolEquipment.CloneWornToolEquipment, WornToolEquipment.ObjectEqualsWornToolEquipment, WornToolEquipment.ExchangeWornToolEquipment, null, null);
			WornToolEquipmentResultTypeInfo = family.RegisterClassType(typeof(WornToolEquipmentResult), "3787098c-6569-4a47-94f2-16ada3401ccf", null, PacketFormats.Default, WornToolEquipmentResult.ReadWornToolEquipmentResult, WornToolEquipmentResult.WriteWornToolEquipmentResult, WornToolEquipmentResult.CloneWornToolEquipmentResult, WornToolEquipmentResult.ObjectEqualsWornToolEquipmentResult, WornToolEquipmentResult.ExchangeWornToolEquipmentResult, null, null);
			UnloadToolEquipmentTypeInfo = family.RegisterClassType(typeof(UnloadToolEquipment), "e847469c-ca83-4fa5-b9b1-929253007e90", null, PacketFormats.Default, UnloadToolEquipment.ReadUnloadToolEquipment, UnloadToolEquipment.WriteUnloadToolEquipment, UnloadToolEquipment.CloneUnloadToolEquipment, UnloadToolEquipment.ObjectEqualsUnloadToolEquipment, UnloadToolEquipment.ExchangeUnloadToolEquipment, null, null);
			UnloadToolEquipmentResultTypeInfo = family.RegisterClassType(typeof(UnloadToolEquipmentResult), "5684e659-d375-4673-b9e0-02a8ae30fd9c", null, PacketFormats.Default, UnloadToolEquipmentResult.ReadUnloadToolEquipmentResult, UnloadToolEquipmentResult.WriteUnloadToolEquipmentResult, UnloadToolEquipmentResult.CloneUnloadToolEquipmentResult, UnloadToolEquipmentResult.ObjectEqualsUnloadToolEquipmentResult, UnloadToolEquipmentResult.ExchangeUnloadToolEquipmentResult, null, null);
			WearEquipmentTypeInfo = family.RegisterClassType(typeof(WearEquipment), "a1541e83-bb23-426e-9f94-20ec950724b6", null, PacketFormats.Default, WearEquipment.ReadWearEquipment, WearEquipment.WriteWearEquipment, WearEquipment.CloneWearEquipment, WearEquipment.ObjectEqualsWearEquipment, WearEquipment.ExchangeWearEquipment, null, null);
			WearEquipmentResultTypeInfo = family.RegisterClassType(typeof(WearEquipmentResult), "133b222a-b001-4cb9-97af-5887e4079f2c", null, PacketFormats.Default, WearEquipmentResult.ReadWearEquipmentResult, WearEquipmentResult.WriteWearEquipmentResult, WearEquipmentResult.CloneWearEquipmentResult, WearEquipmentResult.ObjectEqualsWearEquipmentResult, WearEquipmentResult.ExchangeWearEquipmentResult, null, null);
			UnloadEquipmentTypeInfo = family.RegisterClassType(typeof(UnloadEquipment), "edccd42f-40f5-4932-b515-d6c366029011", null, PacketFormats.Default, UnloadEquipment.ReadUnloadEquipment, UnloadEquipment.WriteUnloadEquipment, UnloadEquipment.CloneUnloadEquipment, UnloadEquipment.ObjectEqualsUnloadEquipment, UnloadEquipment.ExchangeUnloadEquipment, null, null);
			UnloadEquipmentResultTypeInfo = family.RegisterClassType(typeof(UnloadEquipmentResult), "8c4281e0-d70a-42b8-bb35-85311093f38b", null, PacketFormats.Default, UnloadEquipmentResult.ReadUnloadEquipmentResult, UnloadEquipmentResult.WriteUnloadEquipmentResult, UnloadEquipmentResult.CloneUnloadEquipmentResult, UnloadEquipmentResult.ObjectEqualsUnloadEquipmentResult, UnloadEquipmentResult.ExchangeUnloadEquipmentResult, null, null);
			EquipmentItemNotifyTypeInfo = family.RegisterClassType(typeof(EquipmentItemNotify), "15b7a19f-b7b3-4a88-baa6-fa5b9ee3d5cb", null, PacketFormats.Default, EquipmentItemNotify.ReadEquipmentItemNotify, EquipmentItemNotify.WriteEquipmentItemNotify, EquipmentItemNotify.CloneEquipmentItemNotify, EquipmentItemNotify.ObjectEqualsEquipmentItemNotify, EquipmentItemNotify.ExchangeEquipmentItemNotify, null, null);
			ToolItemsTypeInfo = family.RegisterClassType(typeof(ToolItems), "089108ae-b368-46fb-82da-6d77e7a540c0", null, PacketFormats.Default, ToolItems.ReadToolItems, ToolItems.WriteToolItems, ToolItems.CloneToolItems, ToolItems.ObjectEqualsToolItems, ToolItems.ExchangeToolItems, null, null);
			// The family is handed to ObjectType only after all its types have been added.
			ObjectType.RegisterFamily(family);
			// EquipModel is registered directly with ObjectType rather than through the family.
			ObjectType.RegisterClassType(typeof(EquipModel));
		}
	}
}
