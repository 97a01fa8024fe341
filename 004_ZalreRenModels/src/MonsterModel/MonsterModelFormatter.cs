/*
 * A single Melvitor type family is built for the monster model. Each record's read, write, clone,
 * equality and exchange functions are registered in it under a fixed identifier string. The
 * returned type infos are kept in public static fields, and other code, such as
 * MonsterLogbookInfo's list handling, reaches those functions through them, so Initialize must run
 * first. The family goes to ObjectType only after all its class types are added.
 */
using Melvitor;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.MonsterModel
{
    /// <summary>
    /// Registers every monster-model type with Melvitor's type system. Creating an instance also runs
    /// the registration.
    /// </summary>
    public class MonsterModelFormatter : IInitialize
    {
        public static ClassTypeInfo MonsterInfoTypeInfo;
        public static ClassTypeInfo SkillUselimitInfoTypeInfo;
        public static ClassTypeInfo MonsterLogbookInfoTypeInfo;
        public static ClassTypeInfo MonsterLogbookPosInfoTypeInfo;
        public static ClassTypeInfo PlayerMonsterLogbookItemTypeInfo;

        /// <summary>
        /// _init is set before any registration, so a later call returns at once and the static
        /// fields keep the values from the first run.
        /// </summary>
        private static bool _init;

        public MonsterModelFormatter() { Initialize(); }

        public static void Initialize()
        {
            if (_init) return;
            _init = true;

            var family = new TypeFamily("1bf6e607-b461-40d4-ac3c-f041ae464609", "ZalreRen.Models.MonsterModel.MonsterModel");

            // Each registration passes the type, its identifier string, null and default
            // PacketFormats, then the five functions in the order read, write, clone, equals,
            // exchange, then two nulls. A new type added here has to follow that order.
            MonsterInfoTypeInfo = family.RegisterClassType(typeof(MonsterInfo), "957ffe5c-392e-4415-b8c4-32496316d3cd", null, default(PacketFormats),
                MonsterInfo.ReadMonsterInfo, MonsterInfo.WriteMonsterInfo, MonsterInfo.CloneMonsterInfo,
                MonsterInfo.ObjectEqualsMonsterInfo, MonsterInfo.ExchangeMonsterInfo, null, null);

            SkillUselimitInfoTypeInfo = family.RegisterClassType(typeof(SkillUselimitInfo), "f154d214-1f53-4269-9500-53bc27da8115", null, default(PacketFormats),
                SkillUselimitInfo.ReadSkillUselimitInfo, SkillUselimitInfo.WriteSkillUselimitInfo, SkillUselimitInfo.CloneSkillUselimitInfo,
                SkillUselimitInfo.ObjectEqualsSkillUselimitInfo, SkillUselimitInfo.ExchangeSkillUselimitInfo, null, null);

            MonsterLogbookInfoTypeInfo = family.RegisterClassType(typeof(MonsterLogbookInfo), "91a65966-8b2e-4044-982b-ed43724fb2e3", null, default(PacketFormats),
                MonsterLogbookInfo.ReadMonsterLogbookInfo, MonsterLogbookInfo.WriteMonsterLogbookInfo, MonsterLogbookInfo.CloneMonsterLogbookInfo,
                MonsterLogbookInfo.ObjectEqualsMonsterLogbookInfo, MonsterLogbookInfo.ExchangeMonsterLogbookInfo, null, null);

            MonsterLogbookPosInfoTypeInfo = family.RegisterClassType(typeof(MonsterLogbookPosInfo), "b6443458-7eee-468d-b966-825f777dae3f", null, default(PacketFormats),
                MonsterLogbookPosInfo.ReadMonsterLogbookPosInfo, MonsterLogbookPosInfo.WriteMonsterLogbookPosInfo, MonsterLogbookPosInfo.CloneMonsterLogbookPosInfo,
                MonsterLogbookPosInfo.ObjectEqualsMonsterLogbookPosInfo, MonsterLogbookPosInfo.ExchangeMonsterLogbookPosInfo, null, null);

            PlayerMonsterLogbookItemTypeInfo = family.RegisterClassType(typeof(PlayerMonsterLogbookItem), "567c44b5-4f64-4ee5-abf4-a119d5e80419", null, default(PacketFormats),
                PlayerMonsterLogbookItem.ReadPlayerMonsterLogbookItem, PlayerMonsterLogbookItem.WritePlayerMonsterLogbookItem, PlayerMonsterLogbookItem.ClonePlayerMonsterLogbookItem,
                PlayerMonsterLogbookItem.ObjectEqualsPlayerMonsterLogbookItem, PlayerMonsterLogbookItem.ExchangePlayerMonsterLogbookItem, null, null);

            // The family is handed to ObjectType only after all five class types have been added
            // to it, so it is complete at that point.
            ObjectType.RegisterFamily(family);
            ObjectType.RegisterClassType(typeof(MonsterModel));
        }
    }
}
