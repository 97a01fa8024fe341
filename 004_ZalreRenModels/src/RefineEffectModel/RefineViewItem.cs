/*
 * Pairs a RefineTypes kind with a float amount for display, and carries the static handlers in the
 * form the formatter registers. RefineInfo reaches these handlers through RefineViewItemTypeInfo
 * for its Value field. The enum goes through the reader's and writer's enum methods, so its stored
 * form depends on those methods.
 */
using System;
using Melvitor;
using ZalreRen.Models.RefineEffectModel;
using static ZalreRen.Models.RefineEffectModel.RefineValueModelFormatter;

namespace ZalreRen.Models.RefineEffectModel
{
	/// <summary>
	/// 锻造词条界面显示
	/// </summary>
	public class RefineViewItem
	{
		public RefineTypes Type;
		public float Value;

		#region static
		public static object ReadRefineViewItem(Melvitor.IDataReader reader)
		{
			RefineViewItem obj = new RefineViewItem();
			obj.Type = (RefineTypes)reader.Node("Type").ReadEnum(typeof(RefineTypes));   //ReadEnum
			obj.Value = reader.Node("Value").ReadSingle();   //ReadSingle
			return obj;
		}

		public static void WriteRefineViewItem(Melvitor.IDataWriter writer, object value)
		{
			RefineViewItem obj = (RefineViewItem)value;
			if(obj == null)
				return;
			writer.Node("Type").WriteEnum(obj.Type);   //WriteEnum
			writer.Node("Value").WriteSingle(obj.Value);   //WriteSingle
		}

		/// <summary>
		/// A null source yields a new item, with Type at its zero value and Value 0, only when
		/// autoNew is set; a supplied target is overwritten and returned.
		/// </summary>
		public static object CloneRefineViewItem(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
					return new RefineViewItem();
				return null;
			}

			RefineViewItem src = (RefineViewItem)source;
			RefineViewItem dest = target != null ? (RefineViewItem)target : new RefineViewItem();
			dest.Type = src.Type;
			dest.Value = src.Value;
			return dest;
		}

		/// <summary>
		/// Value uses exact float ==, so amounts that differ in the last bit compare unequal, and
		/// since NaN never equals itself, two items holding NaN are unequal.
		/// </summary>
		public static bool ObjectEqualsRefineViewItem(object obj1, object obj2)
		{
			RefineViewItem v1 = (RefineViewItem)obj1;
			RefineViewItem v2 = (RefineViewItem)obj2;
			if(v1 == null && v2 == null)
				return true;
			if(v1 == null || v2 == null)
				return false;
			if(!(v1.Type == v2.Type)) return false;
			if(!(v1.Value == v2.Value)) return false;
			return true;
		}

		public static void ExchangeRefineViewItem(object obj, Melvitor.IExchange ex)
		{
			RefineViewItem v = (RefineViewItem)obj;
			if(v == null)
				return;
			// The exchange result must unbox to RefineTypes and then to float, or the casts throw.
			v.Type = (RefineTypes)ex.Exchange("Type", v.Type);
			v.Value = (float)ex.Exchange("Value", v.Value);
		}


		#endregion
	}
}
