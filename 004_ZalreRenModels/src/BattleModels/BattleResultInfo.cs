/*
 * Holds the outcome of a battle as two string keys and a list of UnitHp entries. It also provides
 * static read, write, clone, equality and exchange routines for the type. The two keys are
 * resolved to zone objects through DataStorage when asked. Read and Write walk the same named
 * nodes in the same order, so a field added to one must be added to the other or it will not
 * survive a round trip.
 */
using Melvitor;
using Melvitor.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// Battle结束信息
    ///  	/// </summary>
    public class BattleResultInfo
    {
        public string FbId;
        public string MapMonster;
        public List<UnitHp> UnitData = new List<UnitHp>();

		/// <summary>
		/// Looks up FbId in DataStorage as a ZoneInfo. The as cast returns null instead of throwing
		/// when the stored object has another type.
		/// </summary>
		public ZalreRen.Models.ZoneModel.ZoneInfo GetFbIdObject()
		{
			return DataStorage.GetObject(FbId, typeof(ZalreRen.Models.ZoneModel.ZoneInfo)) as ZalreRen.Models.ZoneModel.ZoneInfo;
		}

		/// <summary>
		/// Same lookup as GetFbIdObject, keyed by MapMonster and typed as MapMonsterZoneInfo.
		/// </summary>
		public ZalreRen.Models.ZoneModel.MapMonsterZoneInfo GetMapMonsterObject()
		{
			return DataStorage.GetObject(MapMonster, typeof(ZalreRen.Models.ZoneModel.MapMonsterZoneInfo)) as ZalreRen.Models.ZoneModel.MapMonsterZoneInfo;
		}

        #region TypeInfo
		public static object ReadBattleResultInfo(IDataReader reader)
		{
			BattleResultInfo tmp_Value = new BattleResultInfo();
			tmp_Value.FbId = ObjectType.ReadString(reader.Node("FbId"));
			tmp_Value.MapMonster = ObjectType.ReadString(reader.Node("MapMonster"));
			// Items are appended to the list the field initializer already created, so with no
			// UnitData nodes the result is an empty list, not null.
			foreach (var tmp_Node in reader.Nodes("UnitData"))
			{
				tmp_Value.UnitData.Add((UnitHp)BattleModelFormatter.UnitHpTypeInfo.Read(tmp_Node));
			}
			return tmp_Value;
		}
		public static void WriteBattleResultInfo(IDataWriter writer, object value)
		{
			var tmp_Value = (BattleResultInfo)value;
			if (tmp_Value == null) return;
			ObjectType.WriteString(writer.Node("FbId"), tmp_Value.FbId);
			ObjectType.WriteString(writer.Node("MapMonster"), tmp_Value.MapMonster);
			if (tmp_Value.UnitData != null)
			{
				// The count passed here matches the one Item call per element in the loop, and
				// Finish closes the collection.
				var tmp_Nodes = writer.Nodes("UnitData", tmp_Value.UnitData.Count);
				foreach (var tmp_Node in tmp_Value.UnitData)
				{
					BattleModelFormatter.UnitHpTypeInfo.Write(tmp_Nodes.Item(), tmp_Node);
				}
                tmp_Nodes.Finish();
			}
			else
			{
				// A null list is written as zero items, so it reads back as an empty list rather
				// than null.
				writer.Nodes("UnitData", 0).Finish();
			}
		}
        public static object CloneBattleResultInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				return autoNew ? new BattleResultInfo() : null;
			}

			BattleResultInfo sourceValue = (BattleResultInfo)source;
			BattleResultInfo targetValue = target != null ? (BattleResultInfo)target : new BattleResultInfo();
			targetValue.FbId = sourceValue.FbId;
			targetValue.MapMonster = sourceValue.MapMonster;
			// Clearing matters when an existing target is reused; without it the source units
			// would follow the target's old ones. Each unit is cloned with a null target, so the
			// copy shares no UnitHp objects with the source.
			targetValue.UnitData.Clear();
			foreach (var tmp_Node in sourceValue.UnitData)
			{
				targetValue.UnitData.Add((UnitHp)BattleModelFormatter.UnitHpTypeInfo.Clone(tmp_Node, null, autoNew));
			}

			return targetValue;		}

		public static bool ObjectEqualsBattleResultInfo(object obj1, object obj2)
		{
			BattleResultInfo tmpObj1 = (BattleResultInfo)obj1;
			BattleResultInfo tmpObj2 = (BattleResultInfo)obj2;
			if (tmpObj1 == null && tmpObj2 == null)
			{
				return true;
			}
			if (tmpObj1 == null || tmpObj2 == null)
			{
				return false;
			}
			// String != compares contents, so equal ids held in different string objects still
			// match.
			if (tmpObj1.FbId != tmpObj2.FbId) return false;
			if (tmpObj1.MapMonster != tmpObj2.MapMonster) return false;
			if (tmpObj1.UnitData.Count != tmpObj2.UnitData.Count) return false;
			for(int i1 = 0; i1 < tmpObj1.UnitData.Count; i1++)
			{
				if(!BattleModelFormatter.UnitHpTypeInfo.ObjectEquals( tmpObj1.UnitData[i1],tmpObj2.UnitData[i1])) return false;
			}
			return true;
		}
        public static void ExchangeBattleResultInfo(object obj, IExchange ex)
		{
			BattleResultInfo tmp_Value = (BattleResultInfo)obj;
			if (tmp_Value == null) return;
			tmp_Value.FbId = (string)ex.Exchange("FbId", tmp_Value.FbId);
			tmp_Value.MapMonster = (string)ex.Exchange("MapMonster", tmp_Value.MapMonster);
			tmp_Value.UnitData = (List<UnitHp>)ex.Exchange("UnitData", tmp_Value.UnitData);
		}
		#endregion TypeInfo
	}



}
