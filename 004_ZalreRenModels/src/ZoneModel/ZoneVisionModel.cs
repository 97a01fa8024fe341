/*
 * Four enums for zone settings; each one's values start at 0 in declaration order.
 */
using Melvitor.Helpers;

namespace ZalreRen.Models.ZoneModel
{
    public enum ZoneTicketType
	{
		NotCost,
		OnWin,
		Alway,
	}

	public enum ZoneMapActionType
	{
		None,
		Patrol,
		Standby,
	}

	public enum MonsterDeadCdType
	{
		ApTimer,
		RealTimer,
		OnlyDuringTimer,
		/// <summary>
		/// These three names reuse the values 0, 1 and 2 above.
		/// </summary>
		FixCdTime = ApTimer,
		BattleFinishFixSeconds = RealTimer,
		DuringTimeReal = OnlyDuringTimer,
	}

	public enum ZoneTypeEnum
	{
		None,
		Challenge,
		MonsterLogBook,
		TimberPile,
	}
}
