/*
 * Holds a stamina cost entry of a type, a value and a base cost, and turns the base cost into a
 * final cost by applying the percentage the game config gives for a player's cached data. The
 * static routines read, write, copy, compare and exchange the three fields under their own names.
 */
using Melvitor;
using System;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.CoreModels
{
	public partial class StaminaCostConfigInfo
	{
		public StaminaCostType Type;
		public int Value;
		public int Cost;

		public int GetCostValue(PlayerDataCache cache)
		{
			// The config factor is a percentage applied to Cost and rounded up: Cost 15 with
			// factor 110 gives 1650 / 100 = 16.5, returned as 17; a factor of 100 returns Cost
			// unchanged.
			int value = Convert.ToInt32(Math.Ceiling(Cost * GameConfigInfo.Default.PL_Cost.GetCost(cache) / 100d));
			return value;
		}

		public static object ReadStaminaCostConfigInfo(Melvitor.IDataReader reader)
		{
			StaminaCostConfigInfo obj = new StaminaCostConfigInfo();
			obj.Type = (StaminaCostType)ObjectType.ReadEnum(reader.Node("Type"), typeof(StaminaCostType));
			obj.Value = ObjectType.ReadInt32(reader.Node("Value"));
			obj.Cost = ObjectType.ReadInt32(reader.Node("Cost"));
			return obj;
		}
		public static void WriteStaminaCostConfigInfo(Melvitor.IDataWriter writer, object value)
		{
			StaminaCostConfigInfo vObj = (StaminaCostConfigInfo)value;
			if (vObj == null)
				return;
			ObjectType.WriteEnum(writer.Node("Type"), vObj.Type);
			ObjectType.WriteInt32(writer.Node("Value"), vObj.Value);
			ObjectType.WriteInt32(writer.Node("Cost"), vObj.Cost);
		}
		public static object CloneStaminaCostConfigInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				return autoNew ? new StaminaCostConfigInfo() : null;
			}
			StaminaCostConfigInfo vSource = (StaminaCostConfigInfo)source;
			// A given target is overwritten in place; otherwise a new instance receives the copy.
			StaminaCostConfigInfo vTarget = target != null ? (StaminaCostConfigInfo)target : new StaminaCostConfigInfo();
			vTarget.Type = vSource.Type;
			vTarget.Value = vSource.Value;
			vTarget.Cost = vSource.Cost;
			return vTarget;
		}
		public static bool ObjectEqualsStaminaCostConfigInfo(object obj1, object obj2)
		{
			StaminaCostConfigInfo o1 = (StaminaCostConfigInfo)obj1;
			StaminaCostConfigInfo o2 = (StaminaCostConfigInfo)obj2;
			// Two nulls count as equal, one null as unequal.
			if (o1 == null || o2 == null)
				return o1 == null && o2 == null;
			// 比较成员数据
			if (o1.Type != o2.Type)
				return false;
			if (o1.Value != o2.Value)
				return false;
			if (o1.Cost != o2.Cost)
				return false;
			return true;
		}
		public static void ExchangeStaminaCostConfigInfo(object obj, IExchange ex)
		{
			StaminaCostConfigInfo vObj = (StaminaCostConfigInfo)obj;
			if (vObj == null)
				return;
			// 交换成员数据
			vObj.Type = (StaminaCostType)ex.Exchange("Type", vObj.Type);
			vObj.Value = (int)ex.Exchange("Value", vObj.Value);
			vObj.Cost = (int)ex.Exchange("Cost", vObj.Cost);
		}
	}
}
