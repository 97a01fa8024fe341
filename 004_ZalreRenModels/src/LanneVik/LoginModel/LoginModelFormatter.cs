/*
 * Registers the LanneVik.LoginModel types with a Melvitor.TypeFamily, fills a static field with
 * the info object returned for each type, and then passes the family to ObjectType. All the work
 * happens in the static Initialize method, which the instance constructor also calls. Each class
 * type is registered with five static methods taken from that type, named for reading, writing,
 * cloning, equality and exchange; the one enum is registered without any. A static flag is set on
 * the first call, so every later call returns before any registration runs and no type is
 * registered twice. After the family receives its 40 entries, the LoginModel class is registered
 * with ObjectType on its own.
 */
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Rex;

namespace LanneVik.LoginModel
{
	/// <summary>
	/// The class holds only static state, so an instance carries no data of its own. Creating an
	/// instance is just one more way to run Initialize.
	/// </summary>
	public class LoginModelFormatter : IInitialize
	{

		/// <summary>
		/// Every new instance calls Initialize. Only the first call in the program, whether it
		/// comes from here or from a direct call, does any work. Later calls stop at the flag
		/// check, so constructing many formatters costs no more than one flag test each.
		/// </summary>
		public LoginModelFormatter()
		{
			Initialize();
		}

		#region Types

		/// <summary>
		/// These public static fields stay null until Initialize has run. Code that reads them
		/// before a LoginModelFormatter is constructed, or before Initialize is called, gets null.
		/// This one is the only EnumTypeInfo because it alone goes through RegisterEnumType.
		/// </summary>
		public static EnumTypeInfo AccountStatusCodeTypeInfo;
		public static ClassTypeInfo CheckVersionV2TypeInfo;
		public static ClassTypeInfo CheckVersionResultV2TypeInfo;
		/// <summary>
		/// The fields are declared in the same order as the registrations below, one field per
		/// registered type. Keeping the two lists aligned makes it easy to check that every new
		/// field also gets a registration line.
		/// </summary>
		public static ClassTypeInfo RegistAndLoginV2TypeInfo;
		public static ClassTypeInfo RegistAndLoginSdkV2TypeInfo;
		public static ClassTypeInfo PasswordLoginV2TypeInfo;
		public static ClassTypeInfo PlatformLoginV2TypeInfo;
		public static ClassTypeInfo AndroidMachineCodeLoginV2TypeInfo;
		public static ClassTypeInfo AndroidCPLoginV2TypeInfo;
		public static ClassTypeInfo AndroidCPLoginV2_1TypeInfo;
		public static ClassTypeInfo MD5LoginV2TypeInfo;
		public static ClassTypeInfo RegisterV2TypeInfo;
		public static ClassTypeInfo IosGameCenterLoginTypeInfo;
		public static ClassTypeInfo FaceBookLoginTypeInfo;
		public static ClassTypeInfo GooglePlayLoginTypeInfo;
		public static ClassTypeInfo UWPLoginTypeInfo;
		public static ClassTypeInfo MobShareLoginTypeInfo;
		public static ClassTypeInfo MobShareFastLoginTypeInfo;
		public static ClassTypeInfo OhayooLoginTypeInfo;
		public static ClassTypeInfo UserLoginResultV2TypeInfo;
		public static ClassTypeInfo LoginServerConfigTypeInfo;
		public static ClassTypeInfo ClientVersionConfigTypeInfo;
		public static ClassTypeInfo OperatorConfigTypeInfo;
		public static ClassTypeInfo OperatorInfoTypeInfo;
		public static ClassTypeInfo OpEvaluationConfigTypeInfo;
		public static ClassTypeInfo ResFileConfigTypeInfo;
		public static ClassTypeInfo UserSocialInfoTypeInfo;
		public static ClassTypeInfo GetGonggaoTypeInfo;
		public static ClassTypeInfo GetGonggaoResultTypeInfo;
		public static ClassTypeInfo GonggaoInfoTypeInfo;
		public static ClassTypeInfo GetServersStateTypeInfo;
		public static ClassTypeInfo GetServersStateResultTypeInfo;
		public static ClassTypeInfo ServerStateTypeInfo;
		public static ClassTypeInfo ServerInfosNotifyTypeInfo;
		public static ClassTypeInfo ServerInfoTypeInfo;
		public static ClassTypeInfo GetRoleInfosTypeInfo;
		public static ClassTypeInfo GetRoleInfosResultTypeInfo;
		public static ClassTypeInfo SendLoginServerIdTypeInfo;
		public static ClassTypeInfo SendLoginServerIdResultTypeInfo;
		/// <summary>
		/// This is the last of the 40 fields. LoginModel, which is registered at the end of
		/// Initialize, has no field here because ObjectType.RegisterClassType's result is not
		/// stored.
		/// </summary>
		public static ClassTypeInfo RoleInfoTypeInfo;


		/// <summary>
		/// This is a one-way guard. It starts false, becomes true on the first call to Initialize,
		/// and nothing in this class resets it.
		/// </summary>
		private static bool _init;
		public static void Initialize()
		{
			// The flag is set before any registration runs, not after. As a result, any call to
			// Initialize made while the registrations are still running, directly or through the
			// constructor, returns at once. Such a call does not start a second family or register
			// the same types again.
			if (_init) return;
			_init = true;
			// The family is built from a GUID-formatted string and the name
			// "LanneVik.LoginModel.LoginModel". That name is this namespace plus the LoginModel
			// class registered at the end. Every Register call below goes to this single local
			// instance, and only RegisterFamily later passes it outside the method.
			Melvitor.TypeFamily family = new Melvitor.TypeFamily("341651fb-1898-45e0-8639-9e421974c5e6", "LanneVik.LoginModel.LoginModel");

			// The enum registration passes only the type, its own GUID-formatted string, null and
			// default(PacketFormats). It passes no read, write, clone, equality or exchange
			// methods, unlike every class registration that follows.
			AccountStatusCodeTypeInfo = family.RegisterEnumType(typeof(AccountStatusCode), "e972cf99-1723-454f-9bac-ae55997da31e", null, default(PacketFormats));
			// Each class registration follows the same pattern. It passes the Type, a distinct
			// GUID-formatted string, null and default(PacketFormats), then the type's static Read,
			// Write, Clone, ObjectEquals and Exchange methods as method groups, then two nulls.
			// Those method groups must convert to the delegate parameters that RegisterClassType
			// declares. Renaming a method or changing its signature on the model type therefore
			// breaks this line at compile time.
			CheckVersionV2TypeInfo = family.RegisterClassType(typeof(CheckVersionV2), "0b6c0c5a-98a2-49e8-b51d-97461e29f1c4", null, default(PacketFormats),
				CheckVersionV2.ReadCheckVersionV2, CheckVersionV2.WriteCheckVersionV2, CheckVersionV2.CloneCheckVersionV2, CheckVersionV2.ObjectEqualsCheckVersionV2, CheckVersionV2.ExchangeCheckVersionV2, null, null);
			// This result type is registered as its own entry, with its own string and methods.
			// Nothing in this registration links it to CheckVersionV2, so any pairing of request
			// and result types depends on the model types themselves.
			CheckVersionResultV2TypeInfo = family.RegisterClassType(typeof(CheckVersionResultV2), "d5d4d512-22ef-46a5-85d3-174db5cc6717", null, default(PacketFormats),
				CheckVersionResultV2.ReadCheckVersionResultV2, CheckVersionResultV2.WriteCheckVersionResultV2, CheckVersionResultV2.CloneCheckVersionResultV2, CheckVersionResultV2.ObjectEqualsCheckVersionResultV2, CheckVersionResultV2.ExchangeCheckVersionResultV2, null, null);
			RegistAndLoginV2TypeInfo = family.RegisterClassType(typeof(RegistAndLoginV2), "a5752008-4313-4abd-9a55-22fcd4279f97", null, default(PacketFormats),
				RegistAndLoginV2.ReadRegistAndLoginV2, RegistAndLoginV2.WriteRegistAndLoginV2, RegistAndLoginV2.CloneRegistAndLoginV2, RegistAndLoginV2.ObjectEqualsRegistAndLoginV2, RegistAndLoginV2.ExchangeRegistAndLoginV2, null, null);
			RegistAndLoginSdkV2TypeInfo = family.RegisterClassType(typeof(RegistAndLoginSdkV2), "cd977136-d93d-48d5-a7ce-b4edc19fc098", null, default(PacketFormats),
				RegistAndLoginSdkV2.ReadRegistAndLoginSdkV2, RegistAndLoginSdkV2.WriteRegistAndLoginSdkV2, RegistAndLoginSdkV2.CloneRegistAndLoginSdkV2, RegistAndLoginSdkV2.ObjectEqualsRegistAndLoginSdkV2, RegistAndLoginSdkV2.ExchangeRegistAndLoginSdkV2, null, null);
			// The login variants from here through OhayooLogin are each registered independently.
			// Adding or removing one touches only its own line and its own field; the other
			// registrations are unaffected.
			PasswordLoginV2TypeInfo = family.RegisterClassType(typeof(PasswordLoginV2), "f12b22a8-af43-4afb-83ef-362869304f20", null, default(PacketFormats),
				PasswordLoginV2.ReadPasswordLoginV2, PasswordLoginV2.WritePasswordLoginV2, PasswordLoginV2.ClonePasswordLoginV2, PasswordLoginV2.ObjectEqualsPasswordLoginV2, PasswordLoginV2.ExchangePasswordLoginV2, null, null);
			PlatformLoginV2TypeInfo = family.RegisterClassType(typeof(PlatformLoginV2), "413ab28e-0472-46fd-95fa-4def3432f715", null, default(PacketFormats),
				PlatformLoginV2.ReadPlatformLoginV2, PlatformLoginV2.WritePlatformLoginV2, PlatformLoginV2.ClonePlatformLoginV2, PlatformLoginV2.ObjectEqualsPlatformLoginV2, PlatformLoginV2.ExchangePlatformLoginV2, null, null);
			AndroidMachineCodeLoginV2TypeInfo = family.RegisterClassType(typeof(AndroidMachineCodeLoginV2), "259fcac2-4567-42d2-a19f-1274c15b8a21", null, default(PacketFormats),
				AndroidMachineCodeLoginV2.ReadAndroidMachineCodeLoginV2, AndroidMachineCodeLoginV2.WriteAndroidMachineCodeLoginV2, AndroidMachineCodeLoginV2.CloneAndroidMachineCodeLoginV2, AndroidMachineCodeLoginV2.ObjectEqualsAndroidMachineCodeLoginV2, AndroidMachineCodeLoginV2.ExchangeAndroidMachineCodeLoginV2, null, null);
			AndroidCPLoginV2TypeInfo = family.RegisterClassType(typeof(AndroidCPLoginV2), "8524905a-5326-438a-80bd-f1f42052fe16", null, default(PacketFormats),
				AndroidCPLoginV2.ReadAndroidCPLoginV2, AndroidCPLoginV2.WriteAndroidCPLoginV2, AndroidCPLoginV2.CloneAndroidCPLoginV2, AndroidCPLoginV2.ObjectEqualsAndroidCPLoginV2, AndroidCPLoginV2.ExchangeAndroidCPLoginV2, null, null);
			// AndroidCPLoginV2_1 is a separate type from AndroidCPLoginV2. It has its own string
			// and its own set of static methods, so both get entries in the family.
			AndroidCPLoginV2_1TypeInfo = family.RegisterClassType(typeof(AndroidCPLoginV2_1), "ca27caaa-72ec-460c-ba8b-3eeba20bebf2", null, default(PacketFormats),
				AndroidCPLoginV2_1.ReadAndroidCPLoginV2_1, AndroidCPLoginV2_1.WriteAndroidCPLoginV2_1, AndroidCPLoginV2_1.CloneAndroidCPLoginV2_1, AndroidCPLoginV2_1.ObjectEqualsAndroidCPLoginV2_1, AndroidCPLoginV2_1.ExchangeAndroidCPLoginV2_1, null, null);
			MD5LoginV2TypeInfo = family.RegisterClassType(typeof(MD5LoginV2), "ac981370-a1e9-4915-9750-4d6daf39951c", null, default(PacketFormats),
				MD5LoginV2.ReadMD5LoginV2, MD5LoginV2.WriteMD5LoginV2, MD5LoginV2.CloneMD5LoginV2, MD5LoginV2.ObjectEqualsMD5LoginV2, MD5LoginV2.ExchangeMD5LoginV2, null, null);
			// All the GUID-formatted strings shown here differ from one another. A line copied
			// from a neighbour to add a new type needs a new string, not the neighbour's.
			RegisterV2TypeInfo = family.RegisterClassType(typeof(RegisterV2), "173b9192-b5d6-4097-8f18-33e51d036757", null, default(PacketFormats),
				RegisterV2.ReadRegisterV2, RegisterV2.WriteRegisterV2, RegisterV2.CloneRegisterV2, RegisterV2.ObjectEqualsRegisterV2, RegisterV2.ExchangeRegisterV2, null, null);
			IosGameCenterLoginTypeInfo = family.RegisterClassType(typeof(IosGameCenterLogin), "3c300b97-b725-4915-8d32-01200644deff", null, default(PacketFormats),
				IosGameCenterLogin.ReadIosGameCenterLogin, IosGameCenterLogin.WriteIosGameCenterLogin, IosGameCenterLogin.CloneIosGameCenterLogin, IosGameCenterLogin.ObjectEqualsIosGameCenterLogin, IosGameCenterLogin.ExchangeIosGameCenterLogin, null, null);
			FaceBookLoginTypeInfo = family.RegisterClassType(typeof(FaceBookLogin), "3d48e2ec-80d2-460a-9911-1d310328843c", null, default(PacketFormats),
				FaceBookLogin.ReadFaceBookLogin, FaceBookLogin.WriteFaceBookLogin, FaceBookLogin.CloneFaceBookLogin, FaceBookLogin.ObjectEqualsFaceBookLogin, FaceBookLogin.ExchangeFaceBookLogin, null, null);
			GooglePlayLoginTypeInfo = family.RegisterClassType(typeof(GooglePlayLogin), "f6ac3e31-b92b-4f9c-b563-51a87872e547", null, default(PacketFormats),
				GooglePlayLogin.ReadGooglePlayLogin, GooglePlayLogin.WriteGooglePlayLogin, GooglePlayLogin.CloneGooglePlayLogin, GooglePlayLogin.ObjectEqualsGooglePlayLogin, GooglePlayLogin.ExchangeGooglePlayLogin, null, null);
			UWPLoginTypeInfo = family.RegisterClassType(typeof(UWPLogin), "797de147-d81d-4ed1-af11-fe32d20ee444", null, default(PacketFormats),
				UWPLogin.ReadUWPLogin, UWPLogin.WriteUWPLogin, UWPLogin.CloneUWPLogin, UWPLogin.ObjectEqualsUWPLogin, UWPLogin.ExchangeUWPLogin, null, null);
			MobShareLoginTypeInfo = family.RegisterClassType(typeof(MobShareLogin), "6c759825-04ff-46ea-a6dd-c253dbe82b29", null, default(PacketFormats),
				MobShareLogin.ReadMobShareLogin, MobShareLogin.WriteMobShareLogin, MobShareLogin.CloneMobShareLogin, MobShareLogin.ObjectEqualsMobShareLogin, MobShareLogin.ExchangeMobShareLogin, null, null);
			MobShareFastLoginTypeInfo = family.RegisterClassType(typeof(MobShareFastLogin), "34296cd1-5c73-4058-abba-da39e8e55767", null, default(PacketFormats),
				MobShareFastLogin.ReadMobShareFastLogin, MobShareFastLogin.WriteMobShareFastLogin, MobShareFastLogin.CloneMobShareFastLogin, MobShareFastLogin.ObjectEqualsMobShareFastLogin, MobShareFastLogin.ExchangeMobShareFastLogin, null, null);
			OhayooLoginTypeInfo = family.RegisterClassType(typeof(OhayooLogin), "faf6e9d3-1252-4d70-90ce-7d85faddfbea", null, default(PacketFormats),
				OhayooLogin.ReadOhayooLogin, OhayooLogin.WriteOhayooLogin, OhayooLogin.CloneOhayooLogin, OhayooLogin.ObjectEqualsOhayooLogin, OhayooLogin.ExchangeOhayooLogin, null, null);
			// UserLoginResultV2 comes after all the login request types. Only its position in the
			// list sets it apart; it is registered the same way as every other class.
			UserLoginResultV2TypeInfo = family.RegisterClassType(typeof(UserLoginResultV2), "78c95568-ac1a-42e1-8cb5-35c17a118a27", null, default(PacketFormats),
				UserLoginResultV2.ReadUserLoginResultV2, UserLoginResultV2.WriteUserLoginResultV2, UserLoginResultV2.CloneUserLoginResultV2, UserLoginResultV2.ObjectEqualsUserLoginResultV2, UserLoginResultV2.ExchangeUserLoginResultV2, null, null);
			// The configuration types from here through UserSocialInfo are registered with the
			// same five-method pattern as the message types. The family does not distinguish them
			// by anything other than their type and string.
			LoginServerConfigTypeInfo = family.RegisterClassType(typeof(LoginServerConfig), "119aa90c-4361-4c42-8481-73de133612e9", null, default(PacketFormats),
				LoginServerConfig.ReadLoginServerConfig, LoginServerConfig.WriteLoginServerConfig, LoginServerConfig.CloneLoginServerConfig, LoginServerConfig.ObjectEqualsLoginServerConfig, LoginServerConfig.ExchangeLoginServerConfig, null, null);
			ClientVersionConfigTypeInfo = family.RegisterClassType(typeof(ClientVersionConfig), "04f43600-ce99-43b8-b660-5450e2d9bd28", null, default(PacketFormats),
				ClientVersionConfig.ReadClientVersionConfig, ClientVersionConfig.WriteClientVersionConfig, ClientVersionConfig.CloneClientVersionConfig, ClientVersionConfig.ObjectEqualsClientVersionConfig, ClientVersionConfig.ExchangeClientVersionConfig, null, null);
			OperatorConfigTypeInfo = family.RegisterClassType(typeof(OperatorConfig), "02fc7c49-238a-49c3-9fbf-c7683944ffee", null, default(PacketFormats),
				OperatorConfig.ReadOperatorConfig, OperatorConfig.WriteOperatorConfig, OperatorConfig.CloneOperatorConfig, OperatorConfig.ObjectEqualsOperatorConfig, OperatorConfig.ExchangeOperatorConfig, null, null);
			OperatorInfoTypeInfo = family.RegisterClassType(typeof(OperatorInfo), "6e16cfa3-3fd2-4251-9380-47999266d982", null, default(PacketFormats),
				OperatorInfo.ReadOperatorInfo, OperatorInfo.WriteOperatorInfo, OperatorInfo.CloneOperatorInfo, OperatorInfo.ObjectEqualsOperatorInfo, OperatorInfo.ExchangeOperatorInfo, null, null);
			OpEvaluationConfigTypeInfo = family.RegisterClassType(typeof(OpEvaluationConfig), "69fc0028-f0b7-46eb-a7d6-93e563696f8d", null, default(PacketFormats),
				OpEvaluationConfig.ReadOpEvaluationConfig, OpEvaluationConfig.WriteOpEvaluationConfig, OpEvaluationConfig.CloneOpEvaluationConfig, OpEvaluationConfig.ObjectEqualsOpEvaluationConfig, OpEvaluationConfig.ExchangeOpEvaluationConfig, null, null);
			ResFileConfigTypeInfo = family.RegisterClassType(typeof(ResFileConfig), "ec2d60a2-8ab2-44dc-bff7-3ae9eddcf9b6", null, default(PacketFormats),
				ResFileConfig.ReadResFileConfig, ResFileConfig.WriteResFileConfig, ResFileConfig.CloneResFileConfig, ResFileConfig.ObjectEqualsResFileConfig, ResFileConfig.ExchangeResFileConfig, null, null);
			UserSocialInfoTypeInfo = family.RegisterClassType(typeof(UserSocialInfo), "2e2ce66e-351b-457f-9ef0-7c9f3c4ae56c", null, default(PacketFormats),
				UserSocialInfo.ReadUserSocialInfo, UserSocialInfo.WriteUserSocialInfo, UserSocialInfo.CloneUserSocialInfo, UserSocialInfo.ObjectEqualsUserSocialInfo, UserSocialInfo.ExchangeUserSocialInfo, null, null);
			// GetGonggao, GetGonggaoResult and GonggaoInfo are registered one after another. Each
			// still needs its own line; registering one does not register the others, even if they
			// refer to each other.
			GetGonggaoTypeInfo = family.RegisterClassType(typeof(GetGonggao), "948404be-fbf5-4340-8810-7446968036b8", null, default(PacketFormats),
				GetGonggao.ReadGetGonggao, GetGonggao.WriteGetGonggao, GetGonggao.CloneGetGonggao, GetGonggao.ObjectEqualsGetGonggao, GetGonggao.ExchangeGetGonggao, null, null);
			GetGonggaoResultTypeInfo = family.RegisterClassType(typeof(GetGonggaoResult), "cfadefb3-01ac-4276-81db-9a1085d55e86", null, default(PacketFormats),
				GetGonggaoResult.ReadGetGonggaoResult, GetGonggaoResult.WriteGetGonggaoResult, GetGonggaoResult.CloneGetGonggaoResult, GetGonggaoResult.ObjectEqualsGetGonggaoResult, GetGonggaoResult.ExchangeGetGonggaoResult, null, null);
			GonggaoInfoTypeInfo = family.RegisterClassType(typeof(GonggaoInfo), "c6bab02a-0907-4db0-9d06-ca1c36264a61", null, default(PacketFormats),
				GonggaoInfo.ReadGonggaoInfo, GonggaoInfo.WriteGonggaoInfo, GonggaoInfo.CloneGonggaoInfo, GonggaoInfo.ObjectEqualsGonggaoInfo, GonggaoInfo.ExchangeGonggaoInfo, null, null);
			// The server-state group registers GetServersState, GetServersStateResult,
			// ServerState, ServerInfosNotify and ServerInfo as five separate entries, each with
			// its own methods.
			GetServersStateTypeInfo = family.RegisterClassType(typeof(GetServersState), "585bb71c-0a7c-462e-afd8-313b5b6091fd", null, default(PacketFormats),
				GetServersState.ReadGetServersState, GetServersState.WriteGetServersState, GetServersState.CloneGetServersState, GetServersState.ObjectEqualsGetServersState, GetServersState.ExchangeGetServersState, null, null);
			GetServersStateResultTypeInfo = family.RegisterClassType(typeof(GetServersStateResult), "04012958-84c4-420b-a1ab-900e2231fc35", null, default(PacketFormats),
				GetServersStateResult.ReadGetServersStateResult, GetServersStateResult.WriteGetServersStateResult, GetServersStateResult.CloneGetServersStateResult, GetServersStateResult.ObjectEqualsGetServersStateResult, GetServersStateResult.ExchangeGetServersStateResult, null, null);
			ServerStateTypeInfo = family.RegisterClassType(typeof(ServerState), "e859f8f7-59ad-427e-8d72-6cba2ee7284f", null, default(PacketFormats),
				ServerState.ReadServerState, ServerState.WriteServerState, ServerState.CloneServerState, ServerState.ObjectEqualsServerState, ServerState.ExchangeServerState, null, null);
			ServerInfosNotifyTypeInfo = family.RegisterClassType(typeof(ServerInfosNotify), "522f28a3-5f69-4179-ad07-5718d036e64f", null, default(PacketFormats),
				ServerInfosNotify.ReadServerInfosNotify, ServerInfosNotify.WriteServerInfosNotify, ServerInfosNotify.CloneServerInfosNotify, ServerInfosNotify.ObjectEqualsServerInfosNotify, ServerInfosNotify.ExchangeServerInfosNotify, null, null);
			ServerInfoTypeInfo = family.RegisterClassType(typeof(ServerInfo), "db55d403-9838-4a8c-8a21-00a3f6ab6b93", null, default(PacketFormats),
				ServerInfo.ReadServerInfo, ServerInfo.WriteServerInfo, ServerInfo.CloneServerInfo, ServerInfo.ObjectEqualsServerInfo, ServerInfo.ExchangeServerInfo, null, null);
			// The role group runs from here to the end of the list. It covers GetRoleInfos,
			// GetRoleInfosResult, SendLoginServerId, SendLoginServerIdResult and RoleInfo.
			GetRoleInfosTypeInfo = family.RegisterClassType(typeof(GetRoleInfos), "d69660e6-c88d-4e28-8cab-9df5626872d1", null, default(PacketFormats),
				GetRoleInfos.ReadGetRoleInfos, GetRoleInfos.WriteGetRoleInfos, GetRoleInfos.CloneGetRoleInfos, GetRoleInfos.ObjectEqualsGetRoleInfos, GetRoleInfos.ExchangeGetRoleInfos, null, null);
			GetRoleInfosResultTypeInfo = family.RegisterClassType(typeof(GetRoleInfosResult), "ea44d5d4-b76b-49f5-ac3e-5abebb9d636e", null, default(PacketFormats),
				GetRoleInfosResult.ReadGetRoleInfosResult, GetRoleInfosResult.WriteGetRoleInfosResult, GetRoleInfosResult.CloneGetRoleInfosResult, GetRoleInfosResult.ObjectEqualsGetRoleInfosResult, GetRoleInfosResult.ExchangeGetRoleInfosResult, null, null);
			SendLoginServerIdTypeInfo = family.RegisterClassType(typeof(SendLoginServerId), "754d9d50-8dd9-4d30-a972-ad01a0c64120", null, default(PacketFormats),
				SendLoginServerId.ReadSendLoginServerId, SendLoginServerId.WriteSendLoginServerId, SendLoginServerId.CloneSendLoginServerId, SendLoginServerId.ObjectEqualsSendLoginServerId, SendLoginServerId.ExchangeSendLoginServerId, null, null);
			SendLoginServerIdResultTypeInfo = family.RegisterClassType(typeof(SendLoginServerIdResult), "0122d5e0-4f15-4a4f-849a-9e6fc3c677e1", null, default(PacketFormats),
				SendLoginServerIdResult.ReadSendLoginServerIdResult, SendLoginServerIdResult.WriteSendLoginServerIdResult, SendLoginServerIdResult.CloneSendLoginServerIdResult, SendLoginServerIdResult.ObjectEqualsSendLoginServerIdResult, SendLoginServerIdResult.ExchangeSendLoginServerIdResult, null, null);
			// RoleInfo is the last entry added to the family. Any new type should be registered
			// above the RegisterFamily call so that it is already in the family when the family is
			// handed over.
			RoleInfoTypeInfo = family.RegisterClassType(typeof(RoleInfo), "a6a890b5-de88-4537-beb7-d7888ed1c783", null, default(PacketFormats),
				RoleInfo.ReadRoleInfo, RoleInfo.WriteRoleInfo, RoleInfo.CloneRoleInfo, RoleInfo.ObjectEqualsRoleInfo, RoleInfo.ExchangeRoleInfo, null, null);
			// RegisterFamily runs only after all 40 entries are in the family, so ObjectType
			// receives the complete set. A registration placed after this line would be added to
			// the family only after ObjectType had already been given it.
			ObjectType.RegisterFamily(family);
			// LoginModel is registered through ObjectType.RegisterClassType with only its Type. It
			// gets no string, no methods and no field for a result, and it is not part of the
			// family built above. This happens last, after the family registration.
			ObjectType.RegisterClassType(typeof(LoginModel));
		}
		#endregion
	}
}
