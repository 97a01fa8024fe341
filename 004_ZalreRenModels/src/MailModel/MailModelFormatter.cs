/*
 * Registers the mail model's message and storage classes with Melvitor under one type family and
 * keeps the resulting ClassTypeInfo handles in public static fields. Initialize builds the family,
 * registers each class with its string id, PacketFormats.Default and its own static Read, Write,
 * Clone, ObjectEquals and Exchange handlers, and only then registers the family with ObjectType.
 * The static _init flag makes the work run once, however many times the constructor or Initialize
 * is called. The handle fields stay null until that first call finishes.
 */
using Melvitor;
using System;

namespace ZalreRen.Models.MailModel
{
    /// <summary>
    /// Registers the mail model's classes with Melvitor so each can be read, written, cloned, compared
    /// and exchanged by type. Other code reaches these types through the static TypeInfo fields
    /// below.
    /// </summary>
    public class MailModelFormatter : IInitialize
    {
        #region Type Definitions

        /// <summary>
        /// Like the other twelve handles below, this stays null until Initialize has run, so code
        /// that reads a handle before the formatter is created or Initialize is called gets null.
        /// </summary>
        public static ClassTypeInfo MailObjTypeInfo;
        public static ClassTypeInfo MailBagStorageTypeInfo;
        public static ClassTypeInfo HasNewMailNotifyTypeInfo;
        public static ClassTypeInfo GetMailsTypeInfo;
        public static ClassTypeInfo GetMailsResultTypeInfo;
        public static ClassTypeInfo GetMailsRewardTypeInfo;
        public static ClassTypeInfo GetMailsRewardResultTypeInfo;
        public static ClassTypeInfo DelMailsTypeInfo;
        public static ClassTypeInfo DelMailResultTypeInfo;
        public static ClassTypeInfo SetMailsStateTypeInfo;
        public static ClassTypeInfo SetMailsStateResultTypeInfo;
        public static ClassTypeInfo CheckHasNewMailTypeInfo;
        public static ClassTypeInfo CheckHasNewMailResultTypeInfo;

        #endregion

        /// <summary>
        /// Creating an instance only triggers the one-time static registration; the instance itself
        /// holds no state.
        /// </summary>
        public MailModelFormatter()
        {
            Initialize();
        }

        /// <summary>
        /// Shared by every caller in the process. It is set before any registration happens, so a
        /// call that reaches Initialize again while registration is still running returns at once.
        /// </summary>
        private static bool _init;
        public static void Initialize()
        {
            // Second and later calls return here, so the family and its types are registered only
            // once.
            if (_init) return;
            _init = true;

            #region Type Register

            // Every class type below is registered into this one family object. The family becomes
            // visible to ObjectType only at the RegisterFamily call after them.
            TypeFamily family_ZalreRen_Models_MailModel_MailModel = new TypeFamily("960d928f-8067-4cbd-8d90-94f81733bb12", "ZalreRen.Models.MailModel.MailModel");

            // Each call pairs a CLR type with its own string id and the five static handlers of
            // that class, and returns the handle stored in the matching field. The same argument
            // pattern repeats for all thirteen types, with the nulls left in the same positions.
            MailObjTypeInfo = family_ZalreRen_Models_MailModel_MailModel.RegisterClassType(typeof(MailObj), "4faceb66-8d9e-4be6-b245-7a8125b52500", null, PacketFormats.Default, MailObj.ReadMailObj, MailObj.WriteMailObj, MailObj.CloneMailObj, MailObj.ObjectEqualsMailObj, MailObj.ExchangeMailObj, null, null);
            MailBagStorageTypeInfo = family_ZalreRen_Models_MailModel_MailModel.RegisterClassType(typeof(MailBagStorage), "0610be99-fb61-4174-b8d0-88244b05479d", null, PacketFormats.Default, MailBagStorage.ReadMailBagStorage, MailBagStorage.WriteMailBagStorage, MailBagStorage.CloneMailBagStorage, MailBagStorage.ObjectEqualsMailBagStorage, MailBagStorage.ExchangeMailBagStorage, null, null);
            HasNewMailNotifyTypeInfo = family_ZalreRen_Models_MailModel_MailModel.RegisterClassType(typeof(HasNewMailNotify), "eb8c795c-2310-42cc-a8d0-a4c76394be78", null, PacketFormats.Default, HasNewMailNotify.ReadHasNewMailNotify, HasNewMailNotify.WriteHasNewMailNotify, HasNewMailNotify.CloneHasNewMailNotify, HasNewMailNotify.ObjectEqualsHasNewMailNotify, HasNewMailNotify.ExchangeHasNewMailNotify, null, null);
            GetMailsTypeInfo = family_ZalreRen_Models_MailModel_MailModel.RegisterClassType(typeof(GetMails), "acd28695-a9f6-461b-b2b9-d255203595dd", null, PacketFormats.Default, GetMails.ReadGetMails, GetMails.WriteGetMails, GetMails.CloneGetMails, GetMails.ObjectEqualsGetMails, GetMails.ExchangeGetMails, null, null);
            GetMailsResultTypeInfo = family_ZalreRen_Models_MailModel_MailModel.RegisterClassType(typeof(GetMailsResult), "c47036e1-e716-42b4-a459-f7f0ed5a59ae", null, PacketFormats.Default, GetMailsResult.ReadGetMailsResult, GetMailsResult.WriteGetMailsResult, GetMailsResult.CloneGetMailsResult, GetMailsResult.ObjectEqualsGetMailsResult, GetMailsResult.ExchangeGetMailsResult, null, null);
            GetMailsRewardTypeInfo = family_ZalreRen_Models_MailModel_MailModel.RegisterClassType(typeof(GetMailsReward), "a1334b82-4294-4060-a132-f53b4ac1d7ad", null, PacketFormats.Default, GetMailsReward.ReadGetMailsReward, GetMailsReward.WriteGetMailsReward, GetMailsReward.CloneGetMailsReward, GetMailsReward.ObjectEqualsGetMailsReward, GetMailsReward.ExchangeGetMailsReward, null, null);
            GetMailsRewardResultTypeInfo = family_ZalreRen_Models_MailModel_MailModel.RegisterClassType(typeof(GetMailsRewardResult), "4a48cee4-d69e-46a5-b4f1-512fc4c712ab", null, PacketFormats.Default, GetMailsRewardResult.ReadGetMailsRewardResult, GetMailsRewardResult.WriteGetMailsRewardResult, GetMailsRewardResult.CloneGetMailsRewardResult, GetMailsRewardResult.ObjectEqualsGetMailsRewardResult, GetMailsRewardResult.ExchangeGetMailsRewardResult, null, null);
            DelMailsTypeInfo = family_ZalreRen_Models_MailModel_MailModel.RegisterClassType(typeof(DelMails), "7254ca4b-7a9c-4c8d-a928-cd975fe448f6", null, PacketFormats.Default, DelMails.ReadDelMails, DelMails.WriteDelMails, DelMails.CloneDelMails, DelMails.ObjectEqualsDelMails, DelMails.ExchangeDelMails, null, null);
            DelMailResultTypeInfo = family_ZalreRen_Models_MailModel_MailModel.RegisterClassType(typeof(DelMailResult), "378fa2f4-b7ef-437e-850e-a291d0d6d38e", null, PacketFormats.Default, DelMailResult.ReadDelMailResult, DelMailResult.WriteDelMailResult, DelMailResult.CloneDelMailResult, DelMailResult.ObjectEqualsDelMailResult, DelMailResult.ExchangeDelMailResult, null, null);
            SetMailsStateTypeInfo = family_ZalreRen_Models_MailModel_MailModel.RegisterClassType(typeof(SetMailsState), "ad22dae1-30c9-4be9-be2b-9915ead82819", null, PacketFormats.Default, SetMailsState.ReadSetMailsState, SetMailsState.WriteSetMailsState, SetMailsState.CloneSetMailsState, SetMailsState.ObjectEqualsSetMailsState, SetMailsState.ExchangeSetMailsState, null, null);
            SetMailsStateResultTypeInfo = family_ZalreRen_Models_MailModel_MailModel.RegisterClassType(typeof(SetMailsStateResult), "5c56767e-c027-4b06-b28f-b4afa73d8325", null, PacketFormats.Default, SetMailsStateResult.ReadSetMailsStateResult, SetMailsStateResult.WriteSetMailsStateResult, SetMailsStateResult.CloneSetMailsStateResult, SetMailsStateResult.ObjectEqualsSetMailsStateResult, SetMailsStateResult.ExchangeSetMailsStateResult, null, null);
            CheckHasNewMailTypeInfo = family_ZalreRen_Models_MailModel_MailModel.RegisterClassType(typeof(CheckHasNewMail), "9d69253e-1fe6-45e5-bf01-42fef9a4bce0", null, PacketFormats.Default, CheckHasNewMail.ReadCheckHasNewMail, CheckHasNewMail.WriteCheckHasNewMail, CheckHasNewMail.CloneCheckHasNewMail, CheckHasNewMail.ObjectEqualsCheckHasNewMail, CheckHasNewMail.ExchangeCheckHasNewMail, null, null);
            CheckHasNewMailResultTypeInfo = family_ZalreRen_Models_MailModel_MailModel.RegisterClassType(typeof(CheckHasNewMailResult), "32d83c66-ae69-4c85-a936-bdca358897f3", null, PacketFormats.Default, CheckHasNewMailResult.ReadCheckHasNewMailResult, CheckHasNewMailResult.WriteCheckHasNewMailResult, CheckHasNewMailResult.CloneCheckHasNewMailResult, CheckHasNewMailResult.ObjectEqualsCheckHasNewMailResult, CheckHasNewMailResult.ExchangeCheckHasNewMailResult, null, null);


            // Runs after all thirteen RegisterClassType calls, so the family is registered only
            // once it is fully populated.
            ObjectType.RegisterFamily(family_ZalreRen_Models_MailModel_MailModel);

            // MailModel is registered directly with ObjectType, outside the family and without
            // handlers or a string id. It also gets no TypeInfo field here.
            ObjectType.RegisterClassType(typeof(MailModel));

            #endregion
        }
    }
}
