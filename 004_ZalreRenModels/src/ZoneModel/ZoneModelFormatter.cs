/*
 * Registers the zone model's serializable types with the Melvitor type system and keeps their type
 * info objects in public static fields for the model classes to call. Initialize builds one
 * TypeFamily and registers ten classes, each with read, write, clone, equality and exchange hooks,
 * and four enums without hooks. It then registers the family with ObjectType, and finally
 * registers the ZoneModel class on its own. The static fields stay null until Initialize has run,
 * so it has to run before any hook that goes through them, such as ZoneMapInfo's ViewSize
 * handling. Creating an instance also runs Initialize.
 */
using Melvitor;

namespace ZalreRen.Models.ZoneModel
{
	/// <summary>
	/// Formatter
	/// </summary>
	public class ZoneModelFormatter: IInitialize
	{
		/// <summary>
		/// Each field is set once by Initialize from the matching Register call. Model classes
		/// reach nested types through these fields, for example ZoneMapInfo through
		/// ViewSizeInfoTypeInfo.
		/// </summary>
		public static ClassTypeInfo ZoneInfoTypeInfo;
		public static ClassTypeInfo ZoneMonsterInfoTypeInfo;
		public static ClassTypeInfo ZoneItemInfoTypeInfo;
		public static ClassTypeInfo ZoneMapInfoTypeInfo;
		public static ClassTypeInfo ViewSizeInfoTypeInfo;
		public static ClassTypeInfo LineupInfoTypeInfo;
		public static ClassTypeInfo LineupDataTypeInfo;
		public static EnumTypeInfo ZoneTicketTypeTypeInfo;
		public static EnumTypeInfo ZoneTypeEnumTypeInfo;
		public static EnumTypeInfo ZoneMapActionTypeTypeInfo;
		public static ClassTypeInfo ZoneRandMonsterInfoTypeInfo;
		public static ClassTypeInfo MapMonsterZoneInfoTypeInfo;
		public static ClassTypeInfo MonsterZoneListInfoTypeInfo;
		public static EnumTypeInfo MonsterDeadCdTypeTypeInfo;

        /// <summary>
        /// Lets the formatter be created as an IInitialize instance. Construction only triggers the
        /// shared static setup, which runs once however many instances are made.
        /// </summary>
        public ZoneModelFormatter()
        {
            Initialize();
        }

        /// <summary>
        /// This flag is shared by every caller of Initialize; once it is true, Initialize returns
        /// at once.
        /// </summary>
        private static bool _init = false;
        public static void Initialize()
        {
            if (_init) return;
            // The flag is set before any registration, so a call that reenters Initialize while
            // registration is under way returns without registering anything a second time.
            _init = true;
            
            // The first argument is an identifier string for the family and the second a name.
            // Every type below is registered into this one family, each with its own identifier
            // string.
            var family = new TypeFamily("1003fefc-443d-4755-9926-af02f510c5ff", "ZalreRen.Models.ZoneModel.ZoneModel");
            // Each class registration passes the type, its identifier string, null and a zero
            // PacketFormats value. It then passes the read, write, clone, equality and exchange
            // hooks in that order, followed by two nulls.
            ZoneInfoTypeInfo = family.RegisterClassType(typeof(ZalreRen.Models.ZoneModel.ZoneInfo), "b05803e0-5e89-4d69-9ee9-04b9755aacfc", null, (PacketFormats)0, ZalreRen.Models.ZoneModel.ZoneInfo.ReadZoneInfo, ZalreRen.Models.ZoneModel.ZoneInfo.WriteZoneInfo, ZalreRen.Models.ZoneModel.ZoneInfo.CloneZoneInfo, ZalreRen.Models.ZoneModel.ZoneInfo.ObjectEqualsZoneInfo, ZalreRen.Models.ZoneModel.ZoneInfo.ExchangeZoneInfo, null, null);
			ZoneMonsterInfoTypeInfo = family.RegisterClassType(typeof(ZalreRen.Models.ZoneModel.ZoneMonsterInfo), "55aa8f02-40bf-40bf-ab77-fe64606dccb9", null, (PacketFormats)0, ZalreRen.Models.ZoneModel.ZoneMonsterInfo.ReadZoneMonsterInfo, ZalreRen.Models.ZoneModel.ZoneMonsterInfo.WriteZoneMonsterInfo, ZalreRen.Models.ZoneModel.ZoneMonsterInfo.CloneZoneMonsterInfo, ZalreRen.Models.ZoneModel.ZoneMonsterInfo.ObjectEqualsZoneMonsterInfo, ZalreRen.Models.ZoneModel.ZoneMonsterInfo.ExchangeZoneMonsterInfo, null, null);
			ZoneItemInfoTypeInfo = family.RegisterClassType(typeof(ZalreRen.Models.ZoneModel.ZoneItemInfo), "9b09c9f4-e6c5-4528-8c73-ae614383c2a7", null, (PacketFormats)0, ZalreRen.Models.ZoneModel.ZoneItemInfo.ReadZoneItemInfo, ZalreRen.Models.ZoneModel.ZoneItemInfo.WriteZoneItemInfo, ZalreRen.Models.ZoneModel.ZoneItemInfo.CloneZoneItemInfo, ZalreRen.Models.ZoneModel.ZoneItemInfo.ObjectEqualsZoneItemInfo, ZalreRen.Models.ZoneModel.ZoneItemInfo.ExchangeZoneItemInfo, null, null);
			ZoneMapInfoTypeInfo = family.RegisterClassType(typeof(ZalreRen.Models.ZoneModel.ZoneMapInfo), "b3745947-4e36-4872-b24f-ba3aeb958e0e", null, (PacketFormats)0, ZalreRen.Models.ZoneModel.ZoneMapInfo.ReadZoneMapInfo, ZalreRen.Models.ZoneModel.ZoneMapInfo.WriteZoneMapInfo, ZalreRen.Models.ZoneModel.ZoneMapInfo.CloneZoneMapInfo, ZalreRen.Models.ZoneModel.ZoneMapInfo.ObjectEqualsZoneMapInfo, ZalreRen.Models.ZoneModel.ZoneMapInfo.ExchangeZoneMapInfo, null, null);
			ViewSizeInfoTypeInfo = family.RegisterClassType(typeof(ZalreRen.Models.ZoneModel.ViewSizeInfo), "4419f688-5a98-4b67-97f5-29bb061c3e20", null, (PacketFormats)0, ZalreRen.Models.ZoneModel.ViewSizeInfo.ReadViewSizeInfo, ZalreRen.Models.ZoneModel.ViewSizeInfo.WriteViewSizeInfo, ZalreRen.Models.ZoneModel.ViewSizeInfo.CloneViewSizeInfo, ZalreRen.Models.ZoneModel.ViewSizeInfo.ObjectEqualsViewSizeInfo, ZalreRen.Models.ZoneModel.ViewSizeInfo.ExchangeViewSizeInfo, null, null);
			LineupInfoTypeInfo = family.RegisterClassType(typeof(ZalreRen.Models.ZoneModel.LineupInfo), "8532f62c-38cd-44fc-902a-2127778879e4", null, (PacketFormats)0, ZalreRen.Models.ZoneModel.LineupInfo.ReadLineupInfo, ZalreRen.Models.ZoneModel.LineupInfo.WriteLineupInfo, ZalreRen.Models.ZoneModel.LineupInfo.CloneLineupInfo, ZalreRen.Models.ZoneModel.LineupInfo.ObjectEqualsLineupInfo, ZalreRen.Models.ZoneModel.LineupInfo.ExchangeLineupInfo, null, null);
			LineupDataTypeInfo = family.RegisterClassType(typeof(ZalreRen.Models.ZoneModel.LineupData), "de6e2c9d-2d6b-4039-85f3-9251c1131587", null, (PacketFormats)0, ZalreRen.Models.ZoneModel.LineupData.ReadLineupData, ZalreRen.Models.ZoneModel.LineupData.WriteLineupData, ZalreRen.Models.ZoneModel.LineupData.CloneLineupData, ZalreRen.Models.ZoneModel.LineupData.ObjectEqualsLineupData, ZalreRen.Models.ZoneModel.LineupData.ExchangeLineupData, null, null);
			// Enums are registered with only the type, an identifier string, null and a zero
			// format value, so no custom hooks are attached to them.
			ZoneTicketTypeTypeInfo = family.RegisterEnumType(typeof(ZalreRen.Models.ZoneModel.ZoneTicketType), "0b85bbbb-dfa1-4516-bc7a-391cafb48696", null, (PacketFormats)0);
			ZoneTypeEnumTypeInfo = family.RegisterEnumType(typeof(ZalreRen.Models.ZoneModel.ZoneTypeEnum), "a8bf2ea8-b225-4992-90b6-194b779a0005", null, (PacketFormats)0);
			ZoneMapActionTypeTypeInfo = family.RegisterEnumType(typeof(ZalreRen.Models.ZoneModel.ZoneMapActionType), "e4d3ef3d-8bef-4bdd-a460-5e57f9ba9016", null, (PacketFormats)0);
			ZoneRandMonsterInfoTypeInfo = family.RegisterClassType(typeof(ZalreRen.Models.ZoneModel.ZoneRandMonsterInfo), "2c439fe0-be13-42e0-ab97-8b6b55f191e7", null, (PacketFormats)0, ZalreRen.Models.ZoneModel.ZoneRandMonsterInfo.ReadZoneRandMonsterInfo, ZalreRen.Models.ZoneModel.ZoneRandMonsterInfo.WriteZoneRandMonsterInfo, ZalreRen.Models.ZoneModel.ZoneRandMonsterInfo.CloneZoneRandMonsterInfo, ZalreRen.Models.ZoneModel.ZoneRandMonsterInfo.ObjectEqualsZoneRandMonsterInfo, ZalreRen.Models.ZoneModel.ZoneRandMonsterInfo.ExchangeZoneRandMonsterInfo, null, null);
			MapMonsterZoneInfoTypeInfo = family.RegisterClassType(typeof(ZalreRen.Models.ZoneModel.MapMonsterZoneInfo), "5d22bbda-3c1c-438c-a844-d0a1f247e771", null, (PacketFormats)0, ZalreRen.Models.ZoneModel.MapMonsterZoneInfo.ReadMapMonsterZoneInfo, ZalreRen.Models.ZoneModel.MapMonsterZoneInfo.WriteMapMonsterZoneInfo, ZalreRen.Models.ZoneModel.MapMonsterZoneInfo.CloneMapMonsterZoneInfo, ZalreRen.Models.ZoneModel.MapMonsterZoneInfo.ObjectEqualsMapMonsterZoneInfo, ZalreRen.Models.ZoneModel.MapMonsterZoneInfo.ExchangeMapMonsterZoneInfo, null, null);
			MonsterZoneListInfoTypeInfo = family.RegisterClassType(typeof(ZalreRen.Models.ZoneModel.MonsterZoneListInfo), "95a0b828-d142-45b1-b862-538e59627fb3", null, (PacketFormats)0, ZalreRen.Models.ZoneModel.MonsterZoneListInfo.ReadMonsterZoneListInfo, ZalreRen.Models.ZoneModel.MonsterZoneListInfo.WriteMonsterZoneListInfo, ZalreRen.Models.ZoneModel.MonsterZoneListInfo.CloneMonsterZoneListInfo, ZalreRen.Models.ZoneModel.MonsterZoneListInfo.ObjectEqualsMonsterZoneListInfo, ZalreRen.Models.ZoneModel.MonsterZoneListInfo.ExchangeMonsterZoneListInfo, null, null);
			MonsterDeadCdTypeTypeInfo = family.RegisterEnumType(typeof(ZalreRen.Models.ZoneModel.MonsterDeadCdType), "f500475c-9aec-4b6e-a79d-3a8e034f41e1", null, (PacketFormats)0);
            // The family is handed to ObjectType only after all fourteen members have been added
            // to it.
            ObjectType.RegisterFamily(family);
            
            // Register extended class types
            ObjectType.RegisterClassType(typeof(ZalreRen.Models.ZoneModel.ZoneModel));
        }
	}
}
