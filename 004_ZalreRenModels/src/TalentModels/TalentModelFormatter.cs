/*
 * Registers the talent model classes with Melvitor's ObjectType system so they can be read,
 * written, cloned, compared and exchanged generically. Initialize creates one type family and
 * registers fourteen classes into it, each with its five static hook delegates. It then registers
 * the family and, separately, a container type. A static flag makes the work run only once however
 * many times it is called, and the constructor forwards to Initialize, so either creating an
 * instance or calling Initialize directly is enough. Each registration result is kept in a public
 * static field.
 */
using Melvitor;

namespace ZalreRen.Models.TalentModels
{
    /// <summary>
    /// 天赋配置格式化
    /// </summary>
    public class TalentModelFormatter : IInitialize
    {
        /// <summary>
        /// Each of these fields holds the ClassTypeInfo returned when its class is registered, and
        /// stays null until Initialize has run.
        /// </summary>
        public static ClassTypeInfo TalentTypeInfo;
        public static ClassTypeInfo TalentInfoTypeInfo;
        public static ClassTypeInfo TalentUnlockGameSystemTypeInfo;
        public static ClassTypeInfo TalentUnlockQuestTypeInfo;
        public static ClassTypeInfo TalentUnlockRecipeTypeInfo;
        public static ClassTypeInfo TalentUnlockSkillTypeInfo;
        public static ClassTypeInfo TalentUnlockWordLvTypeInfo;
        public static ClassTypeInfo TalentUpRefineValueTypeInfo;
        public static ClassTypeInfo TalentUnlockAnimaWineSlotTypeInfo;
        public static ClassTypeInfo UnlockTalentTypeInfo;
        public static ClassTypeInfo UnlockTalentResultTypeInfo;
        public static ClassTypeInfo UnlockTalent2TypeInfo;
        public static ClassTypeInfo TalentUnlockNotifyTypeInfo;
        public static ClassTypeInfo TalentUnlockNotifyCollectLvTypeInfo;
        /// <summary>
        /// Guards Initialize so that registration happens only on the first call.
        /// </summary>
        static bool _init;

        /// <summary>
        /// Creating an instance triggers the same one-time registration as calling Initialize
        /// directly.
        /// </summary>
        public TalentModelFormatter()
        {
            Initialize();
        }

        /// <summary>
        /// Calls after the first return immediately. The first call creates the family, fills it
        /// and registers it, in that order.
        /// </summary>
        public static void Initialize()
        {
            if (_init)
                return;

            // The flag is set before any registration, so a call that re-enters Initialize while
            // registration is under way returns at once instead of registering twice.
            _init = true;

            TypeFamily typeFamily;

            // One family groups every class below under a single id string and container name.
            // Each RegisterClassType call that follows adds to this instance.
            typeFamily = new TypeFamily("78925fb9-51cf-4453-9ba0-b47a4da088ec", "ZalreRen.Models.TalentModels.TalentModel");

            // Each registration passes the class, its id string, null and PacketFormats.None, then
            // delegates for read, write, clone, equals and exchange in that order, followed by two
            // nulls. This one wires Talent's static hooks so ObjectType calls them whenever it
            // handles a Talent.
            TalentTypeInfo = typeFamily.RegisterClassType(typeof(Talent), "cd897949-7629-4a17-be20-c31b7647f174", null, PacketFormats.None,
                new ObjectType.ReadDelegate(Talent.ReadTalent), new ObjectType.WriteDelegate(Talent.WriteTalent), new ObjectType.CloneDelegate(Talent.CloneTalent), new ObjectType.EqualsDelegate(Talent.ObjectEqualsTalent), new ObjectType.ExchangeDelegate(Talent.ExchangeTalent), null, null
                );

            // TalentInfo's registration supplies the hooks that walk all of its fields, including
            // the two unlock lists and ExInfo.
            TalentInfoTypeInfo = typeFamily.RegisterClassType(typeof(TalentInfo), "84aabcf3-74dc-42e5-97b4-ccbe3b26ab69", null, PacketFormats.None,
                new ObjectType.ReadDelegate(TalentInfo.ReadTalentInfo), new ObjectType.WriteDelegate(TalentInfo.WriteTalentInfo), new ObjectType.CloneDelegate(TalentInfo.CloneTalentInfo), new ObjectType.EqualsDelegate(TalentInfo.ObjectEqualsTalentInfo), new ObjectType.ExchangeDelegate(TalentInfo.ExchangeTalentInfo), null, null
                );

            // The registrations from here on follow the same pattern for classes whose hooks are
            // defined in their own files. Each one uses its own id string.
            TalentUnlockGameSystemTypeInfo = typeFamily.RegisterClassType(typeof(TalentUnlockGameSystem), "be71f704-3815-416f-a6af-184be1ac39ea", null, PacketFormats.None,
                new ObjectType.ReadDelegate(TalentUnlockGameSystem.ReadTalentUnlockGameSystem), new ObjectType.WriteDelegate(TalentUnlockGameSystem.WriteTalentUnlockGameSystem), new ObjectType.CloneDelegate(TalentUnlockGameSystem.CloneTalentUnlockGameSystem), new ObjectType.EqualsDelegate(TalentUnlockGameSystem.ObjectEqualsTalentUnlockGameSystem), new ObjectType.ExchangeDelegate(TalentUnlockGameSystem.ExchangeTalentUnlockGameSystem), null, null
                );

            TalentUnlockQuestTypeInfo = typeFamily.RegisterClassType(typeof(TalentUnlockQuest), "91e76383-8abb-4a8f-adac-5db69592a6bc", null, PacketFormats.None,
                new ObjectType.ReadDelegate(TalentUnlockQuest.ReadTalentUnlockQuest), new ObjectType.WriteDelegate(TalentUnlockQuest.WriteTalentUnlockQuest), new ObjectType.CloneDelegate(TalentUnlockQuest.CloneTalentUnlockQuest), new ObjectType.EqualsDelegate(TalentUnlockQuest.ObjectEqualsTalentUnlockQuest), new ObjectType.ExchangeDelegate(TalentUnlockQuest.ExchangeTalentUnlockQuest), null, null
                );

            TalentUnlockRecipeTypeInfo = typeFamily.RegisterClassType(typeof(TalentUnlockRecipe), "1bcf22a4-4eeb-4753-b85f-6bedca5b7159", null, PacketFormats.None,
                new ObjectType.ReadDelegate(TalentUnlockRecipe.ReadTalentUnlockRecipe), new ObjectType.WriteDelegate(TalentUnlockRecipe.WriteTalentUnlockRecipe), new ObjectType.CloneDelegate(TalentUnlockRecipe.CloneTalentUnlockRecipe), new ObjectType.EqualsDelegate(TalentUnlockRecipe.ObjectEqualsTalentUnlockRecipe), new ObjectType.ExchangeDelegate(TalentUnlockRecipe.ExchangeTalentUnlockRecipe), null, null
                );

            TalentUnlockSkillTypeInfo = typeFamily.RegisterClassType(typeof(TalentUnlockSkill), "8ef3a07b-b79d-403f-9446-7501c4442fcd", null, PacketFormats.None,
                new ObjectType.ReadDelegate(TalentUnlockSkill.ReadTalentUnlockSkill), new ObjectType.WriteDelegate(TalentUnlockSkill.WriteTalentUnlockSkill), new ObjectType.CloneDelegate(TalentUnlockSkill.CloneTalentUnlockSkill), new ObjectType.EqualsDelegate(TalentUnlockSkill.ObjectEqualsTalentUnlockSkill), new ObjectType.ExchangeDelegate(TalentUnlockSkill.ExchangeTalentUnlockSkill), null, null
                );

            TalentUnlockWordLvTypeInfo = typeFamily.RegisterClassType(typeof(TalentUnlockWordLv), "2357efb9-cecd-4531-9dcb-44370fe3b93e", null, PacketFormats.None,
                new ObjectType.ReadDelegate(TalentUnlockWordLv.ReadTalentUnlockWordLv), new ObjectType.WriteDelegate(TalentUnlockWordLv.WriteTalentUnlockWordLv), new ObjectType.CloneDelegate(TalentUnlockWordLv.CloneTalentUnlockWordLv), new ObjectType.EqualsDelegate(TalentUnlockWordLv.ObjectEqualsTalentUnlockWordLv), new ObjectType.ExchangeDelegate(TalentUnlockWordLv.ExchangeTalentUnlockWordLv), null, null
                );

            TalentUpRefineValueTypeInfo = typeFamily.RegisterClassType(typeof(TalentUpRefineValue), "26cbe71d-dd0b-4083-9947-d168bf478fea", null, PacketFormats.None,
                new ObjectType.ReadDelegate(TalentUpRefineValue.ReadTalentUpRefineValue), new ObjectType.WriteDelegate(TalentUpRefineValue.WriteTalentUpRefineValue), new ObjectType.CloneDelegate(TalentUpRefineValue.CloneTalentUpRefineValue), new ObjectType.EqualsDelegate(TalentUpRefineValue.ObjectEqualsTalentUpRefineValue), new ObjectType.ExchangeDelegate(TalentUpRefineValue.ExchangeTalentUpRefineValue), null, null
                );

            // TalentUnlockAnimaWineSlot derives from TalentExInfo, so this registration gives
            // ObjectType hooks for one of the classes a TalentInfo.ExInfo field can hold.
            TalentUnlockAnimaWineSlotTypeInfo = typeFamily.RegisterClassType(typeof(TalentUnlockAnimaWineSlot), "76f42dc7-d9f3-4756-8ff2-c6c1a0ff22fd", null, PacketFormats.None,
                new ObjectType.ReadDelegate(TalentUnlockAnimaWineSlot.ReadTalentUnlockAnimaWineSlot), new ObjectType.WriteDelegate(TalentUnlockAnimaWineSlot.WriteTalentUnlockAnimaWineSlot), new ObjectType.CloneDelegate(TalentUnlockAnimaWineSlot.CloneTalentUnlockAnimaWineSlot), new ObjectType.EqualsDelegate(TalentUnlockAnimaWineSlot.ObjectEqualsTalentUnlockAnimaWineSlot), new ObjectType.ExchangeDelegate(TalentUnlockAnimaWineSlot.ExchangeTalentUnlockAnimaWineSlot), null, null
                );

            // UnlockTalent, UnlockTalentResult and UnlockTalent2 are registered as three separate
            // class types, each with its own hooks and id string.
            UnlockTalentTypeInfo = typeFamily.RegisterClassType(typeof(UnlockTalent), "7e51925b-10a9-4c5c-8080-1ab148465b24", null, PacketFormats.None,
                new ObjectType.ReadDelegate(UnlockTalent.ReadUnlockTalent), new ObjectType.WriteDelegate(UnlockTalent.WriteUnlockTalent), new ObjectType.CloneDelegate(UnlockTalent.CloneUnlockTalent), new ObjectType.EqualsDelegate(UnlockTalent.ObjectEqualsUnlockTalent), new ObjectType.ExchangeDelegate(UnlockTalent.ExchangeUnlockTalent), null, null
                );

            UnlockTalentResultTypeInfo = typeFamily.RegisterClassType(typeof(UnlockTalentResult), "ff8fa809-fedf-4809-8c1c-851aed7b6640", null, PacketFormats.None,
                new ObjectType.ReadDelegate(UnlockTalentResult.ReadUnlockTalentResult), new ObjectType.WriteDelegate(UnlockTalentResult.WriteUnlockTalentResult), new ObjectType.CloneDelegate(UnlockTalentResult.CloneUnlockTalentResult), new ObjectType.EqualsDelegate(UnlockTalentResult.ObjectEqualsUnlockTalentResult), new ObjectType.ExchangeDelegate(UnlockTalentResult.ExchangeUnlockTalentResult), null, null
                );

            UnlockTalent2TypeInfo = typeFamily.RegisterClassType(typeof(UnlockTalent2), "d342037b-8755-4cb6-a154-2bcc39fe8039", null, PacketFormats.None,
                new ObjectType.ReadDelegate(UnlockTalent2.ReadUnlockTalent2), new ObjectType.WriteDelegate(UnlockTalent2.WriteUnlockTalent2), new ObjectType.CloneDelegate(UnlockTalent2.CloneUnlockTalent2), new ObjectType.EqualsDelegate(UnlockTalent2.ObjectEqualsUnlockTalent2), new ObjectType.ExchangeDelegate(UnlockTalent2.ExchangeUnlockTalent2), null, null
                );

            // The two notify classes follow the same pattern. Each result is kept in the matching
            // static field declared above.
            TalentUnlockNotifyTypeInfo = typeFamily.RegisterClassType(typeof(TalentUnlockNotify), "5c237bff-5537-419e-aa16-43ae98a95167", null, PacketFormats.None,
                new ObjectType.ReadDelegate(TalentUnlockNotify.ReadTalentUnlockNotify), new ObjectType.WriteDelegate(TalentUnlockNotify.WriteTalentUnlockNotify), new ObjectType.CloneDelegate(TalentUnlockNotify.CloneTalentUnlockNotify), new ObjectType.EqualsDelegate(TalentUnlockNotify.ObjectEqualsTalentUnlockNotify), new ObjectType.ExchangeDelegate(TalentUnlockNotify.ExchangeTalentUnlockNotify), null, null
                );

            TalentUnlockNotifyCollectLvTypeInfo = typeFamily.RegisterClassType(typeof(TalentUnlockNotifyCollectLv), "be0b7f62-6140-497a-9e39-d0c0e5946925", null, PacketFormats.None,
                new ObjectType.ReadDelegate(TalentUnlockNotifyCollectLv.ReadTalentUnlockNotifyCollectLv), new ObjectType.WriteDelegate(TalentUnlockNotifyCollectLv.WriteTalentUnlockNotifyCollectLv), new ObjectType.CloneDelegate(TalentUnlockNotifyCollectLv.CloneTalentUnlockNotifyCollectLv), new ObjectType.EqualsDelegate(TalentUnlockNotifyCollectLv.ObjectEqualsTalentUnlockNotifyCollectLv), new ObjectType.ExchangeDelegate(TalentUnlockNotifyCollectLv.ExchangeTalentUnlockNotifyCollectLv), null, null
                );


            // The family is registered with ObjectType only after all fourteen class types have
            // been added to it.
            ObjectType.RegisterFamily(typeFamily);

            //Container type
            ObjectType.RegisterClassType(typeof(TalentModel));
        }
    }

}
