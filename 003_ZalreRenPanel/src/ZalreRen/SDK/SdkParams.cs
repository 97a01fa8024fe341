/*
 * Groups plain value types that carry arguments and results for SDK calls: a login outcome, role
 * reporting, level changes, payments, a payment check, a support session and extended role data
 * with friends. Each nested struct holds only auto-properties, with no logic or validation, so
 * whoever fills a struct decides its defaults and ranges.
 */
using System.Collections.Generic;

namespace ZalreRen.SDK
{
	public class SdkParams
	{
		/// <summary>
		/// Login result where userID is an int, while the SDK-side user ID and name are separate
		/// strings, so the two IDs live in fields of different types.
		/// </summary>
		public struct SdkLoginArgs
		{
			public bool isSuc { get; set; }

			public bool isSwitchAccount { get; set; }

			public string timestamp { get; set; }

			public int userID { get; set; }

			public string username { get; set; }

			public string sdkUserID { get; set; }

			public string sdkUsername { get; set; }

			public string token { get; set; }
		}

		public struct SubRoleInfoParams
		{
			public string aesKey { get; set; }

			public string apiKey { get; set; }

			public string serverId { get; set; }

			public string serverName { get; set; }

			public string roleId { get; set; }

			public string roleName { get; set; } //玩家创建角色时填的原始角色名称

			public string roleLevel { get; set; }

			public string roleVipLv { get; set; }
		}

		public struct LevelUpParams
		{
			public string serverId { get; set; }

			public string serverName { get; set; }

			public string roleId { get; set; }

			public string roleName { get; set; }

			public string roleLevel { get; set; }

			public string roleVipLv { get; set; }
		}

		/// <summary>
		/// Every field is a string, money and ratio included, so the caller formats the numbers
		/// itself, unlike CanPayParams where money is an int.
		/// </summary>
		public struct PayParams
		{
			public string serverId { get; set; }

			public string serverName { get; set; }

			public string roleId { get; set; }

			public string roleName { get; set; }

			public string roleLevel { get; set; }

			public string cpOderId { get; set; }

			public string money { get; set; }

			public string ratio { get; set; }

			public string goodsName { get; set; }

			public string cp_verify_host { get; set; }
		}

		public struct StartCscParams
		{
			public string gameName { get; set; }
			public string zoneName { get; set; }
			public string roleName { get; set; }
		}

		public struct CanPayParams
		{
			public int money { get; set; }
		}

		/// <summary>
		/// As a struct this copies by value, but friendList is a List reference that all copies
		/// share; in a default instance friendList is null.
		/// </summary>
		public struct ExtraGameData
		{
			public int dataType { get; set; }

			public string roleID { get; set; }

			public string roleName { get; set; }

			public int serverID { get; set; }

			public string serverName { get; set; }

			public int professionID { get; set; }

			public string professionName { get; set; }

			public int gender { get; set; }

			public int roleLevel { get; set; }

			public int rowPower { get; set; }

			public int roleVip { get; set; }

			public int roleBalance { get; set; }

			public string partyName { get; set; }

			public int partyID { get; set; }

			public int partyRoleID { get; set; }

			public string partyRoleName { get; set; }

			public int balanceID { get; set; }

			public string balanceName { get; set; }

			public int moneyNum { get; set; }

			public List<UserExtraDataFriend> friendList { get; set; }
		}

		/// <summary>
		/// One friend entry; friendIntimacy is a string while the ID fields here are ints.
		/// </summary>
		public struct UserExtraDataFriend
		{
			public int friendRoleID { get; set; }

			public string friendIntimacy { get; set; }

			public int friendNexusid { get; set; }

			public string friendNexusname { get; set; }
		}
	}
}
