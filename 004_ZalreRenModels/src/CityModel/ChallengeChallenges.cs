/*
 * Pairs a city key with an IsWin flag in ChallengeChallenges, with static read, write, clone,
 * equality and exchange routines over untyped object values. The city key is resolved to a
 * CityInfo only through GetCityObject. The static routines pass both fields through as plain
 * values under the node names City and IsWin.
 */
using System.ComponentModel;
using System.Data;
using EnumsNET;
using Melvitor;
using Melvitor.Collections;
using Melvitor.Helpers;
using Melvitor.Rex;
using Melvitor.Synchonizing;

namespace ZalreRen.Models.CityModel
{
	[Melvitor.Synchonizing.SynchSharedType]
	public class ChallengeChallenges
	{
		[Melvitor.Synchonizing.SynchType(typeof(string), Melvitor.Helpers.CollectionType.None, null, SystemName=@"City", DisplayName=@"城镇")]
		/// <summary>
		/// 城镇
		/// </summary>
		public string City;

		/// <summary>
		/// 获取_城镇对象
		/// </summary>
		/// <returns></returns>
		public CityInfo GetCityObject()
		{
			// Looks up City as a CityInfo; a stored object of another type gives null through the
			// as cast.
			return Melvitor.DataStorage.GetObject(this.City, typeof(CityInfo)) as CityInfo;
		}

		[Melvitor.Synchonizing.SynchType(typeof(bool), Melvitor.Helpers.CollectionType.None, null, SystemName=@"IsWin", DisplayName=@"是否取得了胜利")]
		/// <summary>
		/// 是否取得了胜利
		/// </summary>
		public bool IsWin;
		/// <summary>
		/// 读取_挑战挑战
		/// </summary>
		/// <param name="reader">读取器</param>
		/// <returns>返回读取值</returns>
		public static object ReadChallengeChallenges(Melvitor.IDataReader reader)
		{
			// Builds a new instance on every call and fills both fields from their named nodes.
			ChallengeChallenges value = new ChallengeChallenges();

			value.City = Melvitor.ObjectType.ReadString(reader.Node("City"));
			value.IsWin = Melvitor.ObjectType.ReadBoolean(reader.Node("IsWin"));

			return value;
		}

		/// <summary>
		/// 写入_挑战挑战
		/// </summary>
		/// <param name="writer">写入器</param>
		/// <param name="value">值</param>
		public static void WriteChallengeChallenges(Melvitor.IDataWriter writer, object value)
		{
			// A null value writes nothing; a non-null object of another type throws at the cast.
			ChallengeChallenges challengeChallenges = (ChallengeChallenges)value;
			if (challengeChallenges == null)
				return;

			Melvitor.ObjectType.WriteString(writer.Node("City"), challengeChallenges.City);
			Melvitor.ObjectType.WriteBoolean(writer.Node("IsWin"), challengeChallenges.IsWin);
		}

		/// <summary>
		/// 复制_挑战挑战
		/// </summary>
		/// <param name="source">来源值</param>
		/// <param name="target">指定复制的目标</param>
		/// <param name="autoNew">自动创建</param>
		/// <returns>返回复制值</returns>
		public static object CloneChallengeChallenges(object source, object target, bool autoNew)
		{
			// A null source yields a blank instance, with IsWin false, when autoNew is set, and
			// null otherwise; the target is ignored.
			if (source == null)
			{
				if (autoNew)
				{
					return new ChallengeChallenges();
				}
				else
				{
					return null;
				}
			}

			ChallengeChallenges sValue = (ChallengeChallenges)source;
			// A given target is overwritten and returned; otherwise a new instance is filled.
			ChallengeChallenges value = target != null ? (ChallengeChallenges)target : new ChallengeChallenges();

			value.City = sValue.City;
			value.IsWin = sValue.IsWin;

			return value;
		}

		/// <summary>
		/// 比较两个_挑战挑战的值是否相等
		/// </summary>
		/// <param name="obj1">值1</param>
		/// <param name="obj2">值2</param>
		/// <returns>相等返回True,否则返回False</returns>
		public static bool ObjectEqualsChallengeChallenges(object obj1, object obj2)
		{
			ChallengeChallenges value1 = (ChallengeChallenges)obj1;
			ChallengeChallenges value2 = (ChallengeChallenges)obj2;

			if (value1 == null && value2 == null)
				return true;

			if (value1 == null || value2 == null)
				return false;

			// City is compared by string content and IsWin by value; both must match for the
			// result to be true.
			if (value1.City != value2.City) return false;
			if (value1.IsWin != value2.IsWin) return false;
			return true;
		}

		/// <summary>
		/// 交换_挑战挑战
		/// </summary>
		/// <param name="obj">值</param>
		/// <param name="ex">交换器</param>
		public static void ExchangeChallengeChallenges(object obj, Melvitor.IExchange ex)
		{
			ChallengeChallenges value = (ChallengeChallenges)obj;
			if (value == null)
				return;

			value.City = (string)ex.Exchange("City", value.City);
			// IsWin is unboxed from the exchanger's result, so a boxed bool must come back.
			value.IsWin = (bool)ex.Exchange("IsWin", value.IsWin);
		}

	}
}
