/*
 * Wraps a single PlayerCityItem in ChallengeResult and gives it static read, write, clone,
 * equality and exchange routines. Every routine delegates the item to
 * CityModelFormatter.PlayerCityItemTypeInfo, so the item's own layout, copying and equality rules
 * apply.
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
	public class ChallengeResult
	{
		[Melvitor.Synchonizing.SynchType(typeof(ZalreRen.Models.CityModel.PlayerCityItem), Melvitor.Helpers.CollectionType.None, null, SystemName=@"Item", DisplayName=@"城镇物品")]
		/// <summary>
		/// 城镇物品
		/// </summary>
		public PlayerCityItem Item;
		/// <summary>
		/// 读取_挑战结果
		/// </summary>
		/// <param name="reader">读取器</param>
		/// <returns>返回读取值</returns>
		public static object ReadChallengeResult(Melvitor.IDataReader reader)
		{
			ChallengeResult value = new ChallengeResult();

			// The item is read from the Item node by its type info into a newly created wrapper.
			value.Item = (PlayerCityItem)CityModelFormatter.PlayerCityItemTypeInfo.Read(reader.Node("Item"));

			return value;
		}

		/// <summary>
		/// 写入_挑战结果
		/// </summary>
		/// <param name="writer">写入器</param>
		/// <param name="value">值</param>
		public static void WriteChallengeResult(Melvitor.IDataWriter writer, object value)
		{
			ChallengeResult challengeResult = (ChallengeResult)value;
			// With a null result nothing is written, not even an empty Item node.
			if (challengeResult == null)
				return;

			CityModelFormatter.PlayerCityItemTypeInfo.Write(writer.Node("Item"), challengeResult.Item);
		}

		/// <summary>
		/// 复制_挑战结果
		/// </summary>
		/// <param name="source">来源值</param>
		/// <param name="target">指定复制的目标</param>
		/// <param name="autoNew">自动创建</param>
		/// <returns>返回复制值</returns>
		public static object CloneChallengeResult(object source, object target, bool autoNew)
		{
			// A null source returns a new empty wrapper or null depending on autoNew, ignoring the
			// target.
			if (source == null)
			{
				if (autoNew)
				{
					return new ChallengeResult();
				}
				else
				{
					return null;
				}
			}

			ChallengeResult sValue = (ChallengeResult)source;
			ChallengeResult value = target != null ? (ChallengeResult)target : new ChallengeResult();

			// The item is cloned with a null target, so a supplied target's existing item is
			// replaced by what the type info returns, with autoNew forwarded.
			value.Item = (PlayerCityItem)CityModelFormatter.PlayerCityItemTypeInfo.Clone(sValue.Item, null, autoNew);

			return value;
		}

		/// <summary>
		/// 比较两个_挑战结果的值是否相等
		/// </summary>
		/// <param name="obj1">值1</param>
		/// <param name="obj2">值2</param>
		/// <returns>相等返回True,否则返回False</returns>
		public static bool ObjectEqualsChallengeResult(object obj1, object obj2)
		{
			ChallengeResult value1 = (ChallengeResult)obj1;
			ChallengeResult value2 = (ChallengeResult)obj2;

			if (value1 == null && value2 == null)
				return true;

			if (value1 == null || value2 == null)
				return false;

			// Item equality is decided by the type info, so distinct item objects may still match.
			if (!CityModelFormatter.PlayerCityItemTypeInfo.ObjectEquals(value1.Item, value2.Item)) return false;
			return true;
		}

		/// <summary>
		/// 交换_挑战结果
		/// </summary>
		/// <param name="obj">值</param>
		/// <param name="ex">交换器</param>
		public static void ExchangeChallengeResult(object obj, Melvitor.IExchange ex)
		{
			ChallengeResult value = (ChallengeResult)obj;
			if (value == null)
				return;

			// The exchanger's return value replaces the item; the cast throws on an object of
			// another type.
			value.Item = (ZalreRen.Models.CityModel.PlayerCityItem)ex.Exchange("Item", value.Item);
		}

	}
}
