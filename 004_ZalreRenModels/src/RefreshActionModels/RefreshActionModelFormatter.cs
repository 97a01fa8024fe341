/*
 * Builds one Melvitor TypeFamily for the refresh-action models and registers fourteen types in it.
 * Thirteen are classes, registered with their static Read, Write, Clone, ObjectEquals and Exchange
 * hooks; the fourteenth is the RefreshConditionType enum, which takes no hooks. Initialize runs
 * its body only once, guarded by a static flag, and can be reached directly or through the
 * constructor. The returned TypeInfo handles are kept in public static fields. The filled family
 * is then handed to ObjectType.RegisterFamily, and RefreshActionModel is registered separately,
 * outside the family.
 */
using Melvitor;
using Melvitor.Collections;

namespace ZalreRen.Models.RefreshActionModels
{
    /// <summary>
    /// Registers every refresh condition and refresh model type with the Melvitor type system, binding
    /// each to its read, write, clone, equality and exchange hooks so polymorphic ExInfo fields can
    /// be serialized.
    /// </summary>
    public class RefreshActionModelFormatter : IInitialize
    {
        /// <summary>
        /// Each field is assigned once inside Initialize and stays null until Initialize has run,
        /// so code that reads them must make sure registration happened first.
        /// </summary>
        public static ClassTypeInfo RefreshConditionInfoTypeInfo;
        /// <summary>
        /// The only enum handle; RegisterEnumType returns an EnumTypeInfo rather than a
        /// ClassTypeInfo.
        /// </summary>
        public static EnumTypeInfo RefreshConditionTypeTypeInfo;
        /// <summary>
        /// Handles for the RefreshCondition subtypes, in the same order as their registrations
        /// below.
        /// </summary>
        public static ClassTypeInfo CollectRefreshCondtionTypeInfo;
        public static ClassTypeInfo MoveRefreshConditionTypeInfo;
        public static ClassTypeInfo MoveNextMapConditionTypeInfo;
        public static ClassTypeInfo SleptInHotelRefreshConditionTypeInfo;
        public static ClassTypeInfo SleptInHotelRefreshCondition1TypeInfo;
        public static ClassTypeInfo SleptInHotelRefreshCondition2TypeInfo;
        /// <summary>
        /// Handles for RefreshModelInfo and the RefreshModel subtypes that follow it.
        /// </summary>
        public static ClassTypeInfo RefreshModelInfoTypeInfo;
        public static ClassTypeInfo CollectRefreshModelTypeInfo;
        public static ClassTypeInfo NpcPosRefreshModelTypeInfo;
        public static ClassTypeInfo SectRewardRefreshModelTypeInfo;
        public static ClassTypeInfo CityRefreshModelTypeInfo;
        public static ClassTypeInfo DemonizationRefreshModelTypeInfo;


        /// <summary>
        /// Set at the start of Initialize, before any registration, so every later call skips the
        /// body.
        /// </summary>
        private static bool _init;
        /// <summary>
        /// Creating an instance triggers registration. Repeated construction costs little, because
        /// Initialize returns at once after the first run.
        /// </summary>
        public RefreshActionModelFormatter()
        {
            Initialize();
        }
        public static void Initialize()
        {
            // Because _init is set before registering, a call that re-enters Initialize during
            // registration returns here without registering anything. So does a call made after a
            // first run that threw.
            if (_init) return;
            _init = true;

            // The family is identified by this fixed identifier string and the dotted name. Types
            // added to it reach ObjectType only as a group, at the end.
            TypeFamily family = new TypeFamily("1d06d1f4-171c-47ec-9c60-7bee66c433d1", "ZalreRen.Models.RefreshActionModels.RefreshActionModel");

            // Each RegisterClassType call pairs a CLR type with its own identifier string, a null
            // argument, PacketFormats.Default and that type's five static hooks, in Read, Write,
            // Clone, ObjectEquals, Exchange order. If a hook is renamed or its signature changes
            // in its class, it must be changed here too, or the build fails.
            RefreshConditionInfoTypeInfo               = family.RegisterClassType(typeof(RefreshConditionInfo), "c558a68c-ac81-45d4-8070-4131cf1f1a62", null, PacketFormats.Default, RefreshConditionInfo.ReadRefreshConditionInfo, RefreshConditionInfo.WriteRefreshConditionInfo, RefreshConditionInfo.CloneRefreshConditionInfo, RefreshConditionInfo.ObjectEqualsRefreshConditionInfo, RefreshConditionInfo.ExchangeRefreshConditionInfo);
            // Enums get no hooks, only the type, identifier, null argument and format.
            RefreshConditionTypeTypeInfo               = family.RegisterEnumType(typeof(RefreshConditionType), "cb7d5c43-6ece-40f1-bee7-f6f74ea3c110", null, PacketFormats.Default);
            // Each RefreshCondition subclass shown gets a line here. A new one would follow the
            // same pattern, with its own identifier string and static field.
            CollectRefreshCondtionTypeInfo             = family.RegisterClassType(typeof(CollectRefreshCondtion), "d0af331a-a3c4-4d09-af11-12d4e27fc2ec", null, PacketFormats.Default, CollectRefreshCondtion.ReadCollectRefreshCondtion, CollectRefreshCondtion.WriteCollectRefreshCondtion, CollectRefreshCondtion.CloneCollectRefreshCondtion, CollectRefreshCondtion.ObjectEqualsCollectRefreshCondtion, CollectRefreshCondtion.ExchangeCollectRefreshCondtion);
            MoveRefreshConditionTypeInfo               = family.RegisterClassType(typeof(MoveRefreshCondition), "5f3cd5bd-2bed-4cf4-a901-c3bbe3fb0710", null, PacketFormats.Default, MoveRefreshCondition.ReadMoveRefreshCondition, MoveRefreshCondition.WriteMoveRefreshCondition, MoveRefreshCondition.CloneMoveRefreshCondition, MoveRefreshCondition.ObjectEqualsMoveRefreshCondition, MoveRefreshCondition.ExchangeMoveRefreshCondition);
            MoveNextMapConditionTypeInfo               = family.RegisterClassType(typeof(MoveNextMapCondition), "82f53653-7849-49ce-ba14-5bb59947d20c", null, PacketFormats.Default, MoveNextMapCondition.ReadMoveNextMapCondition, MoveNextMapCondition.WriteMoveNextMapCondition, MoveNextMapCondition.CloneMoveNextMapCondition, MoveNextMapCondition.ObjectEqualsMoveNextMapCondition, MoveNextMapCondition.ExchangeMoveNextMapCondition);
            SleptInHotelRefreshConditionTypeInfo       = family.RegisterClassType(typeof(SleptInHotelRefreshCondition), "3200cf4c-7bb3-41fe-9a92-ccc3e7aa18d7", null, PacketFormats.Default, SleptInHotelRefreshCondition.ReadSleptInHotelRefreshCondition, SleptInHotelRefreshCondition.WriteSleptInHotelRefreshCondition, SleptInHotelRefreshCondition.CloneSleptInHotelRefreshCondition, SleptInHotelRefreshCondition.ObjectEqualsSleptInHotelRefreshCondition, SleptInHotelRefreshCondition.ExchangeSleptInHotelRefreshCondition);
            SleptInHotelRefreshCondition1TypeInfo      = family.RegisterClassType(typeof(SleptInHotelRefreshCondition1), "19a7ba05-6594-4e70-962a-6e01b390dda3", null, PacketFormats.Default, SleptInHotelRefreshCondition1.ReadSleptInHotelRefreshCondition1, SleptInHotelRefreshCondition1.WriteSleptInHotelRefreshCondition1, SleptInHotelRefreshCondition1.CloneSleptInHotelRefreshCondition1, SleptInHotelRefreshCondition1.ObjectEqualsSleptInHotelRefreshCondition1, SleptInHotelRefreshCondition1.ExchangeSleptInHotelRefreshCondition1);
            SleptInHotelRefreshCondition2TypeInfo      = family.RegisterClassType(typeof(SleptInHotelRefreshCondition2), "0b1aa180-1a7d-4a9d-8083-7b64115503e2", null, PacketFormats.Default, SleptInHotelRefreshCondition2.ReadSleptInHotelRefreshCondition2, SleptInHotelRefreshCondition2.WriteSleptInHotelRefreshCondition2, SleptInHotelRefreshCondition2.CloneSleptInHotelRefreshCondition2, SleptInHotelRefreshCondition2.ObjectEqualsSleptInHotelRefreshCondition2, SleptInHotelRefreshCondition2.ExchangeSleptInHotelRefreshCondition2);
            // RefreshModelInfo and the RefreshModel subtypes follow the same pattern.
            RefreshModelInfoTypeInfo                   = family.RegisterClassType(typeof(RefreshModelInfo), "05035fb4-69f0-4b42-a3aa-be0f0ed0bc7b", null, PacketFormats.Default, RefreshModelInfo.ReadRefreshModelInfo, RefreshModelInfo.WriteRefreshModelInfo, RefreshModelInfo.CloneRefreshModelInfo, RefreshModelInfo.ObjectEqualsRefreshModelInfo, RefreshModelInfo.ExchangeRefreshModelInfo);
            CollectRefreshModelTypeInfo                = family.RegisterClassType(typeof(CollectRefreshModel), "7717cd08-c217-472c-89be-6e17d24da590", null, PacketFormats.Default, CollectRefreshModel.ReadCollectRefreshModel, CollectRefreshModel.WriteCollectRefreshModel, CollectRefreshModel.CloneCollectRefreshModel, CollectRefreshModel.ObjectEqualsCollectRefreshModel, CollectRefreshModel.ExchangeCollectRefreshModel);
            NpcPosRefreshModelTypeInfo                 = family.RegisterClassType(typeof(NpcPosRefreshModel), "f059a931-6174-4f71-af59-8bcd8e52632a", null, PacketFormats.Default, NpcPosRefreshModel.ReadNpcPosRefreshModel, NpcPosRefreshModel.WriteNpcPosRefreshModel, NpcPosRefreshModel.CloneNpcPosRefreshModel, NpcPosRefreshModel.ObjectEqualsNpcPosRefreshModel, NpcPosRefreshModel.ExchangeNpcPosRefreshModel);
            SectRewardRefreshModelTypeInfo             = family.RegisterClassType(typeof(SectRewardRefreshModel), "77d13dc2-0e2b-48dc-a5ba-fc4c32763d0b", null, PacketFormats.Default, SectRewardRefreshModel.ReadSectRewardRefreshModel, SectRewardRefreshModel.WriteSectRewardRefreshModel, SectRewardRefreshModel.CloneSectRewardRefreshModel, SectRewardRefreshModel.ObjectEqualsSectRewardRefreshModel, SectRewardRefreshModel.ExchangeSectRewardRefreshModel);
            CityRefreshModelTypeInfo                   = family.RegisterClassType(typeof(CityRefreshModel), "d8d06d1f-c516-4ab6-b07e-504d6a567301", null, PacketFormats.Default, CityRefreshModel.ReadCityRefreshModel, CityRefreshModel.WriteCityRefreshModel, CityRefreshModel.CloneCityRefreshModel, CityRefreshModel.ObjectEqualsCityRefreshModel, CityRefreshModel.ExchangeCityRefreshModel);
            DemonizationRefreshModelTypeInfo           = family.RegisterClassType(typeof(DemonizationRefreshModel), "53558d1e-cad0-49be-bcbf-813ccd61db8b", null, PacketFormats.Default, DemonizationRefreshModel.ReadDemonizationRefreshModel, DemonizationRefreshModel.WriteDemonizationRefreshModel, DemonizationRefreshModel.CloneDemonizationRefreshModel, DemonizationRefreshModel.ObjectEqualsDemonizationRefreshModel, DemonizationRefreshModel.ExchangeDemonizationRefreshModel);

            

            // Registering the family after all fourteen entries are in place hands ObjectType the
            // complete set in one call.
            ObjectType.RegisterFamily(family);

            // RefreshActionModel goes through the single-argument overload, outside the family,
            // with no identifier or hooks given here.
            ObjectType.RegisterClassType(typeof(RefreshActionModel));
        }
    }
}
