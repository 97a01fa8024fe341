/*
 * Registers the sect and meditation model types with the Melvitor type system so their values can
 * be read, written, cloned, compared and exchanged. The static Initialize builds one TypeFamily,
 * registers thirty-one classes, each with its own static Read, Write, Clone, ObjectEquals and
 * Exchange methods, plus one enum with none. It stores each returned descriptor in a public static
 * field, then hands the finished family to ObjectType and registers SectModel on its own. The
 * constructor only calls Initialize, and a static flag turns every later call into an immediate
 * return, so the descriptor fields stay null until the first call has run.
 */
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Rex;
using ZalreRen.Models.BattleModels;

namespace ZalreRen.Models.SectModels 
{
	/// <summary>
	/// Implements Melvitor.IInitialize so creating an instance is one way to trigger the one-time
	/// registration; the instance itself holds no state, and all results live in the static fields
	/// below.
	/// </summary>
	public class SectModelFormatter : Melvitor.IInitialize 
	{
		/// <summary>
		/// Descriptors returned by the family registrations, one per model type, named after the
		/// type they describe. Each field is null until Initialize has reached its registration
		/// line, so code that reads one must make sure Initialize has run first.
		/// </summary>
		public static ClassTypeInfo SectInfoTypeInfo; // SectInfo
		public static ClassTypeInfo SectStatusTypeInfo; // SectStatus
		public static ClassTypeInfo SectShopItemTypeInfo; // SectShopItem
		public static ClassTypeInfo MeditationPaopaoInfoTypeInfo; // MeditationPaopaoInfo
		public static ClassTypeInfo MeditationPaopaoRewardInfoTypeInfo; // MeditationPaopaoRewardInfo
		public static ClassTypeInfo MeditationInfoTypeInfo; // MeditationInfo
		public static ClassTypeInfo MeditationLvInfoTypeInfo; // MeditationLvInfo
		public static ClassTypeInfo MeditationPlaceInfoTypeInfo; // MeditationPlaceInfo
		public static ClassTypeInfo SectQuestPoolGroupInfoTypeInfo; // SectQuestPoolGroupInfo
		public static ClassTypeInfo SectQuestPoolCellTypeInfo; // SectQuestPoolCell
		public static ClassTypeInfo SectQuestSharesLvInfoTypeInfo; // SectQuestSharesLvInfo
		/// <summary>
		/// The only field typed EnumTypeInfo, because SectQustSubType is registered with
		/// RegisterEnumType rather than RegisterClassType; the name is kept exactly as the enum
		/// spells it.
		/// </summary>
		public static EnumTypeInfo SectQustSubTypeTypeInfo; // SectQustSubType
		public static ClassTypeInfo SectQuestSubTypeConstTypeInfo; // SectQuestSubTypeConst
		public static ClassTypeInfo SectQuestSubTypeConstInfoTypeInfo; // SectQuestSubTypeConstInfo
		public static ClassTypeInfo SectBiographyInfoTypeInfo; // SectBiographyInfo
		public static ClassTypeInfo SectStatusRewardRefreshNotifyTypeInfo; // SectStatusRewardRefreshNotify
		public static ClassTypeInfo SectHasQuestsRefreshNotifyTypeInfo; // SectHasQuestsRefreshNotify
		public static ClassTypeInfo GetSectQuestHasTypeInfo; // GetSectQuestHas
		public static ClassTypeInfo JoinInSectTypeInfo; // JoinInSect
		public static ClassTypeInfo JoinInSectResultTypeInfo; // JoinInSectResult
		public static ClassTypeInfo GetSectStatusUpTypeInfo; // GetSectStatusUp
		public static ClassTypeInfo GetSectStatusUpResultTypeInfo; // GetSectStatusUpResult
		public static ClassTypeInfo GetSectStatusRewardTypeInfo; // GetSectStatusReward
		public static ClassTypeInfo GetSectStatusRewardResultTypeInfo; // GetSectStatusRewardResult
		public static ClassTypeInfo MeditationCompleteTypeInfo; // MeditationComplete
		public static ClassTypeInfo MeditationCompleteResultTypeInfo; // MeditationCompleteResult
		public static ClassTypeInfo GetMeditationUseLogTypeInfo; // GetMeditationUseLog
		public static ClassTypeInfo GetMeditationUseLogResultTypeInfo; // GetMeditationUseLogResult
		public static ClassTypeInfo GetJoinInSectTicketTypeInfo; // GetJoinInSectTicket
		public static ClassTypeInfo GetJoinInSectTicketResultTypeInfo; // GetJoinInSectTicketResult
		public static ClassTypeInfo QuitSectTypeInfo; // QuitSect
		public static ClassTypeInfo QuitSectResultTypeInfo; // QuitSectResult

		/// <summary>
		/// Calling the static Initialize from the constructor means every new instance re-checks
		/// the guard; only the first call in the program does any registration work, so creating
		/// many instances costs a flag test each.
		/// </summary>
		public SectModelFormatter() 
		{ Initialize(); }

		/// <summary>
		/// Static, so it is shared by every instance and by direct static callers; it records that
		/// registration has started, not that it finished.
		/// </summary>
		private static bool _init;
		/// <summary>
		/// Takes no arguments and returns nothing; its results are visible only through the static
		/// fields and through the family registered with ObjectType at the end.
		/// </summary>
		public static void Initialize() 
		{ 
			// Any second call, including one made from inside a registration further down, returns
			// here before building another family, so the types are never registered twice.
			if (_init) return;
			// The flag is set before any registration runs. If a registration below throws, the
			// flag is already true and later calls return without retrying, leaving the fields
			// after the failing line null.
			_init = true;

			// One family collects every type in this file; its first argument is a fixed
			// identifier string and its second is the namespace followed by SectModel. It is
			// passed to ObjectType only after all registrations have been added.
			TypeFamily family = new TypeFamily("664d13b6-bc19-42b5-b0f1-51ceee9014d0", "ZalreRen.Models.SectModels.SectModel"); 
 
			// Types 
#pragma warning disable CS0618
			SectInfoTypeInfo = family.RegisterClassType(typeof(SectInfo), "49fba27b-54a5-4482-a74b-bea72c57d215", null, PacketFormats.Default, SectInfo.ReadSectInfo, SectInfo.WriteSectInfo, SectInfo.CloneSectInfo, SectInfo.ObjectEqualsSectInfo, SectInfo.ExchangeSectInfo, null, null); 
			// Every class registration has the same shape: the CLR type, a fixed identifier
			// string, null, PacketFormats.Default, the type's static Read, Write, Clone,
			// ObjectEquals and Exchange methods passed as method groups, and two trailing nulls.
			// Adding a model means adding a field, a line like this and matching static methods on
			// the type.
			SectStatusTypeInfo = family.RegisterClassType(typeof(SectStatus), "38ae0652-8e5d-4bbc-a5bd-cbeae813bd42", null, PacketFormats.Default, SectStatus.ReadSectStatus, SectStatus.WriteSectStatus, SectStatus.CloneSectStatus, SectStatus.ObjectEqualsSectStatus, SectStatus.ExchangeSectStatus, null, null); 
			SectShopItemTypeInfo = family.RegisterClassType(typeof(SectShopItem), "41adb4ee-69a4-4d13-b6bf-1bf17499892a", null, PacketFormats.Default, SectShopItem.ReadSectShopItem, SectShopItem.WriteSectShopItem, SectShopItem.CloneSectShopItem, SectShopItem.ObjectEqualsSectShopItem, SectShopItem.ExchangeSectShopItem, null, null); 
			// The five delegate arguments must all come from the type being registered; passing
			// another type's methods would compile whenever the delegate signatures allow it, so
			// matching names are the check to keep.
			MeditationPaopaoInfoTypeInfo = family.RegisterClassType(typeof(MeditationPaopaoInfo), "5845e8a6-224d-40da-b65d-3362050d4718", null, PacketFormats.Default, MeditationPaopaoInfo.ReadMeditationPaopaoInfo, MeditationPaopaoInfo.WriteMeditationPaopaoInfo, MeditationPaopaoInfo.CloneMeditationPaopaoInfo, MeditationPaopaoInfo.ObjectEqualsMeditationPaopaoInfo, MeditationPaopaoInfo.ExchangeMeditationPaopaoInfo, null, null); 
			MeditationPaopaoRewardInfoTypeInfo = family.RegisterClassType(typeof(MeditationPaopaoRewardInfo), "9a5d3fbc-3407-48f9-8937-ae4d09bcc6f2", null, PacketFormats.Default, MeditationPaopaoRewardInfo.ReadMeditationPaopaoRewardInfo, MeditationPaopaoRewardInfo.WriteMeditationPaopaoRewardInfo, MeditationPaopaoRewardInfo.CloneMeditationPaopaoRewardInfo, MeditationPaopaoRewardInfo.ObjectEqualsMeditationPaopaoRewardInfo, MeditationPaopaoRewardInfo.ExchangeMeditationPaopaoRewardInfo, null, null); 
			MeditationInfoTypeInfo = family.RegisterClassType(typeof(MeditationInfo), "c3112eaf-f1ac-4f71-b333-5c8ffeb28d9e", null, PacketFormats.Default, MeditationInfo.ReadMeditationInfo, MeditationInfo.WriteMeditationInfo, MeditationInfo.CloneMeditationInfo, MeditationInfo.ObjectEqualsMeditationInfo, MeditationInfo.ExchangeMeditationInfo, null, null); 
			MeditationLvInfoTypeInfo = family.RegisterClassType(typeof(MeditationLvInfo), "a8d0ce2f-4ca8-43d1-802f-9f75f0bbdf9d", null, PacketFormats.Default, MeditationLvInfo.ReadMeditationLvInfo, MeditationLvInfo.WriteMeditationLvInfo, MeditationLvInfo.CloneMeditationLvInfo, MeditationLvInfo.ObjectEqualsMeditationLvInfo, MeditationLvInfo.ExchangeMeditationLvInfo, null, null); 
			MeditationPlaceInfoTypeInfo = family.RegisterClassType(typeof(MeditationPlaceInfo), "cabf07bb-234f-4fae-9ac9-873983b3f969", null, PacketFormats.Default, MeditationPlaceInfo.ReadMeditationPlaceInfo, MeditationPlaceInfo.WriteMeditationPlaceInfo, MeditationPlaceInfo.CloneMeditationPlaceInfo, MeditationPlaceInfo.ObjectEqualsMeditationPlaceInfo, MeditationPlaceInfo.ExchangeMeditationPlaceInfo, null, null); 
			// Registration order follows the order of the static fields above, which keeps each
			// field beside the line that fills it.
			SectQuestPoolGroupInfoTypeInfo = family.RegisterClassType(typeof(SectQuestPoolGroupInfo), "8d5a8ffb-4cc6-4f5f-94d1-ccfc70b550ec", null, PacketFormats.Default, SectQuestPoolGroupInfo.ReadSectQuestPoolGroupInfo, SectQuestPoolGroupInfo.WriteSectQuestPoolGroupInfo, SectQuestPoolGroupInfo.CloneSectQuestPoolGroupInfo, SectQuestPoolGroupInfo.ObjectEqualsSectQuestPoolGroupInfo, SectQuestPoolGroupInfo.ExchangeSectQuestPoolGroupInfo, null, null); 
			SectQuestPoolCellTypeInfo = family.RegisterClassType(typeof(SectQuestPoolCell), "0e797972-b916-4520-95ad-9261afaba08c", null, PacketFormats.Default, SectQuestPoolCell.ReadSectQuestPoolCell, SectQuestPoolCell.WriteSectQuestPoolCell, SectQuestPoolCell.CloneSectQuestPoolCell, SectQuestPoolCell.ObjectEqualsSectQuestPoolCell, SectQuestPoolCell.ExchangeSectQuestPoolCell, null, null); 
			SectQuestSharesLvInfoTypeInfo = family.RegisterClassType(typeof(SectQuestSharesLvInfo), "e4d491a3-2765-4d3c-8cb7-5453eabc5469", null, PacketFormats.Default, SectQuestSharesLvInfo.ReadSectQuestSharesLvInfo, SectQuestSharesLvInfo.WriteSectQuestSharesLvInfo, SectQuestSharesLvInfo.CloneSectQuestSharesLvInfo, SectQuestSharesLvInfo.ObjectEqualsSectQuestSharesLvInfo, SectQuestSharesLvInfo.ExchangeSectQuestSharesLvInfo, null, null); 
			// Enums take only the type, identifier, null and format, with no read, write, clone,
			// equality or exchange delegates, unlike every other registration in this method.
			SectQustSubTypeTypeInfo = family.RegisterEnumType(typeof(SectQustSubType), "d7d08854-89b5-467f-a784-e7a7ecbee4e7", null, PacketFormats.Default); 
			SectQuestSubTypeConstTypeInfo = family.RegisterClassType(typeof(SectQuestSubTypeConst), "fd073827-b0cd-4481-88a0-5dd3044fd0d7", null, PacketFormats.Default, SectQuestSubTypeConst.ReadSectQuestSubTypeConst, SectQuestSubTypeConst.WriteSectQuestSubTypeConst, SectQuestSubTypeConst.CloneSectQuestSubTypeConst, SectQuestSubTypeConst.ObjectEqualsSectQuestSubTypeConst, SectQuestSubTypeConst.ExchangeSectQuestSubTypeConst, null, null); 
			SectQuestSubTypeConstInfoTypeInfo = family.RegisterClassType(typeof(SectQuestSubTypeConstInfo), "b7421654-ef60-4337-8337-5c20f5c54175", null, PacketFormats.Default, SectQuestSubTypeConstInfo.ReadSectQuestSubTypeConstInfo, SectQuestSubTypeConstInfo.WriteSectQuestSubTypeConstInfo, SectQuestSubTypeConstInfo.CloneSectQuestSubTypeConstInfo, SectQuestSubTypeConstInfo.ObjectEqualsSectQuestSubTypeConstInfo, SectQuestSubTypeConstInfo.ExchangeSectQuestSubTypeConstInfo, null, null); 
			SectBiographyInfoTypeInfo = family.RegisterClassType(typeof(SectBiographyInfo), "5cef3b44-7c5e-4408-84c1-5d0084c33ac1", null, PacketFormats.Default, SectBiographyInfo.ReadSectBiographyInfo, SectBiographyInfo.WriteSectBiographyInfo, SectBiographyInfo.CloneSectBiographyInfo, SectBiographyInfo.ObjectEqualsSectBiographyInfo, SectBiographyInfo.ExchangeSectBiographyInfo, null, null); 
			// This registration and the next carry the Notify-style names; they use the same call
			// shape and default format as the other class registrations.
			SectStatusRewardRefreshNotifyTypeInfo = family.RegisterClassType(typeof(SectStatusRewardRefreshNotify), "c164eda9-ed93-4e4d-a9c8-70b453c5d7f1", null, PacketFormats.Default, SectStatusRewardRefreshNotify.ReadSectStatusRewardRefreshNotify, SectStatusRewardRefreshNotify.WriteSectStatusRewardRefreshNotify, SectStatusRewardRefreshNotify.CloneSectStatusRewardRefreshNotify, SectStatusRewardRefreshNotify.ObjectEqualsSectStatusRewardRefreshNotify, SectStatusRewardRefreshNotify.ExchangeSectStatusRewardRefreshNotify, null, null); 
			SectHasQuestsRefreshNotifyTypeInfo = family.RegisterClassType(typeof(SectHasQuestsRefreshNotify), "9ea6ede5-6ed7-43a0-867f-9556baf4bd58", null, PacketFormats.Default, SectHasQuestsRefreshNotify.ReadSectHasQuestsRefreshNotify, SectHasQuestsRefreshNotify.WriteSectHasQuestsRefreshNotify, SectHasQuestsRefreshNotify.CloneSectHasQuestsRefreshNotify, SectHasQuestsRefreshNotify.ObjectEqualsSectHasQuestsRefreshNotify, SectHasQuestsRefreshNotify.ExchangeSectHasQuestsRefreshNotify, null, null); 
			GetSectQuestHasTypeInfo = family.RegisterClassType(typeof(GetSectQuestHas), "75a331bd-02ad-4744-acd1-20c7060b4696", null, PacketFormats.Default, GetSectQuestHas.ReadGetSectQuestHas, GetSectQuestHas.WriteGetSectQuestHas, GetSectQuestHas.CloneGetSectQuestHas, GetSectQuestHas.ObjectEqualsGetSectQuestHas, GetSectQuestHas.ExchangeGetSectQuestHas, null, null); 
			// From here to the end the registrations come in fourteen pairs, each a name followed
			// by the same name plus Result, for example JoinInSect then JoinInSectResult.
			JoinInSectTypeInfo = family.RegisterClassType(typeof(JoinInSect), "5640e1eb-f82e-4d82-b7fd-d30a163f5d3d", null, PacketFormats.Default, JoinInSect.ReadJoinInSect, JoinInSect.WriteJoinInSect, JoinInSect.CloneJoinInSect, JoinInSect.ObjectEqualsJoinInSect, JoinInSect.ExchangeJoinInSect, null, null); 
			JoinInSectResultTypeInfo = family.RegisterClassType(typeof(JoinInSectResult), "1bc5039d-f038-4eb2-ba5a-0284c8daa989", null, PacketFormats.Default, JoinInSectResult.ReadJoinInSectResult, JoinInSectResult.WriteJoinInSectResult, JoinInSectResult.CloneJoinInSectResult, JoinInSectResult.ObjectEqualsJoinInSectResult, JoinInSectResult.ExchangeJoinInSectResult, null, null); 
			GetSectStatusUpTypeInfo = family.RegisterClassType(typeof(GetSectStatusUp), "c0a1b545-f9de-4c05-a134-96b5628ba1e0", null, PacketFormats.Default, GetSectStatusUp.ReadGetSectStatusUp, GetSectStatusUp.WriteGetSectStatusUp, GetSectStatusUp.CloneGetSectStatusUp, GetSectStatusUp.ObjectEqualsGetSectStatusUp, GetSectStatusUp.ExchangeGetSectStatusUp, null, null); 
			GetSectStatusUpResultTypeInfo = family.RegisterClassType(typeof(GetSectStatusUpResult), "b55183dd-bc6b-478a-b613-c0508463693b", null, PacketFormats.Default, GetSectStatusUpResult.ReadGetSectStatusUpResult, GetSectStatusUpResult.WriteGetSectStatusUpResult, GetSectStatusUpResult.CloneGetSectStatusUpResult, GetSectStatusUpResult.ObjectEqualsGetSectStatusUpResult, GetSectStatusUpResult.ExchangeGetSectStatusUpResult, null, null); 
			GetSectStatusRewardTypeInfo = family.RegisterClassType(typeof(GetSectStatusReward), "c361ed86-c682-494a-bb76-bf67b80b6ccb", null, PacketFormats.Default, GetSectStatusReward.ReadGetSectStatusReward, GetSectStatusReward.WriteGetSectStatusReward, GetSectStatusReward.CloneGetSectStatusReward, GetSectStatusReward.ObjectEqualsGetSectStatusReward, GetSectStatusReward.ExchangeGetSectStatusReward, null, null); 
			GetSectStatusRewardResultTypeInfo = family.RegisterClassType(typeof(GetSectStatusRewardResult), "84a2b92d-b692-45df-aae0-e15389191e76", null, PacketFormats.Default, GetSectStatusRewardResult.ReadGetSectStatusRewardResult, GetSectStatusRewardResult.WriteGetSectStatusRewardResult, GetSectStatusRewardResult.CloneGetSectStatusRewardResult, GetSectStatusRewardResult.ObjectEqualsGetSectStatusRewardResult, GetSectStatusRewardResult.ExchangeGetSectStatusRewardResult, null, null); 
			// Each Result type gets its own identifier string and delegates, separate from the
			// type it is paired with; nothing here links the two beyond their adjacent lines.
			MeditationCompleteTypeInfo = family.RegisterClassType(typeof(MeditationComplete), "25cf4c1c-b9db-4b28-bf4d-abee7e968ddd", null, PacketFormats.Default, MeditationComplete.ReadMeditationComplete, MeditationComplete.WriteMeditationComplete, MeditationComplete.CloneMeditationComplete, MeditationComplete.ObjectEqualsMeditationComplete, MeditationComplete.ExchangeMeditationComplete, null, null); 
			MeditationCompleteResultTypeInfo = family.RegisterClassType(typeof(MeditationCompleteResult), "d7d6342e-7612-48ec-b548-125694352bd6", null, PacketFormats.Default, MeditationCompleteResult.ReadMeditationCompleteResult, MeditationCompleteResult.WriteMeditationCompleteResult, MeditationCompleteResult.CloneMeditationCompleteResult, MeditationCompleteResult.ObjectEqualsMeditationCompleteResult, MeditationCompleteResult.ExchangeMeditationCompleteResult, null, null); 
			GetMeditationUseLogTypeInfo = family.RegisterClassType(typeof(GetMeditationUseLog), "34f4e590-77cb-4b3f-84a9-62d0694498c7", null, PacketFormats.Default, GetMeditationUseLog.ReadGetMeditationUseLog, GetMeditationUseLog.WriteGetMeditationUseLog, GetMeditationUseLog.CloneGetMeditationUseLog, GetMeditationUseLog.ObjectEqualsGetMeditationUseLog, GetMeditationUseLog.ExchangeGetMeditationUseLog, null, null); 
			GetMeditationUseLogResultTypeInfo = family.RegisterClassType(typeof(GetMeditationUseLogResult), "111fe0da-8ac8-45de-b2f5-192e5b8cc1b2", null, PacketFormats.Default, GetMeditationUseLogResult.ReadGetMeditationUseLogResult, GetMeditationUseLogResult.WriteGetMeditationUseLogResult, GetMeditationUseLogResult.CloneGetMeditationUseLogResult, GetMeditationUseLogResult.ObjectEqualsGetMeditationUseLogResult, GetMeditationUseLogResult.ExchangeGetMeditationUseLogResult, null, null); 
			GetJoinInSectTicketTypeInfo = family.RegisterClassType(typeof(GetJoinInSectTicket), "7b63a95c-ff19-4e00-84a7-cdf70878c68d", null, PacketFormats.Default, GetJoinInSectTicket.ReadGetJoinInSectTicket, GetJoinInSectTicket.WriteGetJoinInSectTicket, GetJoinInSectTicket.CloneGetJoinInSectTicket, GetJoinInSectTicket.ObjectEqualsGetJoinInSectTicket, GetJoinInSectTicket.ExchangeGetJoinInSectTicket, null, null); 
			GetJoinInSectTicketResultTypeInfo = family.RegisterClassType(typeof(GetJoinInSectTicketResult), "ac00b5ba-6ec8-40b1-9b84-b9fb7d5db53f", null, PacketFormats.Default, GetJoinInSectTicketResult.ReadGetJoinInSectTicketResult, GetJoinInSectTicketResult.WriteGetJoinInSectTicketResult, GetJoinInSectTicketResult.CloneGetJoinInSectTicketResult, GetJoinInSectTicketResult.ObjectEqualsGetJoinInSectTicketResult, GetJoinInSectTicketResult.ExchangeGetJoinInSectTicketResult, null, null); 
			QuitSectTypeInfo = family.RegisterClassType(typeof(QuitSect), "b538330e-388b-4320-ae62-321bdd95e91f", null, PacketFormats.Default, QuitSect.ReadQuitSect, QuitSect.WriteQuitSect, QuitSect.CloneQuitSect, QuitSect.ObjectEqualsQuitSect, QuitSect.ExchangeQuitSect, null, null); 
			QuitSectResultTypeInfo = family.RegisterClassType(typeof(QuitSectResult), "97e20fa2-5619-4a40-9b64-d3722ec3198e", null, PacketFormats.Default, QuitSectResult.ReadQuitSectResult, QuitSectResult.WriteQuitSectResult, QuitSectResult.CloneQuitSectResult, QuitSectResult.ObjectEqualsQuitSectResult, QuitSectResult.ExchangeQuitSectResult, null, null); 
#pragma warning restore CS0618 
			// The family is registered only after all thirty-two types have been added to it, so
			// it reaches ObjectType complete.
			ObjectType.RegisterFamily(family); 
			// SectModel is registered directly on ObjectType by type alone, with no identifier,
			// format or delegates, and outside the family built above.
			ObjectType.RegisterClassType(typeof(SectModel)); 

		}
	}
}
