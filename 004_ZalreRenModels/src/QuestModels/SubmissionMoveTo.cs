/*
 * Describes submitting a quest by going to a place: a target map key, a position string, a dialog
 * key, a status text and a flag. Read, write, clone, equality and exchange each walk the five
 * fields in the same order. Only TargetMap and Dialog are resolved to stored objects, as
 * MapConfigInfo and DialogBase; TargetPos and Desc stay plain strings.
 */
using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.ViewModels;


namespace ZalreRen.Models.QuestModels
{
	/// <summary>
	/// 前往提交
	/// </summary>
	public class SubmissionMoveTo : QuestSubmissionMethod
	{
		/// <summary>
		/// 目标地图
		/// </summary>
		public string TargetMap;
		/// <summary>
		/// 目标坐标
		/// </summary>
		public string TargetPos;
		/// <summary>
		/// 对话
		/// </summary>
		public string Dialog;
		/// <summary>
		/// 状态描述
		/// </summary>
		public string Desc;
		/// <summary>
		/// 需要切磋
		/// </summary>
		public bool IsNeedEffect;
	
		/// <summary>
		/// Looks up TargetMap in DataStorage; a stored object that is not a MapConfigInfo comes
		/// back as null.
		/// </summary>
		public ZalreRen.Models.MapModels.MapConfigInfo GetTargetMapObject()
		{
			return Melvitor.DataStorage.GetObject(TargetMap, typeof(ZalreRen.Models.MapModels.MapConfigInfo)) as ZalreRen.Models.MapModels.MapConfigInfo;
		}

		/// <summary>
		/// Resolves Dialog the same way, to a DialogBase or null.
		/// </summary>
		public ZalreRen.Models.ViewModels.DialogBase GetDialogObject()
		{
			return Melvitor.DataStorage.GetObject(Dialog, typeof(ZalreRen.Models.ViewModels.DialogBase)) as ZalreRen.Models.ViewModels.DialogBase;
		}
		
		/// 读取数据
		public static object ReadSubmissionMoveTo(Melvitor.IDataReader reader)
		{
				// Each field comes from a node named after it; TargetPos is kept as the raw string
				// that was read.
				var ret = new SubmissionMoveTo();
			{ret.TargetMap = Melvitor.ObjectType.ReadString(reader.Node("TargetMap"));}
			{ret.TargetPos = Melvitor.ObjectType.ReadString(reader.Node("TargetPos"));}
			{ret.Dialog = Melvitor.ObjectType.ReadString(reader.Node("Dialog"));}
			{ret.Desc = Melvitor.ObjectType.ReadString(reader.Node("Desc"));}
			{ret.IsNeedEffect = Melvitor.ObjectType.ReadBoolean(reader.Node("IsNeedEffect"));}
			
			return ret;
		}
		
		/// 写入数据
		public static void WriteSubmissionMoveTo(Melvitor.IDataWriter writer, object value)
		{
				var data = (SubmissionMoveTo)value;
				// A null value writes none of the five nodes.
				if(data == null)
				{
				}
			else
			{
			Melvitor.ObjectType.WriteString(writer.Node("TargetMap"), data.TargetMap);
			Melvitor.ObjectType.WriteString(writer.Node("TargetPos"), data.TargetPos);
			Melvitor.ObjectType.WriteString(writer.Node("Dialog"), data.Dialog);
			Melvitor.ObjectType.WriteString(writer.Node("Desc"), data.Desc);
			Melvitor.ObjectType.WriteBoolean(writer.Node("IsNeedEffect"), data.IsNeedEffect);
			}
			
		}
		
		/// 克隆
		public static object CloneSubmissionMoveTo(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new SubmissionMoveTo();
				}
				else
				{
					return null;
				}
			}
				var sour = (SubmissionMoveTo)source;
				// A passed target is overwritten field by field and returned; otherwise a new
				// instance is filled.
				var tar = target != null ? (SubmissionMoveTo)target : new SubmissionMoveTo();
			
			tar.TargetMap = sour.TargetMap;
			tar.TargetPos = sour.TargetPos;
			tar.Dialog = sour.Dialog;
			tar.Desc = sour.Desc;
			tar.IsNeedEffect = sour.IsNeedEffect;
			
			return tar;
		}

		/// 比较是否相同
		public static bool ObjectEqualsSubmissionMoveTo(object obj1, object obj2)
		{
			var o1 = (SubmissionMoveTo)obj1;
			var o2 = (SubmissionMoveTo)obj2;
			
			if(o1 == null && o2 == null)
			{
				return true;
			}
			
			if(o1 == null || o2 == null)
			{
				return false;
			}
			
			// The first differing field ends the check. For example, equal map and position with
			// different Desc text still returns false.
			if(o1.TargetMap != o2.TargetMap) return false;
			if(o1.TargetPos != o2.TargetPos) return false;
			if(o1.Dialog != o2.Dialog) return false;
			if(o1.Desc != o2.Desc) return false;
			if(o1.IsNeedEffect != o2.IsNeedEffect) return false;
			
			return true;
		}

		// 修改
		public static void ExchangeSubmissionMoveTo(object obj, Melvitor.IExchange ex)
		{
			var data = (SubmissionMoveTo)obj;
			if(data == null)
			{
				return;
			}
			// Each field is replaced by the exchanger's answer for its name. IsNeedEffect is
			// unboxed to bool, so that answer must be a boxed bool.
			data.TargetMap = (string)ex.Exchange((string)"TargetMap", (object)data.TargetMap);
			data.TargetPos = (string)ex.Exchange((string)"TargetPos", (object)data.TargetPos);
			data.Dialog = (string)ex.Exchange((string)"Dialog", (object)data.Dialog);
			data.Desc = (string)ex.Exchange((string)"Desc", (object)data.Desc);
			data.IsNeedEffect = (bool)ex.Exchange((string)"IsNeedEffect", (object)data.IsNeedEffect);
		}
	}
}
