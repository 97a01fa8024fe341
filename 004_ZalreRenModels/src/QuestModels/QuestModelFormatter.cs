/*
 * Registers the quest model types with the Melvitor type system through one TypeFamily, adding 2
 * enums and 97 classes in a fixed order. Initialize stores every descriptor that comes back in a
 * matching public static field. It then hands the family to ObjectType and registers QuestModel on
 * its own. Each class registration passes five static methods of that class, named Read, Write,
 * Clone, ObjectEquals and Exchange plus the class name, so each model class supplies its own
 * handling code. A static flag makes every call after the first return at once. The constructor
 * does nothing but call Initialize, so creating an instance and calling the static method have the
 * same effect.
 */
using Melvitor;
using Melvitor.Collections;
using Melvitor.Rex;
using Melvitor.Synchonizing;

namespace ZalreRen.Models.QuestModels
{
	/// <summary>
	/// Holds no instance state. Every field is static, so all instances and all callers share one
	/// set of descriptors and one flag, and an instance matters only because its constructor starts
	/// the registration.
	/// </summary>
	public class QuestModelFormatter : IInitialize
	{
		/// <summary>
		/// Each field from here down to KeyValueSwitchGroupInfoTypeInfo is named after the type it
		/// describes plus "TypeInfo". Each is assigned once in Initialize, in the same order as
		/// declared. All are null until Initialize has run. They are public and not readonly, so
		/// they hold whatever value was assigned last.
		/// </summary>
		public static ClassTypeInfo QuestInfoTypeInfo;
		/// <summary>
		/// Typed EnumTypeInfo rather than ClassTypeInfo because QuestType is added through
		/// RegisterEnumType. That call takes no read, write, clone, equals or exchange methods.
		/// </summary>
		public static EnumTypeInfo QuestTypeTypeInfo;
		/// <summary>
		/// QuestTypeConst and QuestTypeConstInfo are registered as classes with their own five
		/// methods. They are separate types from the QuestType enum above, and their descriptors
		/// are ClassTypeInfo.
		/// </summary>
		public static ClassTypeInfo QuestTypeConstTypeInfo;
		public static ClassTypeInfo QuestTypeConstInfoTypeInfo;
		/// <summary>
		/// These four quest-type-specific ExInfo descriptors are registered as one run right after
		/// the constants.
		/// </summary>
		public static ClassTypeInfo MainQuestExInfoTypeInfo;
		public static ClassTypeInfo DailyQuestExInfoTypeInfo;
		public static ClassTypeInfo SectQuestExInfoTypeInfo;
		public static ClassTypeInfo BountyQuestExInfoTypeInfo;
		/// <summary>
		/// PlayerQuest and PlayerBountyQuest are registered as two separate classes, each with its
		/// own id string and its own five methods, so neither descriptor stands in for the other.
		/// </summary>
		public static ClassTypeInfo PlayerQuestTypeInfo;
		public static ClassTypeInfo PlayerBountyQuestTypeInfo;
		/// <summary>
		/// The second of the two enum descriptors in this class. It is the only other field typed
		/// EnumTypeInfo, since QuestStateType goes through RegisterEnumType just as QuestType does.
		/// </summary>
		public static EnumTypeInfo QuestStateTypeTypeInfo;
		public static ClassTypeInfo PlayerQuestProgressTypeInfo;
		public static ClassTypeInfo PlayerFinishQuestTypeInfo;
		/// <summary>
		/// These seven PreCondition descriptors, from Quests through Time, are registered in one
		/// unbroken run in Initialize, after PlayerFinishQuest and before QuestConditionItem.
		/// </summary>
		public static ClassTypeInfo PreConditionQuestsTypeInfo;
		public static ClassTypeInfo PreConditionExclusiveQuestsTypeInfo;
		public static ClassTypeInfo PreConditionNegativeQuestsTypeInfo;
		public static ClassTypeInfo PreConditionItemsTypeInfo;
		public static ClassTypeInfo PreConditionExclusiveItemsTypeInfo;
		public static ClassTypeInfo PreConditionLvTypeInfo;
		public static ClassTypeInfo PreConditionTimeTypeInfo;
		/// <summary>
		/// QuestConditionItem is registered first, then the eighteen Condition descriptors that
		/// follow, ending with ConditionQuestComplete. Each condition class gets its own
		/// descriptor; none shares one with another.
		/// </summary>
		public static ClassTypeInfo QuestConditionItemTypeInfo;
		public static ClassTypeInfo ConditionMoveToTypeInfo;
		public static ClassTypeInfo ConditionTalkToNpcTypeInfo;
		public static ClassTypeInfo ConditionUseItemTypeInfo;
		public static ClassTypeInfo ConditionUnlockTalentTypeInfo;
		public static ClassTypeInfo ConditionCollectTypeInfo;
		/// <summary>
		/// The name is used as written. It must stay equal to the class name ConditionHuting and to
		/// the prefix of its five methods, because Initialize refers to them by those exact names.
		/// </summary>
		public static ClassTypeInfo ConditionHutingTypeInfo;
		public static ClassTypeInfo ConditionKillMonsterTypeInfo;
		public static ClassTypeInfo ConditionMonsterRewardTypeInfo;
		/// <summary>
		/// The name is used as written. It must match the class ConditionBugItem and its
		/// ReadConditionBugItem through ExchangeConditionBugItem methods, which Initialize refers
		/// to by name.
		/// </summary>
		public static ClassTypeInfo ConditionBugItemTypeInfo;
		public static ClassTypeInfo ConditionSoldItemTypeInfo;
		public static ClassTypeInfo ConditionGetItemTypeInfo;
		public static ClassTypeInfo ConditionHaveItemTypeInfo;
		/// <summary>
		/// Despite the trailing "Type", ConditionGetItemType is registered with RegisterClassType
		/// and supplies all five methods, so this descriptor is a ClassTypeInfo, not an
		/// EnumTypeInfo.
		/// </summary>
		public static ClassTypeInfo ConditionGetItemTypeTypeInfo;
		public static ClassTypeInfo ConditionKeyValueTypeInfo;
		public static ClassTypeInfo ConditionCharacterLvTypeInfo;
		public static ClassTypeInfo ConditionCityLvTypeInfo;
		public static ClassTypeInfo ConditionComboTypeInfo;
		public static ClassTypeInfo ConditionQuestCompleteTypeInfo;
		/// <summary>
		/// These five Submission descriptors, from Auto through MoveTo, are registered back to
		/// back, right after the condition classes.
		/// </summary>
		public static ClassTypeInfo SubmissionAutoTypeInfo;
		public static ClassTypeInfo SubmissionAutoDialogTypeInfo;
		public static ClassTypeInfo SubmissionNpcTypeInfo;
		public static ClassTypeInfo SubmissionTakeItemsTypeInfo;
		public static ClassTypeInfo SubmissionMoveToTypeInfo;
		/// <summary>
		/// Menu and level-limit descriptors. MainQuestMenuInfo and QuestMenuInfo are two distinct
		/// registered classes, as are the Role, City and Sect limit infos, each with its own id
		/// string.
		/// </summary>
		public static ClassTypeInfo MainQuestMenuInfoTypeInfo;
		public static ClassTypeInfo QuestMenuInfoTypeInfo;
		public static ClassTypeInfo RoleLvLimitInfoTypeInfo;
		public static ClassTypeInfo CityLvLimitInfoTypeInfo;
		public static ClassTypeInfo SectLvLimitInfoTypeInfo;
		public static ClassTypeInfo PreQuestMenuInfoTypeInfo;
		/// <summary>
		/// The pool descriptors, QuestPool, QuestPoolInfo, QuestPoolCell and
		/// CommunityBoardPoolCell, are kept as separate registered classes. So is the week info
		/// that follows.
		/// </summary>
		public static ClassTypeInfo QuestPoolTypeInfo;
		public static ClassTypeInfo QuestPoolInfoTypeInfo;
		public static ClassTypeInfo QuestPoolCellTypeInfo;
		public static ClassTypeInfo CommunityBoardPoolCellTypeInfo;
		/// <summary>
		/// The spelling "Borad" is part of the class and method names that Initialize refers to.
		/// Correcting it here alone would leave the field name out of step with the class it
		/// describes.
		/// </summary>
		public static ClassTypeInfo CommunityBoradWeekInfoTypeInfo;
		public static ClassTypeInfo QuestMonsterRewardTypeInfo;
		/// <summary>
		/// These eight Notify descriptors, from UnlockQuestNotify through
		/// AdventureEventsUpdateNotify, are registered as one run. QuestUpsertNotify,
		/// QuestsUpsertNotify and QuestsUpdateNotify are three separate classes.
		/// </summary>
		public static ClassTypeInfo UnlockQuestNotifyTypeInfo;
		public static ClassTypeInfo QuestGetNotifyTypeInfo;
		public static ClassTypeInfo QuestFinishNotifyTypeInfo;
		public static ClassTypeInfo QuestUpsertNotifyTypeInfo;
		public static ClassTypeInfo QuestsUpsertNotifyTypeInfo;
		public static ClassTypeInfo QuestsUpdateNotifyTypeInfo;
		public static ClassTypeInfo QuestsCanUpdateNotifyTypeInfo;
		public static ClassTypeInfo AdventureEventsUpdateNotifyTypeInfo;
		/// <summary>
		/// From here through RemoveAdventureEventsResultTypeInfo, the 32 fields form 16 pairs of a
		/// message class and its matching Result class. Initialize registers each pair on two
		/// adjacent lines, the message before its Result.
		/// </summary>
		public static ClassTypeInfo GenQuestsTypeInfo;
		public static ClassTypeInfo GenQuestsResultTypeInfo;
		public static ClassTypeInfo GenCommunityBoardQuestsTypeInfo;
		public static ClassTypeInfo GenCommunityBoardQuestsResultTypeInfo;
		public static ClassTypeInfo GetQuestTypeInfo;
		public static ClassTypeInfo GetQuestResultTypeInfo;
		public static ClassTypeInfo TakeQuestItemsTypeInfo;
		public static ClassTypeInfo TakeQuestItemsResultTypeInfo;
		public static ClassTypeInfo GetCityQuestTypeInfo;
		public static ClassTypeInfo GetCityQuestResultTypeInfo;
		public static ClassTypeInfo CityQuestTimeOutTypeInfo;
		public static ClassTypeInfo CityQuestTimeOutResultTypeInfo;
		public static ClassTypeInfo FinishQuestMoveTypeInfo;
		public static ClassTypeInfo FinishQuestMoveResultTypeInfo;
		public static ClassTypeInfo FinishQuestTalkToNpcTypeInfo;
		public static ClassTypeInfo FinishQuestTalkToNpcResultTypeInfo;
		public static ClassTypeInfo GetQuestRewardTypeInfo;
		public static ClassTypeInfo GetQuestRewardResultTypeInfo;
		/// <summary>
		/// "Comminity" is spelled as in the class GetComminityWeekReward and its methods.
		/// Initialize refers to those names exactly, so the spelling has to match them.
		/// </summary>
		public static ClassTypeInfo GetComminityWeekRewardTypeInfo;
		public static ClassTypeInfo GetComminityWeekRewardResultTypeInfo;
		public static ClassTypeInfo AbortQuestTypeInfo;
		public static ClassTypeInfo AbortQuestResultTypeInfo;
		public static ClassTypeInfo SetQuestTraceTypeInfo;
		public static ClassTypeInfo SetQuestTraceResultTypeInfo;
		/// <summary>
		/// AbortCommunityBoradQuest and RefreshCommunityBoradQuest keep the "Borad" spelling of
		/// their classes. Their Result classes are registered right after each of them.
		/// </summary>
		public static ClassTypeInfo AbortCommunityBoradQuestTypeInfo;
		public static ClassTypeInfo AbortCommunityBoradQuestResultTypeInfo;
		public static ClassTypeInfo RefreshCommunityBoradQuestTypeInfo;
		public static ClassTypeInfo RefreshCommunityBoradQuestResultTypeInfo;
		public static ClassTypeInfo CheckQuestCanTypeInfo;
		public static ClassTypeInfo CheckQuestCanResultTypeInfo;
		public static ClassTypeInfo RemoveAdventureEventsTypeInfo;
		public static ClassTypeInfo RemoveAdventureEventsResultTypeInfo;
		/// <summary>
		/// These last three descriptors are registered after all 16 message pairs, in a separate
		/// group at the end of Initialize.
		/// </summary>
		public static ClassTypeInfo AdventureEventInfoTypeInfo;
		public static ClassTypeInfo PlayerAdventureEventItemTypeInfo;
		public static ClassTypeInfo KeyValueSwitchGroupInfoTypeInfo;

		/// <summary>
		/// Guard for Initialize. It is false until the first call and then stays true for the rest
		/// of the process, because no shown code ever sets it back.
		/// </summary>
		static bool _init;

		/// <summary>
		/// Runs the static registration through an instance. The first construction, or the first
		/// direct call to Initialize, does all the work, and every later construction returns from
		/// Initialize immediately.
		/// </summary>
		public QuestModelFormatter()
		{
			Initialize();
		}

		/// <summary>
		/// Creates the family, registers 99 types on it in order, stores each descriptor, and then
		/// registers the family and QuestModel with ObjectType. There is no try or catch here, so
		/// an exception from any registration leaves this method at that point. Example: if the
		/// 40th registration throws, the first 39 fields hold descriptors, the other 60 stay null,
		/// and because _init is already true, later calls return without trying again.
		/// </summary>
		public static void Initialize()
		{
			// Example: the first call sees false and goes on to all 99 registrations. A second
			// call, for instance from another new QuestModelFormatter(), sees true and returns
			// having registered nothing.
			if (_init)
			{
				return;
			}
			// The flag is set before any registration runs. If a registration leads back into
			// Initialize while it is still working, that nested call returns at once instead of
			// starting the whole sequence a second time.
			_init = true;
	
			TypeFamily typeFamily;
			// One family collects every type in this method. Its second string is this namespace
			// followed by QuestModel, the class registered on its own at the end. The first string
			// is a fixed literal and is passed as written.
			typeFamily = new TypeFamily("0ef7e83e-c2d1-48c2-b934-13ed1970d72b", "ZalreRen.Models.QuestModels.QuestModel");

			// Arguments of every class registration, in order: the class's Type, a fixed id
			// string, null, PacketFormats.Default, then the Read, Write, Clone, ObjectEquals and
			// Exchange static methods as method groups, then two nulls. The compiler converts the
			// method groups to the parameter's delegate types, so renaming one of these methods or
			// changing its signature breaks the build here.
			QuestInfoTypeInfo = typeFamily.RegisterClassType(typeof(QuestInfo), "57da25ce-3bf7-4c58-bc46-a945d27aa326", null, PacketFormats.Default, QuestInfo.ReadQuestInfo, QuestInfo.WriteQuestInfo, QuestInfo.CloneQuestInfo, QuestInfo.ObjectEqualsQuestInfo, QuestInfo.ExchangeQuestInfo, null, null);

			// An enum registration passes only the Type, its id string, null and
			// PacketFormats.Default, with no methods. Both enums, QuestType and QuestStateType,
			// are registered this way.
			QuestTypeTypeInfo = typeFamily.RegisterEnumType(typeof(QuestType), "b83796d4-2e6c-45a6-800d-64b6ff7fa5f7", null, PacketFormats.Default);

			// Each line assigns the returned descriptor to the field with the same type name.
			// Keeping a type, its id string and its field on one line keeps the three tied
			// together when lines are moved.
			QuestTypeConstTypeInfo = typeFamily.RegisterClassType(typeof(QuestTypeConst), "cf00b38e-4331-4538-baf1-a76308f96b3e", null, PacketFormats.Default, QuestTypeConst.ReadQuestTypeConst, QuestTypeConst.WriteQuestTypeConst, QuestTypeConst.CloneQuestTypeConst, QuestTypeConst.ObjectEqualsQuestTypeConst, QuestTypeConst.ExchangeQuestTypeConst, null, null);
			QuestTypeConstInfoTypeInfo = typeFamily.RegisterClassType(typeof(QuestTypeConstInfo), "d05b0752-0955-4c72-bf40-dae6542be8c1", null, PacketFormats.Default, QuestTypeConstInfo.ReadQuestTypeConstInfo, QuestTypeConstInfo.WriteQuestTypeConstInfo, QuestTypeConstInfo.CloneQuestTypeConstInfo, QuestTypeConstInfo.ObjectEqualsQuestTypeConstInfo, QuestTypeConstInfo.ExchangeQuestTypeConstInfo, null, null);
			// The four ExInfo classes are registered in sequence, with the same argument pattern
			// as QuestInfo.
			MainQuestExInfoTypeInfo = typeFamily.RegisterClassType(typeof(MainQuestExInfo), "b18f75b7-666a-4df4-b27a-e2bf1ad23c92", null, PacketFormats.Default, MainQuestExInfo.ReadMainQuestExInfo, MainQuestExInfo.WriteMainQuestExInfo, MainQuestExInfo.CloneMainQuestExInfo, MainQuestExInfo.ObjectEqualsMainQuestExInfo, MainQuestExInfo.ExchangeMainQuestExInfo, null, null);
			DailyQuestExInfoTypeInfo = typeFamily.RegisterClassType(typeof(DailyQuestExInfo), "e9f72471-108c-4413-a891-9c344da22595", null, PacketFormats.Default, DailyQuestExInfo.ReadDailyQuestExInfo, DailyQuestExInfo.WriteDailyQuestExInfo, DailyQuestExInfo.CloneDailyQuestExInfo, DailyQuestExInfo.ObjectEqualsDailyQuestExInfo, DailyQuestExInfo.ExchangeDailyQuestExInfo, null, null);
			SectQuestExInfoTypeInfo = typeFamily.RegisterClassType(typeof(SectQuestExInfo), "fe3cbaeb-5441-4f6d-8e82-ed263db166bc", null, PacketFormats.Default, SectQuestExInfo.ReadSectQuestExInfo, SectQuestExInfo.WriteSectQuestExInfo, SectQuestExInfo.CloneSectQuestExInfo, SectQuestExInfo.ObjectEqualsSectQuestExInfo, SectQuestExInfo.ExchangeSectQuestExInfo, null, null);
			BountyQuestExInfoTypeInfo = typeFamily.RegisterClassType(typeof(BountyQuestExInfo), "d9ae872a-e969-460e-9ce9-5d0287c1da72", null, PacketFormats.Default, BountyQuestExInfo.ReadBountyQuestExInfo, BountyQuestExInfo.WriteBountyQuestExInfo, BountyQuestExInfo.CloneBountyQuestExInfo, BountyQuestExInfo.ObjectEqualsBountyQuestExInfo, BountyQuestExInfo.ExchangeBountyQuestExInfo, null, null);
			// Player quest state classes. PlayerQuest and PlayerBountyQuest are added before the
			// QuestStateType enum, which comes next.
			PlayerQuestTypeInfo = typeFamily.RegisterClassType(typeof(PlayerQuest), "cd9b54f9-cebd-4a7f-afbe-2f38d658fb9b", null, PacketFormats.Default, PlayerQuest.ReadPlayerQuest, PlayerQuest.WritePlayerQuest, PlayerQuest.ClonePlayerQuest, PlayerQuest.ObjectEqualsPlayerQuest, PlayerQuest.ExchangePlayerQuest, null, null);
			PlayerBountyQuestTypeInfo = typeFamily.RegisterClassType(typeof(PlayerBountyQuest), "48b0ef5a-e681-4417-a7c2-5a8ca256ba10", null, PacketFormats.Default, PlayerBountyQuest.ReadPlayerBountyQuest, PlayerBountyQuest.WritePlayerBountyQuest, PlayerBountyQuest.ClonePlayerBountyQuest, PlayerBountyQuest.ObjectEqualsPlayerBountyQuest, PlayerBountyQuest.ExchangePlayerBountyQuest, null, null);

			// The enum is registered in the middle of the class run. Calls run strictly in source
			// order, so QuestStateType joins the family after PlayerBountyQuest and before
			// PlayerQuestProgress.
			QuestStateTypeTypeInfo = typeFamily.RegisterEnumType(typeof(QuestStateType), "26982876-91c7-4d4a-ab7e-00d93bed4586", null, PacketFormats.Default);
			PlayerQuestProgressTypeInfo = typeFamily.RegisterClassType(typeof(PlayerQuestProgress), "32eaa1d4-36a5-40be-819f-221ddd02efb7", null, PacketFormats.Default, PlayerQuestProgress.ReadPlayerQuestProgress, PlayerQuestProgress.WritePlayerQuestProgress, PlayerQuestProgress.ClonePlayerQuestProgress, PlayerQuestProgress.ObjectEqualsPlayerQuestProgress, PlayerQuestProgress.ExchangePlayerQuestProgress, null, null);
			PlayerFinishQuestTypeInfo = typeFamily.RegisterClassType(typeof(PlayerFinishQuest), "2e5f0f45-86a0-4058-bd88-9000e99da241", null, PacketFormats.Default, PlayerFinishQuest.ReadPlayerFinishQuest, PlayerFinishQuest.WritePlayerFinishQuest, PlayerFinishQuest.ClonePlayerFinishQuest, PlayerFinishQuest.ObjectEqualsPlayerFinishQuest, PlayerFinishQuest.ExchangePlayerFinishQuest, null, null);
			// Seven PreCondition classes follow, all with PacketFormats.Default and the usual two
			// trailing nulls.
			PreConditionQuestsTypeInfo = typeFamily.RegisterClassType(typeof(PreConditionQuests), "13c13664-97fb-4166-b233-f8d6de58a0ec", null, PacketFormats.Default, PreConditionQuests.ReadPreConditionQuests, PreConditionQuests.WritePreConditionQuests, PreConditionQuests.ClonePreConditionQuests, PreConditionQuests.ObjectEqualsPreConditionQuests, PreConditionQuests.ExchangePreConditionQuests, null, null);
			PreConditionExclusiveQuestsTypeInfo = typeFamily.RegisterClassType(typeof(PreConditionExclusiveQuests), "e5493fc5-7a23-4636-b95a-25d3b639dbd9", null, PacketFormats.Default, PreConditionExclusiveQuests.ReadPreConditionExclusiveQuests, PreConditionExclusiveQuests.WritePreConditionExclusiveQuests, PreConditionExclusiveQuests.ClonePreConditionExclusiveQuests, PreConditionExclusiveQuests.ObjectEqualsPreConditionExclusiveQuests, PreConditionExclusiveQuests.ExchangePreConditionExclusiveQuests, null, null);
			PreConditionNegativeQuestsTypeInfo = typeFamily.RegisterClassType(typeof(PreConditionNegativeQuests), "38412f08-96df-4ae2-bfbf-b676f4a9bd0c", null, PacketFormats.Default, PreConditionNegativeQuests.ReadPreConditionNegativeQuests, PreConditionNegativeQuests.WritePreConditionNegativeQuests, PreConditionNegativeQuests.ClonePreConditionNegativeQuests, PreConditionNegativeQuests.ObjectEqualsPreConditionNegativeQuests, PreConditionNegativeQuests.ExchangePreConditionNegativeQuests, null, null);
			PreConditionItemsTypeInfo = typeFamily.RegisterClassType(typeof(PreConditionItems), "112e7acd-381e-4196-b9ef-8ee34c3beb6e", null, PacketFormats.Default, PreConditionItems.ReadPreConditionItems, PreConditionItems.WritePreConditionItems, PreConditionItems.ClonePreConditionItems, PreConditionItems.ObjectEqualsPreConditionItems, PreConditionItems.ExchangePreConditionItems, null, null);
			PreConditionExclusiveItemsTypeInfo = typeFamily.RegisterClassType(typeof(PreConditionExclusiveItems), "6e603f12-4ba2-4b00-8a74-67355c33dc03", null, PacketFormats.Default, PreConditionExclusiveItems.ReadPreConditionExclusiveItems, PreConditionExclusiveItems.WritePreConditionExclusiveItems, PreConditionExclusiveItems.ClonePreConditionExclusiveItems, PreConditionExclusiveItems.ObjectEqualsPreConditionExclusiveItems, PreConditionExclusiveItems.ExchangePreConditionExclusiveItems, null, null);
			PreConditionLvTypeInfo = typeFamily.RegisterClassType(typeof(PreConditionLv), "fd4123db-fde3-422e-9539-34e244ef3d5a", null, PacketFormats.Default, PreConditionLv.ReadPreConditionLv, PreConditionLv.WritePreConditionLv, PreConditionLv.ClonePreConditionLv, PreConditionLv.ObjectEqualsPreConditionLv, PreConditionLv.ExchangePreConditionLv, null, null);
			PreConditionTimeTypeInfo = typeFamily.RegisterClassType(typeof(PreConditionTime), "ab3b7515-a599-4471-a67d-c503f8bef01c", null, PacketFormats.Default, PreConditionTime.ReadPreConditionTime, PreConditionTime.WritePreConditionTime, PreConditionTime.ClonePreConditionTime, PreConditionTime.ObjectEqualsPreConditionTime, PreConditionTime.ExchangePreConditionTime, null, null);


			// Condition classes begin here, with QuestConditionItem first and eighteen Condition
			// classes after it, in the same order as their fields.
			QuestConditionItemTypeInfo = typeFamily.RegisterClassType(typeof(QuestConditionItem), "e8087fe0-c886-48ce-95bb-eea6342a304a", null, PacketFormats.Default, QuestConditionItem.ReadQuestConditionItem, QuestConditionItem.WriteQuestConditionItem, QuestConditionItem.CloneQuestConditionItem, QuestConditionItem.ObjectEqualsQuestConditionItem, QuestConditionItem.ExchangeQuestConditionItem, null, null);
			ConditionMoveToTypeInfo = typeFamily.RegisterClassType(typeof(ConditionMoveTo), "ae9722a3-0309-46a8-902b-db9103a4d1a5", null, PacketFormats.Default, ConditionMoveTo.ReadConditionMoveTo, ConditionMoveTo.WriteConditionMoveTo, ConditionMoveTo.CloneConditionMoveTo, ConditionMoveTo.ObjectEqualsConditionMoveTo, ConditionMoveTo.ExchangeConditionMoveTo, null, null);
			ConditionTalkToNpcTypeInfo = typeFamily.RegisterClassType(typeof(ConditionTalkToNpc), "af451e71-ae40-4a54-a932-dce4d792de16", null, PacketFormats.Default, ConditionTalkToNpc.ReadConditionTalkToNpc, ConditionTalkToNpc.WriteConditionTalkToNpc, ConditionTalkToNpc.CloneConditionTalkToNpc, ConditionTalkToNpc.ObjectEqualsConditionTalkToNpc, ConditionTalkToNpc.ExchangeConditionTalkToNpc, null, null);
			ConditionUseItemTypeInfo = typeFamily.RegisterClassType(typeof(ConditionUseItem), "85d3f14a-7849-42d8-a14c-dd054559eb05", null, PacketFormats.Default, ConditionUseItem.ReadConditionUseItem, ConditionUseItem.WriteConditionUseItem, ConditionUseItem.CloneConditionUseItem, ConditionUseItem.ObjectEqualsConditionUseItem, ConditionUseItem.ExchangeConditionUseItem, null, null);
			ConditionUnlockTalentTypeInfo = typeFamily.RegisterClassType(typeof(ConditionUnlockTalent), "f72a0099-a405-4cfa-98d6-75bc28a05b57", null, PacketFormats.Default, ConditionUnlockTalent.ReadConditionUnlockTalent, ConditionUnlockTalent.WriteConditionUnlockTalent, ConditionUnlockTalent.CloneConditionUnlockTalent, ConditionUnlockTalent.ObjectEqualsConditionUnlockTalent, ConditionUnlockTalent.ExchangeConditionUnlockTalent, null, null);
			ConditionCollectTypeInfo = typeFamily.RegisterClassType(typeof(ConditionCollect), "c2ac5b40-6483-4552-8e0b-833383b9f587", null, PacketFormats.Default, ConditionCollect.ReadConditionCollect, ConditionCollect.WriteConditionCollect, ConditionCollect.CloneConditionCollect, ConditionCollect.ObjectEqualsConditionCollect, ConditionCollect.ExchangeConditionCollect, null, null);
			// Uses the ConditionHuting class and its method names exactly as they are spelled. The
			// field on the left, the typeof argument and all five method groups have to stay in
			// step.
			ConditionHutingTypeInfo = typeFamily.RegisterClassType(typeof(ConditionHuting), "e25d80ed-0db7-4fbb-91a3-c6f9b1f7f459", null, PacketFormats.Default, ConditionHuting.ReadConditionHuting, ConditionHuting.WriteConditionHuting, ConditionHuting.CloneConditionHuting, ConditionHuting.ObjectEqualsConditionHuting, ConditionHuting.ExchangeConditionHuting, null, null);
			ConditionKillMonsterTypeInfo = typeFamily.RegisterClassType(typeof(ConditionKillMonster), "64a06ae7-90d2-43e0-939c-dd6f092a3da2", null, PacketFormats.Default, ConditionKillMonster.ReadConditionKillMonster, ConditionKillMonster.WriteConditionKillMonster, ConditionKillMonster.CloneConditionKillMonster, ConditionKillMonster.ObjectEqualsConditionKillMonster, ConditionKillMonster.ExchangeConditionKillMonster, null, null);
			ConditionMonsterRewardTypeInfo = typeFamily.RegisterClassType(typeof(ConditionMonsterReward), "781a1ad1-9328-414a-a218-d560b4001e52", null, PacketFormats.Default, ConditionMonsterReward.ReadConditionMonsterReward, ConditionMonsterReward.WriteConditionMonsterReward, ConditionMonsterReward.CloneConditionMonsterReward, ConditionMonsterReward.ObjectEqualsConditionMonsterReward, ConditionMonsterReward.ExchangeConditionMonsterReward, null, null);
			// Passes typeof(ConditionBugItem) together with ConditionBugItem's own five methods.
			// Mixing in another class's methods would hand the family a descriptor with mismatched
			// code.
			ConditionBugItemTypeInfo = typeFamily.RegisterClassType(typeof(ConditionBugItem), "3f598358-ceff-4444-be90-b3f8ef53cafc", null, PacketFormats.Default, ConditionBugItem.ReadConditionBugItem, ConditionBugItem.WriteConditionBugItem, ConditionBugItem.CloneConditionBugItem, ConditionBugItem.ObjectEqualsConditionBugItem, ConditionBugItem.ExchangeConditionBugItem, null, null);
			ConditionSoldItemTypeInfo = typeFamily.RegisterClassType(typeof(ConditionSoldItem), "dfb9409c-f1d4-4f71-99c5-6ad3ca199dd5", null, PacketFormats.Default, ConditionSoldItem.ReadConditionSoldItem, ConditionSoldItem.WriteConditionSoldItem, ConditionSoldItem.CloneConditionSoldItem, ConditionSoldItem.ObjectEqualsConditionSoldItem, ConditionSoldItem.ExchangeConditionSoldItem, null, null);
			ConditionGetItemTypeInfo = typeFamily.RegisterClassType(typeof(ConditionGetItem), "4de04589-6ca2-4993-9d7b-4e256de987fd", null, PacketFormats.Default, ConditionGetItem.ReadConditionGetItem, ConditionGetItem.WriteConditionGetItem, ConditionGetItem.CloneConditionGetItem, ConditionGetItem.ObjectEqualsConditionGetItem, ConditionGetItem.ExchangeConditionGetItem, null, null);
			ConditionHaveItemTypeInfo = typeFamily.RegisterClassType(typeof(ConditionHaveItem), "4ce42169-eefc-4dc5-babf-f4e68e328871", null, PacketFormats.Default, ConditionHaveItem.ReadConditionHaveItem, ConditionHaveItem.WriteConditionHaveItem, ConditionHaveItem.CloneConditionHaveItem, ConditionHaveItem.ObjectEqualsConditionHaveItem, ConditionHaveItem.ExchangeConditionHaveItem, null, null);
			// Goes through RegisterClassType, not RegisterEnumType, so ConditionGetItemType has to
			// provide all five static methods named after it.
			ConditionGetItemTypeTypeInfo = typeFamily.RegisterClassType(typeof(ConditionGetItemType), "06393cd3-f92b-4d77-a7d1-0e78ec061007", null, PacketFormats.Default, ConditionGetItemType.ReadConditionGetItemType, ConditionGetItemType.WriteConditionGetItemType, ConditionGetItemType.CloneConditionGetItemType, ConditionGetItemType.ObjectEqualsConditionGetItemType, ConditionGetItemType.ExchangeConditionGetItemType, null, null);
			ConditionKeyValueTypeInfo = typeFamily.RegisterClassType(typeof(ConditionKeyValue), "33100dc3-b9bc-43d0-b73a-df1b2c72a6d6", null, PacketFormats.Default, ConditionKeyValue.ReadConditionKeyValue, ConditionKeyValue.WriteConditionKeyValue, ConditionKeyValue.CloneConditionKeyValue, ConditionKeyValue.ObjectEqualsConditionKeyValue, ConditionKeyValue.ExchangeConditionKeyValue, null, null);
			ConditionCharacterLvTypeInfo = typeFamily.RegisterClassType(typeof(ConditionCharacterLv), "4ebea539-3d9a-41f5-a91f-328b05dbd2c8", null, PacketFormats.Default, ConditionCharacterLv.ReadConditionCharacterLv, ConditionCharacterLv.WriteConditionCharacterLv, ConditionCharacterLv.CloneConditionCharacterLv, ConditionCharacterLv.ObjectEqualsConditionCharacterLv, ConditionCharacterLv.ExchangeConditionCharacterLv, null, null);
			ConditionCityLvTypeInfo = typeFamily.RegisterClassType(typeof(ConditionCityLv), "6c915bb8-a32b-43c3-947a-59ce642e835f", null, PacketFormats.Default, ConditionCityLv.ReadConditionCityLv, ConditionCityLv.WriteConditionCityLv, ConditionCityLv.CloneConditionCityLv, ConditionCityLv.ObjectEqualsConditionCityLv, ConditionCityLv.ExchangeConditionCityLv, null, null);
			// ConditionCombo and ConditionQuestComplete end the condition run. The next line
			// starts the submission classes.
			ConditionComboTypeInfo = typeFamily.RegisterClassType(typeof(ConditionCombo), "a4b235b0-64a9-4fa0-b2f2-b2e1fa4bc3fc", null, PacketFormats.Default, ConditionCombo.ReadConditionCombo, ConditionCombo.WriteConditionCombo, ConditionCombo.CloneConditionCombo, ConditionCombo.ObjectEqualsConditionCombo, ConditionCombo.ExchangeConditionCombo, null, null);
			ConditionQuestCompleteTypeInfo = typeFamily.RegisterClassType(typeof(ConditionQuestComplete), "06bdf29a-09f6-458e-bc35-549540ea0b89", null, PacketFormats.Default, ConditionQuestComplete.ReadConditionQuestComplete, ConditionQuestComplete.WriteConditionQuestComplete, ConditionQuestComplete.CloneConditionQuestComplete, ConditionQuestComplete.ObjectEqualsConditionQuestComplete, ConditionQuestComplete.ExchangeConditionQuestComplete, null, null);
			// The five Submission classes are registered here, from SubmissionAuto to
			// SubmissionMoveTo.
			SubmissionAutoTypeInfo = typeFamily.RegisterClassType(typeof(SubmissionAuto), "b3971955-2640-4c13-bc33-717d937542d9", null, PacketFormats.Default, SubmissionAuto.ReadSubmissionAuto, SubmissionAuto.WriteSubmissionAuto, SubmissionAuto.CloneSubmissionAuto, SubmissionAuto.ObjectEqualsSubmissionAuto, SubmissionAuto.ExchangeSubmissionAuto, null, null);
			SubmissionAutoDialogTypeInfo = typeFamily.RegisterClassType(typeof(SubmissionAutoDialog), "74a8286a-03c7-48d2-baac-15b03b314a44", null, PacketFormats.Default, SubmissionAutoDialog.ReadSubmissionAutoDialog, SubmissionAutoDialog.WriteSubmissionAutoDialog, SubmissionAutoDialog.CloneSubmissionAutoDialog, SubmissionAutoDialog.ObjectEqualsSubmissionAutoDialog, SubmissionAutoDialog.ExchangeSubmissionAutoDialog, null, null);
			SubmissionNpcTypeInfo = typeFamily.RegisterClassType(typeof(SubmissionNpc), "c87bbdc1-dbd9-4cd4-a7b9-7acb496c2d48", null, PacketFormats.Default, SubmissionNpc.ReadSubmissionNpc, SubmissionNpc.WriteSubmissionNpc, SubmissionNpc.CloneSubmissionNpc, SubmissionNpc.ObjectEqualsSubmissionNpc, SubmissionNpc.ExchangeSubmissionNpc, null, null);
			SubmissionTakeItemsTypeInfo = typeFamily.RegisterClassType(typeof(SubmissionTakeItems), "74eb92e9-a693-47da-a56d-1c9368d18ec2", null, PacketFormats.Default, SubmissionTakeItems.ReadSubmissionTakeItems, SubmissionTakeItems.WriteSubmissionTakeItems, SubmissionTakeItems.CloneSubmissionTakeItems, SubmissionTakeItems.ObjectEqualsSubmissionTakeItems, SubmissionTakeItems.ExchangeSubmissionTakeItems, null, null);
			SubmissionMoveToTypeInfo = typeFamily.RegisterClassType(typeof(SubmissionMoveTo), "41867e04-d269-4a00-a5d3-274f15956ee3", null, PacketFormats.Default, SubmissionMoveTo.ReadSubmissionMoveTo, SubmissionMoveTo.WriteSubmissionMoveTo, SubmissionMoveTo.CloneSubmissionMoveTo, SubmissionMoveTo.ObjectEqualsSubmissionMoveTo, SubmissionMoveTo.ExchangeSubmissionMoveTo, null, null);
			// Menu info classes and the three level-limit classes, then PreQuestMenuInfo, are
			// registered before the pool classes.
			MainQuestMenuInfoTypeInfo = typeFamily.RegisterClassType(typeof(MainQuestMenuInfo), "87aff1ce-9d4f-4cd4-8654-42f6b8dc6b92", null, PacketFormats.Default, MainQuestMenuInfo.ReadMainQuestMenuInfo, MainQuestMenuInfo.WriteMainQuestMenuInfo, MainQuestMenuInfo.CloneMainQuestMenuInfo, MainQuestMenuInfo.ObjectEqualsMainQuestMenuInfo, MainQuestMenuInfo.ExchangeMainQuestMenuInfo, null, null);
			QuestMenuInfoTypeInfo = typeFamily.RegisterClassType(typeof(QuestMenuInfo), "e5f784a5-128c-432b-90f8-cd172a6d7fbb", null, PacketFormats.Default, QuestMenuInfo.ReadQuestMenuInfo, QuestMenuInfo.WriteQuestMenuInfo, QuestMenuInfo.CloneQuestMenuInfo, QuestMenuInfo.ObjectEqualsQuestMenuInfo, QuestMenuInfo.ExchangeQuestMenuInfo, null, null);
			RoleLvLimitInfoTypeInfo = typeFamily.RegisterClassType(typeof(RoleLvLimitInfo), "2b76bade-9aed-40e3-bce2-f8e7cae6ac1a", null, PacketFormats.Default, RoleLvLimitInfo.ReadRoleLvLimitInfo, RoleLvLimitInfo.WriteRoleLvLimitInfo, RoleLvLimitInfo.CloneRoleLvLimitInfo, RoleLvLimitInfo.ObjectEqualsRoleLvLimitInfo, RoleLvLimitInfo.ExchangeRoleLvLimitInfo, null, null);
			CityLvLimitInfoTypeInfo = typeFamily.RegisterClassType(typeof(CityLvLimitInfo), "444c17bd-020f-46be-99f2-5aaaf084ae45", null, PacketFormats.Default, CityLvLimitInfo.ReadCityLvLimitInfo, CityLvLimitInfo.WriteCityLvLimitInfo, CityLvLimitInfo.CloneCityLvLimitInfo, CityLvLimitInfo.ObjectEqualsCityLvLimitInfo, CityLvLimitInfo.ExchangeCityLvLimitInfo, null, null);
			SectLvLimitInfoTypeInfo = typeFamily.RegisterClassType(typeof(SectLvLimitInfo), "04b934ed-b205-43c7-ac02-9b290db64589", null, PacketFormats.Default, SectLvLimitInfo.ReadSectLvLimitInfo, SectLvLimitInfo.WriteSectLvLimitInfo, SectLvLimitInfo.CloneSectLvLimitInfo, SectLvLimitInfo.ObjectEqualsSectLvLimitInfo, SectLvLimitInfo.ExchangeSectLvLimitInfo, null, null);
			PreQuestMenuInfoTypeInfo = typeFamily.RegisterClassType(typeof(PreQuestMenuInfo), "2f98d943-83b8-4cc5-88e0-1c9a333294a7", null, PacketFormats.Default, PreQuestMenuInfo.ReadPreQuestMenuInfo, PreQuestMenuInfo.WritePreQuestMenuInfo, PreQuestMenuInfo.ClonePreQuestMenuInfo, PreQuestMenuInfo.ObjectEqualsPreQuestMenuInfo, PreQuestMenuInfo.ExchangePreQuestMenuInfo, null, null);
			// Pool classes. QuestPool, QuestPoolInfo, QuestPoolCell and CommunityBoardPoolCell are
			// each a separate registration with their own id string.
			QuestPoolTypeInfo = typeFamily.RegisterClassType(typeof(QuestPool), "99840d53-f357-44b5-8f73-f2953848bcd9", null, PacketFormats.Default, QuestPool.ReadQuestPool, QuestPool.WriteQuestPool, QuestPool.CloneQuestPool, QuestPool.ObjectEqualsQuestPool, QuestPool.ExchangeQuestPool, null, null);
			QuestPoolInfoTypeInfo = typeFamily.RegisterClassType(typeof(QuestPoolInfo), "e0c4934a-130e-4161-a699-87ffa7739076", null, PacketFormats.Default, QuestPoolInfo.ReadQuestPoolInfo, QuestPoolInfo.WriteQuestPoolInfo, QuestPoolInfo.CloneQuestPoolInfo, QuestPoolInfo.ObjectEqualsQuestPoolInfo, QuestPoolInfo.ExchangeQuestPoolInfo, null, null);
			QuestPoolCellTypeInfo = typeFamily.RegisterClassType(typeof(QuestPoolCell), "97683f1b-d05f-4a4d-b9df-0bf00b61dc30", null, PacketFormats.Default, QuestPoolCell.ReadQuestPoolCell, QuestPoolCell.WriteQuestPoolCell, QuestPoolCell.CloneQuestPoolCell, QuestPoolCell.ObjectEqualsQuestPoolCell, QuestPoolCell.ExchangeQuestPoolCell, null, null);
			CommunityBoardPoolCellTypeInfo = typeFamily.RegisterClassType(typeof(CommunityBoardPoolCell), "a1588ff5-36c9-4283-9318-72d30f29f037", null, PacketFormats.Default, CommunityBoardPoolCell.ReadCommunityBoardPoolCell, CommunityBoardPoolCell.WriteCommunityBoardPoolCell, CommunityBoardPoolCell.CloneCommunityBoardPoolCell, CommunityBoardPoolCell.ObjectEqualsCommunityBoardPoolCell, CommunityBoardPoolCell.ExchangeCommunityBoardPoolCell, null, null);
			// Registered under the class's own spelling, CommunityBoradWeekInfo. The typeof, the
			// method groups and the field all use that spelling.
			CommunityBoradWeekInfoTypeInfo = typeFamily.RegisterClassType(typeof(CommunityBoradWeekInfo), "0dbe7320-3311-4190-b281-96869f9ce5bf", null, PacketFormats.Default, CommunityBoradWeekInfo.ReadCommunityBoradWeekInfo, CommunityBoradWeekInfo.WriteCommunityBoradWeekInfo, CommunityBoradWeekInfo.CloneCommunityBoradWeekInfo, CommunityBoradWeekInfo.ObjectEqualsCommunityBoradWeekInfo, CommunityBoradWeekInfo.ExchangeCommunityBoradWeekInfo, null, null);
			// QuestMonsterReward is registered separately from ConditionMonsterReward above, with
			// its own id string and methods.
			QuestMonsterRewardTypeInfo = typeFamily.RegisterClassType(typeof(QuestMonsterReward), "04bbba02-8777-49c7-aee0-8098e8360188", null, PacketFormats.Default, QuestMonsterReward.ReadQuestMonsterReward, QuestMonsterReward.WriteQuestMonsterReward, QuestMonsterReward.CloneQuestMonsterReward, QuestMonsterReward.ObjectEqualsQuestMonsterReward, QuestMonsterReward.ExchangeQuestMonsterReward, null, null);
			// Eight notify classes are registered in a row. Each takes the same argument pattern
			// as every other class here.
			UnlockQuestNotifyTypeInfo = typeFamily.RegisterClassType(typeof(UnlockQuestNotify), "16de9f52-ec45-4e82-9124-8889c3e3a551", null, PacketFormats.Default, UnlockQuestNotify.ReadUnlockQuestNotify, UnlockQuestNotify.WriteUnlockQuestNotify, UnlockQuestNotify.CloneUnlockQuestNotify, UnlockQuestNotify.ObjectEqualsUnlockQuestNotify, UnlockQuestNotify.ExchangeUnlockQuestNotify, null, null);
			QuestGetNotifyTypeInfo = typeFamily.RegisterClassType(typeof(QuestGetNotify), "db6e689f-c4b8-42de-9b7f-b561493dde38", null, PacketFormats.Default, QuestGetNotify.ReadQuestGetNotify, QuestGetNotify.WriteQuestGetNotify, QuestGetNotify.CloneQuestGetNotify, QuestGetNotify.ObjectEqualsQuestGetNotify, QuestGetNotify.ExchangeQuestGetNotify, null, null);
			QuestFinishNotifyTypeInfo = typeFamily.RegisterClassType(typeof(QuestFinishNotify), "c82f0cd9-542f-4eed-82ba-93d1bf314a3d", null, PacketFormats.Default, QuestFinishNotify.ReadQuestFinishNotify, QuestFinishNotify.WriteQuestFinishNotify, QuestFinishNotify.CloneQuestFinishNotify, QuestFinishNotify.ObjectEqualsQuestFinishNotify, QuestFinishNotify.ExchangeQuestFinishNotify, null, null);
			QuestUpsertNotifyTypeInfo = typeFamily.RegisterClassType(typeof(QuestUpsertNotify), "e50d2b13-0a10-443e-9a93-3491c81a6cdc", null, PacketFormats.Default, QuestUpsertNotify.ReadQuestUpsertNotify, QuestUpsertNotify.WriteQuestUpsertNotify, QuestUpsertNotify.CloneQuestUpsertNotify, QuestUpsertNotify.ObjectEqualsQuestUpsertNotify, QuestUpsertNotify.ExchangeQuestUpsertNotify, null, null);
			QuestsUpsertNotifyTypeInfo = typeFamily.RegisterClassType(typeof(QuestsUpsertNotify), "4ee4d6e7-e2a0-485b-94a8-9b7d46fb45ad", null, PacketFormats.Default, QuestsUpsertNotify.ReadQuestsUpsertNotify, QuestsUpsertNotify.WriteQuestsUpsertNotify, QuestsUpsertNotify.CloneQuestsUpsertNotify, QuestsUpsertNotify.ObjectEqualsQuestsUpsertNotify, QuestsUpsertNotify.ExchangeQuestsUpsertNotify, null, null);
			QuestsUpdateNotifyTypeInfo = typeFamily.RegisterClassType(typeof(QuestsUpdateNotify), "5c8d1372-c097-48bc-b37a-7a90fcf30761", null, PacketFormats.Default, QuestsUpdateNotify.ReadQuestsUpdateNotify, QuestsUpdateNotify.WriteQuestsUpdateNotify, QuestsUpdateNotify.CloneQuestsUpdateNotify, QuestsUpdateNotify.ObjectEqualsQuestsUpdateNotify, QuestsUpdateNotify.ExchangeQuestsUpdateNotify, null, null);
			QuestsCanUpdateNotifyTypeInfo = typeFamily.RegisterClassType(typeof(QuestsCanUpdateNotify), "bce0c861-d482-4baf-8a2f-2cebef9b9d1f", null, PacketFormats.Default, QuestsCanUpdateNotify.ReadQuestsCanUpdateNotify, QuestsCanUpdateNotify.WriteQuestsCanUpdateNotify, QuestsCanUpdateNotify.CloneQuestsCanUpdateNotify, QuestsCanUpdateNotify.ObjectEqualsQuestsCanUpdateNotify, QuestsCanUpdateNotify.ExchangeQuestsCanUpdateNotify, null, null);
			AdventureEventsUpdateNotifyTypeInfo = typeFamily.RegisterClassType(typeof(AdventureEventsUpdateNotify), "64239cc2-bc03-4814-b876-391cce31fe8f", null, PacketFormats.Default, AdventureEventsUpdateNotify.ReadAdventureEventsUpdateNotify, AdventureEventsUpdateNotify.WriteAdventureEventsUpdateNotify, AdventureEventsUpdateNotify.CloneAdventureEventsUpdateNotify, AdventureEventsUpdateNotify.ObjectEqualsAdventureEventsUpdateNotify, AdventureEventsUpdateNotify.ExchangeAdventureEventsUpdateNotify, null, null);
			// From here to RemoveAdventureEventsResult, each message class is followed at once by
			// its Result class, giving 16 adjacent pairs. GenQuests and GenQuestsResult are the
			// first pair.
			GenQuestsTypeInfo = typeFamily.RegisterClassType(typeof(GenQuests), "779b94ee-dab9-40a9-ba8e-c8613e413d33", null, PacketFormats.Default, GenQuests.ReadGenQuests, GenQuests.WriteGenQuests, GenQuests.CloneGenQuests, GenQuests.ObjectEqualsGenQuests, GenQuests.ExchangeGenQuests, null, null);
			GenQuestsResultTypeInfo = typeFamily.RegisterClassType(typeof(GenQuestsResult), "48e9f98b-aa61-42d5-a53e-38d8e895814e", null, PacketFormats.Default, GenQuestsResult.ReadGenQuestsResult, GenQuestsResult.WriteGenQuestsResult, GenQuestsResult.CloneGenQuestsResult, GenQuestsResult.ObjectEqualsGenQuestsResult, GenQuestsResult.ExchangeGenQuestsResult, null, null);
			GenCommunityBoardQuestsTypeInfo = typeFamily.RegisterClassType(typeof(GenCommunityBoardQuests), "7bf2b757-677c-4291-92e2-265f12ab86c1", null, PacketFormats.Default, GenCommunityBoardQuests.ReadGenCommunityBoardQuests, GenCommunityBoardQuests.WriteGenCommunityBoardQuests, GenCommunityBoardQuests.CloneGenCommunityBoardQuests, GenCommunityBoardQuests.ObjectEqualsGenCommunityBoardQuests, GenCommunityBoardQuests.ExchangeGenCommunityBoardQuests, null, null);
			GenCommunityBoardQuestsResultTypeInfo = typeFamily.RegisterClassType(typeof(GenCommunityBoardQuestsResult), "dc40c5d2-4385-4bc6-9c3e-2b23afda8e7e", null, PacketFormats.Default, GenCommunityBoardQuestsResult.ReadGenCommunityBoardQuestsResult, GenCommunityBoardQuestsResult.WriteGenCommunityBoardQuestsResult, GenCommunityBoardQuestsResult.CloneGenCommunityBoardQuestsResult, GenCommunityBoardQuestsResult.ObjectEqualsGenCommunityBoardQuestsResult, GenCommunityBoardQuestsResult.ExchangeGenCommunityBoardQuestsResult, null, null);
			// GetQuest and GetQuestResult are a separate pair from GetCityQuest and
			// GetCityQuestResult registered two lines below.
			GetQuestTypeInfo = typeFamily.RegisterClassType(typeof(GetQuest), "c05b6bb5-06c4-4bd4-8d96-b2ea8b11d315", null, PacketFormats.Default, GetQuest.ReadGetQuest, GetQuest.WriteGetQuest, GetQuest.CloneGetQuest, GetQuest.ObjectEqualsGetQuest, GetQuest.ExchangeGetQuest, null, null);
			GetQuestResultTypeInfo = typeFamily.RegisterClassType(typeof(GetQuestResult), "6903935e-1a84-4e85-80e9-9fb355a4b111", null, PacketFormats.Default, GetQuestResult.ReadGetQuestResult, GetQuestResult.WriteGetQuestResult, GetQuestResult.CloneGetQuestResult, GetQuestResult.ObjectEqualsGetQuestResult, GetQuestResult.ExchangeGetQuestResult, null, null);
			TakeQuestItemsTypeInfo = typeFamily.RegisterClassType(typeof(TakeQuestItems), "da42175a-186b-4a63-bcf3-9844cc7696ff", null, PacketFormats.Default, TakeQuestItems.ReadTakeQuestItems, TakeQuestItems.WriteTakeQuestItems, TakeQuestItems.CloneTakeQuestItems, TakeQuestItems.ObjectEqualsTakeQuestItems, TakeQuestItems.ExchangeTakeQuestItems, null, null);
			TakeQuestItemsResultTypeInfo = typeFamily.RegisterClassType(typeof(TakeQuestItemsResult), "a4cfbce5-49cb-411e-bfd8-773bb35dfc9b", null, PacketFormats.Default, TakeQuestItemsResult.ReadTakeQuestItemsResult, TakeQuestItemsResult.WriteTakeQuestItemsResult, TakeQuestItemsResult.CloneTakeQuestItemsResult, TakeQuestItemsResult.ObjectEqualsTakeQuestItemsResult, TakeQuestItemsResult.ExchangeTakeQuestItemsResult, null, null);
			GetCityQuestTypeInfo = typeFamily.RegisterClassType(typeof(GetCityQuest), "a457e5ab-f50a-4d4b-ac30-6de6c0455277", null, PacketFormats.Default, GetCityQuest.ReadGetCityQuest, GetCityQuest.WriteGetCityQuest, GetCityQuest.CloneGetCityQuest, GetCityQuest.ObjectEqualsGetCityQuest, GetCityQuest.ExchangeGetCityQuest, null, null);
			GetCityQuestResultTypeInfo = typeFamily.RegisterClassType(typeof(GetCityQuestResult), "0abb8317-07e4-4744-8c61-02d0a0bf6533", null, PacketFormats.Default, GetCityQuestResult.ReadGetCityQuestResult, GetCityQuestResult.WriteGetCityQuestResult, GetCityQuestResult.CloneGetCityQuestResult, GetCityQuestResult.ObjectEqualsGetCityQuestResult, GetCityQuestResult.ExchangeGetCityQuestResult, null, null);
			// CityQuestTimeOut and its Result are registered after the GetCityQuest pair.
			CityQuestTimeOutTypeInfo = typeFamily.RegisterClassType(typeof(CityQuestTimeOut), "54f998a7-8bd0-47ae-9fba-bc593ee62f1e", null, PacketFormats.Default, CityQuestTimeOut.ReadCityQuestTimeOut, CityQuestTimeOut.WriteCityQuestTimeOut, CityQuestTimeOut.CloneCityQuestTimeOut, CityQuestTimeOut.ObjectEqualsCityQuestTimeOut, CityQuestTimeOut.ExchangeCityQuestTimeOut, null, null);
			CityQuestTimeOutResultTypeInfo = typeFamily.RegisterClassType(typeof(CityQuestTimeOutResult), "b410d696-1c8f-4b62-b5e9-fdc1b66e3261", null, PacketFormats.Default, CityQuestTimeOutResult.ReadCityQuestTimeOutResult, CityQuestTimeOutResult.WriteCityQuestTimeOutResult, CityQuestTimeOutResult.CloneCityQuestTimeOutResult, CityQuestTimeOutResult.ObjectEqualsCityQuestTimeOutResult, CityQuestTimeOutResult.ExchangeCityQuestTimeOutResult, null, null);
			// Two finishing messages, FinishQuestMove and FinishQuestTalkToNpc, are each paired
			// with their own Result class.
			FinishQuestMoveTypeInfo = typeFamily.RegisterClassType(typeof(FinishQuestMove), "7477019c-1d9a-496a-8287-1264236f19ea", null, PacketFormats.Default, FinishQuestMove.ReadFinishQuestMove, FinishQuestMove.WriteFinishQuestMove, FinishQuestMove.CloneFinishQuestMove, FinishQuestMove.ObjectEqualsFinishQuestMove, FinishQuestMove.ExchangeFinishQuestMove, null, null);
			FinishQuestMoveResultTypeInfo = typeFamily.RegisterClassType(typeof(FinishQuestMoveResult), "02c64ae2-6d4f-4659-bcf1-a420a17a170f", null, PacketFormats.Default, FinishQuestMoveResult.ReadFinishQuestMoveResult, FinishQuestMoveResult.WriteFinishQuestMoveResult, FinishQuestMoveResult.CloneFinishQuestMoveResult, FinishQuestMoveResult.ObjectEqualsFinishQuestMoveResult, FinishQuestMoveResult.ExchangeFinishQuestMoveResult, null, null);
			FinishQuestTalkToNpcTypeInfo = typeFamily.RegisterClassType(typeof(FinishQuestTalkToNpc), "a4ca56c6-73ab-4ab0-ad07-b3aa0ac71740", null, PacketFormats.Default, FinishQuestTalkToNpc.ReadFinishQuestTalkToNpc, FinishQuestTalkToNpc.WriteFinishQuestTalkToNpc, FinishQuestTalkToNpc.CloneFinishQuestTalkToNpc, FinishQuestTalkToNpc.ObjectEqualsFinishQuestTalkToNpc, FinishQuestTalkToNpc.ExchangeFinishQuestTalkToNpc, null, null);
			FinishQuestTalkToNpcResultTypeInfo = typeFamily.RegisterClassType(typeof(FinishQuestTalkToNpcResult), "60c64d0e-5bed-4e20-a0f2-7cb8c569b257", null, PacketFormats.Default, FinishQuestTalkToNpcResult.ReadFinishQuestTalkToNpcResult, FinishQuestTalkToNpcResult.WriteFinishQuestTalkToNpcResult, FinishQuestTalkToNpcResult.CloneFinishQuestTalkToNpcResult, FinishQuestTalkToNpcResult.ObjectEqualsFinishQuestTalkToNpcResult, FinishQuestTalkToNpcResult.ExchangeFinishQuestTalkToNpcResult, null, null);
			// GetQuestReward and GetComminityWeekReward are separate pairs. The second keeps the
			// class spelling "Comminity" in the typeof and in all five method names.
			GetQuestRewardTypeInfo = typeFamily.RegisterClassType(typeof(GetQuestReward), "b37436bf-9318-4d7d-8738-91168fe433e1", null, PacketFormats.Default, GetQuestReward.ReadGetQuestReward, GetQuestReward.WriteGetQuestReward, GetQuestReward.CloneGetQuestReward, GetQuestReward.ObjectEqualsGetQuestReward, GetQuestReward.ExchangeGetQuestReward, null, null);
			GetQuestRewardResultTypeInfo = typeFamily.RegisterClassType(typeof(GetQuestRewardResult), "0ff09523-3c31-49ac-a74c-f350a16e9327", null, PacketFormats.Default, GetQuestRewardResult.ReadGetQuestRewardResult, GetQuestRewardResult.WriteGetQuestRewardResult, GetQuestRewardResult.CloneGetQuestRewardResult, GetQuestRewardResult.ObjectEqualsGetQuestRewardResult, GetQuestRewardResult.ExchangeGetQuestRewardResult, null, null);
			GetComminityWeekRewardTypeInfo = typeFamily.RegisterClassType(typeof(GetComminityWeekReward), "03cfca3c-3472-4a68-a037-8534673f9400", null, PacketFormats.Default, GetComminityWeekReward.ReadGetComminityWeekReward, GetComminityWeekReward.WriteGetComminityWeekReward, GetComminityWeekReward.CloneGetComminityWeekReward, GetComminityWeekReward.ObjectEqualsGetComminityWeekReward, GetComminityWeekReward.ExchangeGetComminityWeekReward, null, null);
			GetComminityWeekRewardResultTypeInfo = typeFamily.RegisterClassType(typeof(GetComminityWeekRewardResult), "988e4ccb-9c8b-4bb2-9c29-77ed97ce8bfc", null, PacketFormats.Default, GetComminityWeekRewardResult.ReadGetComminityWeekRewardResult, GetComminityWeekRewardResult.WriteGetComminityWeekRewardResult, GetComminityWeekRewardResult.CloneGetComminityWeekRewardResult, GetComminityWeekRewardResult.ObjectEqualsGetComminityWeekRewardResult, GetComminityWeekRewardResult.ExchangeGetComminityWeekRewardResult, null, null);
			// AbortQuest and SetQuestTrace pairs. AbortQuest is distinct from
			// AbortCommunityBoradQuest, which follows.
			AbortQuestTypeInfo = typeFamily.RegisterClassType(typeof(AbortQuest), "6087ec53-2c9a-4233-8434-c4adf3cf3e54", null, PacketFormats.Default, AbortQuest.ReadAbortQuest, AbortQuest.WriteAbortQuest, AbortQuest.CloneAbortQuest, AbortQuest.ObjectEqualsAbortQuest, AbortQuest.ExchangeAbortQuest, null, null);
			AbortQuestResultTypeInfo = typeFamily.RegisterClassType(typeof(AbortQuestResult), "97a6d343-4229-42d9-b075-ddf8666e2581", null, PacketFormats.Default, AbortQuestResult.ReadAbortQuestResult, AbortQuestResult.WriteAbortQuestResult, AbortQuestResult.CloneAbortQuestResult, AbortQuestResult.ObjectEqualsAbortQuestResult, AbortQuestResult.ExchangeAbortQuestResult, null, null);
			SetQuestTraceTypeInfo = typeFamily.RegisterClassType(typeof(SetQuestTrace), "dfb08176-47af-442a-8458-f722f8cb8750", null, PacketFormats.Default, SetQuestTrace.ReadSetQuestTrace, SetQuestTrace.WriteSetQuestTrace, SetQuestTrace.CloneSetQuestTrace, SetQuestTrace.ObjectEqualsSetQuestTrace, SetQuestTrace.ExchangeSetQuestTrace, null, null);
			SetQuestTraceResultTypeInfo = typeFamily.RegisterClassType(typeof(SetQuestTraceResult), "dc07a596-184f-4e21-b95d-993455784c62", null, PacketFormats.Default, SetQuestTraceResult.ReadSetQuestTraceResult, SetQuestTraceResult.WriteSetQuestTraceResult, SetQuestTraceResult.CloneSetQuestTraceResult, SetQuestTraceResult.ObjectEqualsSetQuestTraceResult, SetQuestTraceResult.ExchangeSetQuestTraceResult, null, null);
			// Community board abort and refresh pairs, using the "Borad" spelling of their classes
			// throughout.
			AbortCommunityBoradQuestTypeInfo = typeFamily.RegisterClassType(typeof(AbortCommunityBoradQuest), "7e0d18cb-846b-4549-ab9d-e7efeb9f80b4", null, PacketFormats.Default, AbortCommunityBoradQuest.ReadAbortCommunityBoradQuest, AbortCommunityBoradQuest.WriteAbortCommunityBoradQuest, AbortCommunityBoradQuest.CloneAbortCommunityBoradQuest, AbortCommunityBoradQuest.ObjectEqualsAbortCommunityBoradQuest, AbortCommunityBoradQuest.ExchangeAbortCommunityBoradQuest, null, null);
			AbortCommunityBoradQuestResultTypeInfo = typeFamily.RegisterClassType(typeof(AbortCommunityBoradQuestResult), "66f1e9cf-4365-4cf4-9bb7-1e18471d630b", null, PacketFormats.Default, AbortCommunityBoradQuestResult.ReadAbortCommunityBoradQuestResult, AbortCommunityBoradQuestResult.WriteAbortCommunityBoradQuestResult, AbortCommunityBoradQuestResult.CloneAbortCommunityBoradQuestResult, AbortCommunityBoradQuestResult.ObjectEqualsAbortCommunityBoradQuestResult, AbortCommunityBoradQuestResult.ExchangeAbortCommunityBoradQuestResult, null, null);
			RefreshCommunityBoradQuestTypeInfo = typeFamily.RegisterClassType(typeof(RefreshCommunityBoradQuest), "d10421a2-ea63-47b6-bdc0-19e898d329a5", null, PacketFormats.Default, RefreshCommunityBoradQuest.ReadRefreshCommunityBoradQuest, RefreshCommunityBoradQuest.WriteRefreshCommunityBoradQuest, RefreshCommunityBoradQuest.CloneRefreshCommunityBoradQuest, RefreshCommunityBoradQuest.ObjectEqualsRefreshCommunityBoradQuest, RefreshCommunityBoradQuest.ExchangeRefreshCommunityBoradQuest, null, null);
			RefreshCommunityBoradQuestResultTypeInfo = typeFamily.RegisterClassType(typeof(RefreshCommunityBoradQuestResult), "29942563-d39a-4976-8943-2b4d0f2c52a8", null, PacketFormats.Default, RefreshCommunityBoradQuestResult.ReadRefreshCommunityBoradQuestResult, RefreshCommunityBoradQuestResult.WriteRefreshCommunityBoradQuestResult, RefreshCommunityBoradQuestResult.CloneRefreshCommunityBoradQuestResult, RefreshCommunityBoradQuestResult.ObjectEqualsRefreshCommunityBoradQuestResult, RefreshCommunityBoradQuestResult.ExchangeRefreshCommunityBoradQuestResult, null, null);
			// CheckQuestCan and RemoveAdventureEvents are the last two message pairs.
			// RemoveAdventureEventsResult closes the paired run.
			CheckQuestCanTypeInfo = typeFamily.RegisterClassType(typeof(CheckQuestCan), "bd56fc19-b893-4f78-b609-54fe50c855e5", null, PacketFormats.Default, CheckQuestCan.ReadCheckQuestCan, CheckQuestCan.WriteCheckQuestCan, CheckQuestCan.CloneCheckQuestCan, CheckQuestCan.ObjectEqualsCheckQuestCan, CheckQuestCan.ExchangeCheckQuestCan, null, null);
			CheckQuestCanResultTypeInfo = typeFamily.RegisterClassType(typeof(CheckQuestCanResult), "8ca1ec40-0623-423e-9c79-f060cf8da3ee", null, PacketFormats.Default, CheckQuestCanResult.ReadCheckQuestCanResult, CheckQuestCanResult.WriteCheckQuestCanResult, CheckQuestCanResult.CloneCheckQuestCanResult, CheckQuestCanResult.ObjectEqualsCheckQuestCanResult, CheckQuestCanResult.ExchangeCheckQuestCanResult, null, null);
			RemoveAdventureEventsTypeInfo = typeFamily.RegisterClassType(typeof(RemoveAdventureEvents), "6a233e29-039f-45f7-948d-b38e0e0a3344", null, PacketFormats.Default, RemoveAdventureEvents.ReadRemoveAdventureEvents, RemoveAdventureEvents.WriteRemoveAdventureEvents, RemoveAdventureEvents.CloneRemoveAdventureEvents, RemoveAdventureEvents.ObjectEqualsRemoveAdventureEvents, RemoveAdventureEvents.ExchangeRemoveAdventureEvents, null, null);
			RemoveAdventureEventsResultTypeInfo = typeFamily.RegisterClassType(typeof(RemoveAdventureEventsResult), "7edc118b-d304-48e9-aafe-240c4f946d1a", null, PacketFormats.Default, RemoveAdventureEventsResult.ReadRemoveAdventureEventsResult, RemoveAdventureEventsResult.WriteRemoveAdventureEventsResult, RemoveAdventureEventsResult.CloneRemoveAdventureEventsResult, RemoveAdventureEventsResult.ObjectEqualsRemoveAdventureEventsResult, RemoveAdventureEventsResult.ExchangeRemoveAdventureEventsResult, null, null);

			// The three final classes are registered after every message pair. AdventureEventInfo
			// comes before PlayerAdventureEventItem.
			AdventureEventInfoTypeInfo = typeFamily.RegisterClassType(typeof(AdventureEventInfo), "4fe2a006-d894-4af4-9a02-63a13b3cc53a", null, PacketFormats.Default, AdventureEventInfo.ReadAdventureEventInfo, AdventureEventInfo.WriteAdventureEventInfo, AdventureEventInfo.CloneAdventureEventInfo, AdventureEventInfo.ObjectEqualsAdventureEventInfo, AdventureEventInfo.ExchangeAdventureEventInfo, null, null);
			PlayerAdventureEventItemTypeInfo = typeFamily.RegisterClassType(typeof(PlayerAdventureEventItem), "2559eafc-ca26-4a6b-a2d9-5a5032ec1a02", null, PacketFormats.Default, PlayerAdventureEventItem.ReadPlayerAdventureEventItem, PlayerAdventureEventItem.WritePlayerAdventureEventItem, PlayerAdventureEventItem.ClonePlayerAdventureEventItem, PlayerAdventureEventItem.ObjectEqualsPlayerAdventureEventItem, PlayerAdventureEventItem.ExchangePlayerAdventureEventItem, null, null);
			// KeyValueSwitchGroupInfo is the 99th and last registration on typeFamily. After this
			// line, every field in the class holds a descriptor, provided no earlier call threw.
			KeyValueSwitchGroupInfoTypeInfo = typeFamily.RegisterClassType(typeof(KeyValueSwitchGroupInfo), "cc0ab771-5556-4de9-9051-bded44d31283", null, PacketFormats.Default, KeyValueSwitchGroupInfo.ReadKeyValueSwitchGroupInfo, KeyValueSwitchGroupInfo.WriteKeyValueSwitchGroupInfo, KeyValueSwitchGroupInfo.CloneKeyValueSwitchGroupInfo, KeyValueSwitchGroupInfo.ObjectEqualsKeyValueSwitchGroupInfo, KeyValueSwitchGroupInfo.ExchangeKeyValueSwitchGroupInfo, null, null);
			

			// Runs only after all 99 registrations on typeFamily have returned, so the family
			// handed to ObjectType already carries every type added above. A new quest type added
			// to this family has to be registered above this call to be in the family when it is
			// passed on.
			ObjectType.RegisterFamily(typeFamily);

			// QuestModel is registered through ObjectType with only its Type, not through
			// typeFamily with an id string and methods. It comes last, after the family, and no
			// field keeps its result.
			ObjectType.RegisterClassType(typeof(QuestModel));
		}
	}
}
