/*
 * A plain event on a map object: a name, a dialog key, and a show and a hide condition, with
 * static routines to read, write, clone, compare and exchange it. Only Dialog is resolved through
 * DataStorage, as a DialogBase. The conditions are delegated to
 * MapModelFormatter.MapLimitInfoTypeInfo. MapNormalInfo and MapNormalLocation keep lists of these
 * events and process each item through the same type info.
 */
using Melvitor;
using Melvitor.Synchonizing;
using ZalreRen.Models.ViewModels;

namespace ZalreRen.Models.MapModels
{
	/// <summary>
	/// 地图对象普通事件
	///</summary>
	[Class("MapNormalEventInfo", CNL.Chinese, "MapNormalEventInfo", "Model", "MapModels")]
	public partial class MapNormalEventInfo
	{
		/// <summary>
		/// 名为
		///</summary> 
		[Field("Name", CNL.Chinese, "名为", "名为", null, null)]
		public string Name;

		/// <summary>
		/// 对话
		///</summary> 
		[Field("Dialog", CNL.Chinese, "对话", "对话", null, FieldEditorType.DataDefault)]
		public string Dialog;

		/// <summary>
		/// 显示条件
		///</summary> 
		[Field("ShowCondition", CNL.Chinese, "显示条件", "显示条件", null, FieldEditorType.DataDefault)]
		public MapLimitInfo ShowCondition;

		/// <summary>
		/// 不显示条件
		///</summary> 
		[Field("UnShowCondition", CNL.Chinese, "不显示条件", "不显示条件", null, FieldEditorType.DataDefault)]
		public MapLimitInfo UnShowCondition;

		/// <summary>
		/// 取得 对话 数据对象
		/// </summary>
		/// <returns></returns>
		public DialogBase GetDialogObject()
		{
			// The as cast accepts a DialogBase or any type derived from it and returns null for
			// anything else, so callers may receive a derived dialog type.
			return (DataStorage.GetObject(Dialog, typeof(DialogBase))) as DialogBase;
		}

		/// <summary>
		/// 从数据读取器中读取内容
		/// </summary>
		/// <param name="reader">数据读取器</param>
		/// <returns></returns>
		public static object ReadMapNormalEventInfo(IDataReader reader)
		{
			MapNormalEventInfo obj = new MapNormalEventInfo();
			// Name is kept as plain text and is not looked up anywhere in this class.
			obj.Name = ObjectType.ReadString(reader.Node("Name"));
			obj.Dialog = ObjectType.ReadString(reader.Node("Dialog"));
			obj.ShowCondition = (MapLimitInfo)MapModelFormatter.MapLimitInfoTypeInfo.Read(reader.Node("ShowCondition"));
			obj.UnShowCondition = (MapLimitInfo)MapModelFormatter.MapLimitInfoTypeInfo.Read(reader.Node("UnShowCondition"));

			return obj;
		}

		/// <summary>
		/// 写入数据到数据写入器
		/// </summary>
		/// <param name="writer">目标数据写入器</param>
		/// <param name="value">数据对象</param>
		public static void WriteMapNormalEventInfo(IDataWriter writer, object value)
		{
			// A null or wrong-typed value writes nothing.
			MapNormalEventInfo obj = value as MapNormalEventInfo;
			if (obj == null)
			{
				return;
			}

			ObjectType.WriteString(writer.Node("Name"), obj.Name);
			ObjectType.WriteString(writer.Node("Dialog"), obj.Dialog);
			MapModelFormatter.MapLimitInfoTypeInfo.Write(writer.Node("ShowCondition"), obj.ShowCondition);
			MapModelFormatter.MapLimitInfoTypeInfo.Write(writer.Node("UnShowCondition"), obj.UnShowCondition);
		}

		/// <summary>
		/// 克隆object
		/// </summary>
		/// <param name="source">源对象</param>
		/// <param name="target">目标对象</param>
		/// <returns>克隆的对象，创建新的对象如果目标对象为null</returns>
		public static object CloneMapNormalEventInfo(object source, object target, bool autoNew)
		{
			// A null source gives a new default event when autoNew is true, and null otherwise.
			if (source == null)
			{
				if (autoNew)
				{
					return new MapNormalEventInfo();
				}
				else
				{
					return null;
				}
			}

			MapNormalEventInfo type = (MapNormalEventInfo)source;
			// A non-null target is filled in place and returned; otherwise a new event is built.
			MapNormalEventInfo result = target != null ? (MapNormalEventInfo)target : new MapNormalEventInfo();
			
			result.Name = type.Name;
			result.Dialog = type.Dialog;
			// The conditions are passed to the type info's Clone with a null target, so the result
			// does not keep the target's previous condition objects.
			result.ShowCondition = (MapLimitInfo)MapModelFormatter.MapLimitInfoTypeInfo.Clone(type.ShowCondition, null, autoNew);
			result.UnShowCondition = (MapLimitInfo)MapModelFormatter.MapLimitInfoTypeInfo.Clone(type.UnShowCondition, null, autoNew);
			return result;
		}

		/// <summary>
		/// 比较两个Object是否相同
		/// </summary>
		public static bool ObjectEqualsMapNormalEventInfo(object obj1, object obj2)
		{
			// The casts throw InvalidCastException for non-null arguments of another type.
			MapNormalEventInfo c1 = (MapNormalEventInfo)obj1;
			MapNormalEventInfo c2 = (MapNormalEventInfo)obj2;

			if (c1 == null && c2 == null)
			{
				return true;
			}

			if (c1 == null || c2 == null)
			{
				return false;
			}

			// Two events with equal text in every string field and equal conditions are equal even
			// when they are different objects; the first differing field returns false.
			if (c1.Name != c2.Name) return false; 
			if (c1.Dialog != c2.Dialog) return false; 
			if (!MapModelFormatter.MapLimitInfoTypeInfo.ObjectEquals(c1.ShowCondition, c2.ShowCondition)) return false; 
			if (!MapModelFormatter.MapLimitInfoTypeInfo.ObjectEquals(c1.UnShowCondition, c2.UnShowCondition)) return false; 

			return true;
		}

		/// <summary>
		/// 交换数据
		/// </summary>
		public static void ExchangeMapNormalEventInfo(object obj, IExchange ex)
		{
			MapNormalEventInfo type = obj as MapNormalEventInfo;
			if (type == null)
			{
				return;
			}
			
			// Exchange can overwrite each field with a new value; each cast requires the returned
			// value to have the field's type.
			type.Name = (string)ex.Exchange("Name", type.Name);
			type.Dialog = (string)ex.Exchange("Dialog", type.Dialog);
			type.ShowCondition = (MapLimitInfo)ex.Exchange("ShowCondition", type.ShowCondition);
			type.UnShowCondition = (MapLimitInfo)ex.Exchange("UnShowCondition", type.UnShowCondition);

		}
	}
}
