/*
 * Holds one sect's definition and the static routines a serializer can use for it: read from an
 * IDataReader, write to an IDataWriter, deep clone, structural compare and field-by-field
 * exchange. The definition is a name, a home map key, join conditions, reward items, two
 * description texts and a quest pool. Every routine visits the same seven fields in the same
 * order. Each list element is handed to the formatter type info of its element type. A new field
 * needs a matching step in all five routines to take part in each of them.
 */
#pragma warning disable 1591

namespace ZalreRen.Models.SectModels
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Text;

	using global::Melvitor;
	using global::Melvitor.Rex;
	using global::Melvitor.Collections;
	using global::Melvitor.Synchonizing;



	#region SectInfo
	/// <summary>门派信息</summary>
	public class SectInfo
	{
		///<summary>门派名称</summary>
		public string Name;
		///<summary>门派驻地地图</summary>
		public string OnMap;
        /// <summary>
        /// Resolves OnMap as a key through DataStorage.GetObject for the MapConfigInfo type;
        /// because of the as-cast, a stored object of another type yields null instead of throwing.
        /// </summary>
        public global::ZalreRen.Models.MapModels.MapConfigInfo GetOnMapObject()
        {
            return global::Melvitor.DataStorage.GetObject(this.OnMap, typeof(global::ZalreRen.Models.MapModels.MapConfigInfo)) as global::ZalreRen.Models.MapModels.MapConfigInfo;
        }

		///<summary>加入条件</summary>
		public List<global::ZalreRen.Models.AttributeModel.AttrItem> JoinLimit = new List<global::ZalreRen.Models.AttributeModel.AttrItem>();
		///<summary>完成门派任务、成就奖品</summary>
		public List<global::ZalreRen.Models.InventoryModels.PlayerInventoryItem> BiographyReward = new List<global::ZalreRen.Models.InventoryModels.PlayerInventoryItem>();
		///<summary>未完成门派任务、成就描述</summary>
		public string BiographyUnfinishDesc;
		///<summary>完成门派任务、成就描述</summary>
		public string BiographyFinishDesc;
		///<summary>门派任务池</summary>
		public List<global::ZalreRen.Models.SectModels.SectQuestPoolGroupInfo> SectQuestPool = new List<global::ZalreRen.Models.SectModels.SectQuestPoolGroupInfo>();

		/// <summary>读取SectInfo</summary>
		public static object ReadSectInfo(IDataReader reader)
		{
			// Starts from a new instance whose lists were created by the field initializers, so
			// the loops below only append to fresh lists.
			var value = new SectInfo();
			value.Name = ObjectType.ReadString(reader.Node("Name"));
			value.OnMap = ObjectType.ReadString(reader.Node("OnMap"));
			// Each child node of the JoinLimit group is decoded by the attribute formatter and
			// cast to AttrItem; a null result is added as null, while an object of another type
			// makes the cast throw.
			foreach (var itemReader in reader.Nodes("JoinLimit"))
			{
				value.JoinLimit.Add((global::ZalreRen.Models.AttributeModel.AttrItem)(global::ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Read(itemReader)));
			}
			foreach (var itemReader in reader.Nodes("BiographyReward"))
			{
				value.BiographyReward.Add((global::ZalreRen.Models.InventoryModels.PlayerInventoryItem)(global::ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(itemReader)));
			}
			value.BiographyUnfinishDesc = ObjectType.ReadString(reader.Node("BiographyUnfinishDesc"));
			value.BiographyFinishDesc = ObjectType.ReadString(reader.Node("BiographyFinishDesc"));
			foreach (var itemReader in reader.Nodes("SectQuestPool"))
			{
				value.SectQuestPool.Add((global::ZalreRen.Models.SectModels.SectQuestPoolGroupInfo)(global::ZalreRen.Models.SectModels.SectModelFormatter.SectQuestPoolGroupInfoTypeInfo.Read(itemReader)));
			}

			return value;
		}

		/// <summary>写入SectInfo</summary>
		public static void WriteSectInfo(IDataWriter writer, object value)
		{
			var _value = (global::ZalreRen.Models.SectModels.SectInfo)value;
			// A null value writes nothing at all, not even the empty list groups.
			if (_value is null)
			{
				return;
			}

			ObjectType.WriteString(writer.Node("Name"), _value.Name);
			ObjectType.WriteString(writer.Node("OnMap"), _value.OnMap);
			if (_value.JoinLimit != null)
			{
				// The group is opened with its element count up front, each element then gets its
				// own Item() slot, and Finish() closes the group; for two join limits this is
				// Nodes("JoinLimit", 2), two Item() calls and one Finish().
				var nodesWriter_JoinLimit = writer.Nodes("JoinLimit", _value.JoinLimit.Count);
				foreach (var item in _value.JoinLimit)
				{
					global::ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Write(nodesWriter_JoinLimit.Item(), item);
				}
				nodesWriter_JoinLimit.Finish();
			}
			else
			{
				// A null list is written exactly like an empty one, as a zero-count group, so null
				// and empty lists cannot be told apart in the output.
				writer.Nodes("JoinLimit", 0).Finish();
			}
			if (_value.BiographyReward != null)
			{
				var nodesWriter_BiographyReward = writer.Nodes("BiographyReward", _value.BiographyReward.Count);
				foreach (var item in _value.BiographyReward)
				{
					global::ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(nodesWriter_BiographyReward.Item(), item);
				}
				nodesWriter_BiographyReward.Finish();
			}
			else
			{
				writer.Nodes("BiographyReward", 0).Finish();
			}
			ObjectType.WriteString(writer.Node("BiographyUnfinishDesc"), _value.BiographyUnfinishDesc);
			ObjectType.WriteString(writer.Node("BiographyFinishDesc"), _value.BiographyFinishDesc);
			if (_value.SectQuestPool != null)
			{
				var nodesWriter_SectQuestPool = writer.Nodes("SectQuestPool", _value.SectQuestPool.Count);
				foreach (var item in _value.SectQuestPool)
				{
					global::ZalreRen.Models.SectModels.SectModelFormatter.SectQuestPoolGroupInfoTypeInfo.Write(nodesWriter_SectQuestPool.Item(), item);
				}
				nodesWriter_SectQuestPool.Finish();
			}
			else
			{
				writer.Nodes("SectQuestPool", 0).Finish();
			}
		}

		/// <summary>克隆SectInfo</summary>
		public static object CloneSectInfo(object source, object target, bool autoNew)
		{
			if (source is null)
			{
				// With no source, autoNew decides between returning a blank SectInfo and returning
				// null; any target passed in is left untouched.
				return autoNew ? new SectInfo() : null;
			}

			var _source = (global::ZalreRen.Models.SectModels.SectInfo)source;
			// Copies into the caller's target when one is given, otherwise into a new instance,
			// and returns whichever was used.
			var _target = (global::ZalreRen.Models.SectModels.SectInfo)(target ?? new SectInfo());
			_target.Name = _source.Name;
			_target.OnMap = _source.OnMap;
			// Clearing first keeps a reused target from keeping its old entries; each element goes
			// through the element formatter's Clone with a null target and the same autoNew
			// instead of being added by reference.
			_target.JoinLimit.Clear();
			foreach (var item in _source.JoinLimit)
			{
				_target.JoinLimit.Add((global::ZalreRen.Models.AttributeModel.AttrItem)(global::ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Clone(item, null, autoNew)));
			}
			_target.BiographyReward.Clear();
			foreach (var item in _source.BiographyReward)
			{
				_target.BiographyReward.Add((global::ZalreRen.Models.InventoryModels.PlayerInventoryItem)(global::ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item, null, autoNew)));
			}
			_target.BiographyUnfinishDesc = _source.BiographyUnfinishDesc;
			_target.BiographyFinishDesc = _source.BiographyFinishDesc;
			_target.SectQuestPool.Clear();
			foreach (var item in _source.SectQuestPool)
			{
				_target.SectQuestPool.Add((global::ZalreRen.Models.SectModels.SectQuestPoolGroupInfo)(global::ZalreRen.Models.SectModels.SectModelFormatter.SectQuestPoolGroupInfoTypeInfo.Clone(item, null, autoNew)));
			}

			return _target;
		}

		/// <summary>比较SectInfo</summary>
		public static bool ObjectEqualsSectInfo(object obj1, object obj2)
		{
			var _value1 = (global::ZalreRen.Models.SectModels.SectInfo)obj1;
			var _value2 = (global::ZalreRen.Models.SectModels.SectInfo)obj2;
			// Two nulls count as equal; exactly one null counts as unequal.
			if (_value1 is null && _value2 is null)
			{
				return true;
			}
			if (_value1 is null || _value2 is null)
			{
				return false;
			}
			// String fields compare by value through the string equality operator, so two null
			// names match, while a null and an empty name do not.
			if (_value1.Name != _value2.Name)
			return false;
			if (_value1.OnMap != _value2.OnMap)
			return false;
			// Lists must have equal counts and then match index by index, so [a, b] against [b, a]
			// fails at index 0 unless the element formatter finds a equal to b.
			if (_value1.JoinLimit.Count != _value2.JoinLimit.Count)
			return false;
			for (int i = 0; i < _value1.JoinLimit.Count; i++)
			{
				if (!global::ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.ObjectEquals(_value1.JoinLimit[i], _value2.JoinLimit[i]))
				return false;
			}
			if (_value1.BiographyReward.Count != _value2.BiographyReward.Count)
			return false;
			for (int i = 0; i < _value1.BiographyReward.Count; i++)
			{
				if (!global::ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(_value1.BiographyReward[i], _value2.BiographyReward[i]))
				return false;
			}
			if (_value1.BiographyUnfinishDesc != _value2.BiographyUnfinishDesc)
			return false;
			if (_value1.BiographyFinishDesc != _value2.BiographyFinishDesc)
			return false;
			// The quest pool is checked last, so a mismatch in any earlier field returns false
			// before its elements are compared.
			if (_value1.SectQuestPool.Count != _value2.SectQuestPool.Count)
			return false;
			for (int i = 0; i < _value1.SectQuestPool.Count; i++)
			{
				if (!global::ZalreRen.Models.SectModels.SectModelFormatter.SectQuestPoolGroupInfoTypeInfo.ObjectEquals(_value1.SectQuestPool[i], _value2.SectQuestPool[i]))
				return false;
			}

			return true;
		}

		/// <summary>交换SectInfo</summary>
		public static void ExchangeSectInfo(object obj, IExchange ex)
		{
			var _value = (global::ZalreRen.Models.SectModels.SectInfo)obj;
			if (_value is null)
			{
				return;
			}

			// For every field the current value is passed to ex under the field's name and the
			// returned object is stored back, so ex decides each field's new value; a returned
			// object of the wrong type makes the cast throw.
			_value.Name = (string)ex.Exchange("Name", _value.Name);
			_value.OnMap = (string)ex.Exchange("OnMap", _value.OnMap);
			// The list references themselves are exchanged, not their contents, so after this call
			// the lists may be different objects or null.
			_value.JoinLimit = (global::System.Collections.Generic.List<global::ZalreRen.Models.AttributeModel.AttrItem>)ex.Exchange("JoinLimit", _value.JoinLimit);
			_value.BiographyReward = (global::System.Collections.Generic.List<global::ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange("BiographyReward", _value.BiographyReward);
			_value.BiographyUnfinishDesc = (string)ex.Exchange("BiographyUnfinishDesc", _value.BiographyUnfinishDesc);
			_value.BiographyFinishDesc = (string)ex.Exchange("BiographyFinishDesc", _value.BiographyFinishDesc);
			_value.SectQuestPool = (global::System.Collections.Generic.List<global::ZalreRen.Models.SectModels.SectQuestPoolGroupInfo>)ex.Exchange("SectQuestPool", _value.SectQuestPool);
		}

	}
	#endregion
}

#pragma warning restore 1591
