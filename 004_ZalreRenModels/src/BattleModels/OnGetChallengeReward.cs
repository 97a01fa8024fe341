/*
 * A request model carrying a BattleResultInfo, three flags and a string id, with Melvitor read,
 * write, clone, equality and exchange routines that visit the fields in the same order. The nested
 * ResultInfo goes through BattleModelFormatter.BattleResultInfoTypeInfo, while the bools and the
 * string use ObjectType helpers or plain assignment. MonsterInfoId is stored only as a key, and
 * GetMonsterInfoIdObject resolves it through DataStorage on demand.
 */
using System;
using Melvitor;

namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// 挑战提交 参数
    /// </summary>
	public class OnGetChallengeReward
	{
        /// <summary>
        /// 战斗结果信息
        /// </summary>
		public BattleResultInfo ResultInfo;
        /// <summary>
        /// 是否胜利
        /// </summary>
		public bool IsWin;
        /// <summary>
        /// 是否游戏结束(死亡，或者主线结束)
        /// </summary>
		public bool IsGameOver;
        /// <summary>
        /// 是否是斗法
        /// </summary>
		public bool BeDemFight;
        /// <summary>
        /// 战斗对象id (怪物id,或者玩家id)
        /// </summary>
		public string MonsterInfoId;

        /// <summary>
        /// Looks the id up in DataStorage as a ZoneRandMonsterInfo; the as cast yields null when
        /// the stored object is of another type, so callers must check for null.
        /// </summary>
        public ZalreRen.Models.ZoneModel.ZoneRandMonsterInfo GetMonsterInfoIdObject() { return DataStorage.GetObject(MonsterInfoId, typeof(ZalreRen.Models.ZoneModel.ZoneRandMonsterInfo)) as ZalreRen.Models.ZoneModel.ZoneRandMonsterInfo; }

        #region ReadWrite

		/// <summary>
        /// 从读取器中读取对象
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static object ReadOnGetChallengeReward(IDataReader reader)
		{
			var obj = new OnGetChallengeReward();			
			// Node names are string literals equal to the field names, and they must stay
			// identical in Read, Write and Exchange; if one side changes a literal, the other side
			// no longer finds that field.
			obj.ResultInfo = (BattleResultInfo)BattleModelFormatter.BattleResultInfoTypeInfo.Read(reader.Node("ResultInfo"));			
			obj.IsWin = ObjectType.ReadBoolean(reader.Node("IsWin"));			
			obj.IsGameOver = ObjectType.ReadBoolean(reader.Node("IsGameOver"));			
			obj.BeDemFight = ObjectType.ReadBoolean(reader.Node("BeDemFight"));			
			obj.MonsterInfoId = ObjectType.ReadString(reader.Node("MonsterInfoId"));			
			return obj;
		}

        /// <summary>
        /// 将对象写入写入器
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="value"></param>
        public static void WriteOnGetChallengeReward(IDataWriter writer, object value)
		{
			var obj = (OnGetChallengeReward)value;
			// Nothing is written for a null object, not even empty nodes.
			if(obj == null)
				return;			
			BattleModelFormatter.BattleResultInfoTypeInfo.Write(writer.Node("ResultInfo"), obj.ResultInfo);			
			ObjectType.WriteBoolean(writer.Node("IsWin"), obj.IsWin);			
			ObjectType.WriteBoolean(writer.Node("IsGameOver"), obj.IsGameOver);			
			ObjectType.WriteBoolean(writer.Node("BeDemFight"), obj.BeDemFight);			
			ObjectType.WriteString(writer.Node("MonsterInfoId"), obj.MonsterInfoId);			
		}
		#endregion

		#region Clone
        /// <summary>
        /// 克隆到目标对象
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="autoNew"></param>
        /// <returns></returns>
        public static object CloneOnGetChallengeReward(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new OnGetChallengeReward();
				}
				else
				{
					return null;
				}
			}

			var realSource = (OnGetChallengeReward)source;
			var realTarget = target != null ? (OnGetChallengeReward)target : new OnGetChallengeReward();
			
			// ResultInfo is cloned into a fresh object, while the flags are copied by value and
			// the string shares its reference, which is fine because strings cannot be changed.
			realTarget.ResultInfo = (BattleResultInfo)BattleModelFormatter.BattleResultInfoTypeInfo.Clone(realSource.ResultInfo, null, autoNew);			
			realTarget.IsWin = realSource.IsWin;			
			realTarget.IsGameOver = realSource.IsGameOver;			
			realTarget.BeDemFight = realSource.BeDemFight;			
			realTarget.MonsterInfoId = realSource.MonsterInfoId;			
			return realTarget;
		}
		#endregion

		#region ObjectEquals
        /// <summary>
        /// 判断两个对象值是否相等
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        public static bool ObjectEqualsOnGetChallengeReward(object obj1, object obj2)
		{
			OnGetChallengeReward realObj1 = (OnGetChallengeReward)obj1;
			OnGetChallengeReward realObj2 = (OnGetChallengeReward)obj2;
			if (realObj1 == null && realObj2 == null)
			{
				return true;
			}

			if (realObj1 == null || realObj2 == null)
			{
				return false;
			}

			
			if (!BattleModelFormatter.BattleResultInfoTypeInfo.ObjectEquals(realObj1.ResultInfo, realObj2.ResultInfo)) return false;
			// object.Equals boxes both bools and compares their values, so true against true
			// passes even though two separate boxes are created.
			if (!object.Equals(realObj1.IsWin, realObj2.IsWin)) return false;
			if (!object.Equals(realObj1.IsGameOver, realObj2.IsGameOver)) return false;
			if (!object.Equals(realObj1.BeDemFight, realObj2.BeDemFight)) return false;
			// String comparison here is ordinal and case-sensitive, and two null ids count as
			// equal.
			if (!object.Equals(realObj1.MonsterInfoId, realObj2.MonsterInfoId)) return false;
			
			return true;
		}
		#endregion

		#region Exchange
        /// <summary>
        /// 执行数据内容交换
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="ex"></param>
        public static void ExchangeOnGetChallengeReward(object obj, IExchange ex)
		{
			var realObj = (OnGetChallengeReward)obj;
			if (realObj == null)
				return;
			
			realObj.ResultInfo = (BattleResultInfo)ex.Exchange("ResultInfo", realObj.ResultInfo);			
			// The returned object is unboxed straight to bool, so the exchange must hand back a
			// boxed bool for each of the three flags.
			realObj.IsWin = (bool)ex.Exchange("IsWin", realObj.IsWin);			
			realObj.IsGameOver = (bool)ex.Exchange("IsGameOver", realObj.IsGameOver);			
			realObj.BeDemFight = (bool)ex.Exchange("BeDemFight", realObj.BeDemFight);			
			realObj.MonsterInfoId = (string)ex.Exchange("MonsterInfoId", realObj.MonsterInfoId);			
		}
		#endregion

	}
}
