/*
 * Pairs one skill id with a list of inventory items and resolves the id to a SkillInfo through
 * DataStorage on request. The static methods read and write the id and the item list as named
 * nodes, clone the items one by one through PlayerInventoryItemTypeInfo, compare the id and the
 * items in order, and exchange both fields by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.BattleModels;

namespace ZalreRen.Models.RefineEffectModel
{
	/// <summary>
	/// Unlike the effect data classes beside it, this type has no base class; SkillSlotProperties
	/// holds a list of these.
	/// </summary>
	public class SkillSlot
	{
		public string SkillId;

		public List<ZalreRen.Models.InventoryModels.PlayerInventoryItem> Items = new List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>();

		#region Properties

		/// <summary>
		/// Resolves SkillId on every call and yields null if the lookup result is not a SkillInfo.
		/// </summary>
		public ZalreRen.Models.BattleModels.SkillInfo GetSkillIdObject()
		{
			return DataStorage.GetObject(SkillId, typeof(ZalreRen.Models.BattleModels.SkillInfo)) as ZalreRen.Models.BattleModels.SkillInfo;
		}

		#endregion


		#region Object Methods

		public static object ReadSkillSlot(IDataReader reader)
		{
			var value = new SkillSlot();
			value.SkillId = ObjectType.ReadString(reader.Node(nameof(SkillId)));
			foreach (var e in reader.Nodes(nameof(Items))) value.Items.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(e));
			return value;
		}

		public static void WriteSkillSlot(IDataWriter writer, object value)
		{
			var obj = (SkillSlot)value;
			if (obj != null)
			{
				ObjectType.WriteString(writer.Node(nameof(SkillId)), obj.SkillId);
				// A null Items list is written as an empty array, so reading it back gives an
				// empty list, not null.
				if (obj.Items != null)
				{
					var arrayWriter = writer.Nodes(nameof(Items), obj.Items.Count);
					foreach (var e in obj.Items)
					{
						ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(arrayWriter.Item(), (object)e);
					}
					arrayWriter.Finish();
				}
				else
				{
					writer.Nodes(nameof(Items), 0).Finish();
				}
			}
		}

		public static object CloneSkillSlot(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new SkillSlot();
				}
				else
				{
					return null;
				}
			}

			var src = (SkillSlot)source;
			var tgt = (target != null ? (SkillSlot)target : new SkillSlot());
			tgt.SkillId = src.SkillId;
			// Clearing first means that cloning into an existing slot replaces its items instead
			// of appending to them.
			tgt.Items.Clear();
			foreach (var e in src.Items)
			{
				tgt.Items.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(e, null, autoNew));
			}
			return tgt;
		}

		public static bool ObjectEqualsSkillSlot(object obj1, object obj2)
		{
			var val1 = (SkillSlot)obj1;
			var val2 = (SkillSlot)obj2;
			if (val1 == null && val2 == null)
			{
				return true;
			}
			if (val1 == null || val2 == null)
			{
				return false;
			}
			if (val1.SkillId != val2.SkillId) return false;
			// Items must match in count and then position by position. Both lists are dereferenced
			// without a null check.
			if (val1.Items.Count != val2.Items.Count) return false; else
			{
				for (int i = 0; i < val1.Items.Count; i++)
				{
					if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(val1.Items[i], val2.Items[i])) return false;
				}
			}
			return true;
		}

		public static void ExchangeSkillSlot(object obj, IExchange ex)
		{
			var value = (SkillSlot)obj;
			if (value == null)
			{
				return;
			}
			value.SkillId = (string)ex.Exchange("SkillId", value.SkillId);
			value.Items = (List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange("Items", value.Items);
		}
		#endregion Object Methods
	}
}
