/*
 * A dialog-based submission method deriving from QuestSubmissionMethod that holds one dialog key.
 * Static routines read, write, clone, compare and exchange that key, and GetDialogObject resolves
 * it to a stored DialogBase.
 */
using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.ViewModels;


namespace ZalreRen.Models.QuestModels
{
	/// <summary>
	/// 对话提交描述
	/// </summary>
	public class SubmissionAutoDialog : QuestSubmissionMethod
	{
		/// <summary>
		/// 对话
		/// </summary>
		public string Dialog;
	
		/// <summary>
		/// Looks up the Dialog key in DataStorage and returns null when the stored object is not a
		/// DialogBase.
		/// </summary>
		public ZalreRen.Models.ViewModels.DialogBase GetDialogObject()
		{
			return Melvitor.DataStorage.GetObject(Dialog, typeof(ZalreRen.Models.ViewModels.DialogBase)) as ZalreRen.Models.ViewModels.DialogBase;
		}
		
		/// 读取数据
		public static object ReadSubmissionAutoDialog(Melvitor.IDataReader reader)
		{
				var ret = new SubmissionAutoDialog();
			{ret.Dialog = Melvitor.ObjectType.ReadString(reader.Node("Dialog"));}
			
			return ret;
		}
		
		/// 写入数据
		public static void WriteSubmissionAutoDialog(Melvitor.IDataWriter writer, object value)
		{
				var data = (SubmissionAutoDialog)value;
				// A null value writes no Dialog node.
				if(data == null)
				{
				}
			else
			{
			Melvitor.ObjectType.WriteString(writer.Node("Dialog"), data.Dialog);
			}
			
		}
		
		/// 克隆
		public static object CloneSubmissionAutoDialog(object source, object target, bool autoNew)
		{
			// With no source, autoNew chooses between a new instance with a null Dialog and null.
			if(source == null)
			{
				if(autoNew)
				{
					return new SubmissionAutoDialog();
				}
				else
				{
					return null;
				}
			}
				var sour = (SubmissionAutoDialog)source;
				var tar = target != null ? (SubmissionAutoDialog)target : new SubmissionAutoDialog();
			
			tar.Dialog = sour.Dialog;
			
			return tar;
		}

		/// 比较是否相同
		public static bool ObjectEqualsSubmissionAutoDialog(object obj1, object obj2)
		{
			var o1 = (SubmissionAutoDialog)obj1;
			var o2 = (SubmissionAutoDialog)obj2;
			
			if(o1 == null && o2 == null)
			{
				return true;
			}
			
			if(o1 == null || o2 == null)
			{
				return false;
			}
			
			// Strings compare by value, so two instances naming the same dialog are equal.
			if(o1.Dialog != o2.Dialog) return false;
			
			return true;
		}

		// 修改
		public static void ExchangeSubmissionAutoDialog(object obj, Melvitor.IExchange ex)
		{
			var data = (SubmissionAutoDialog)obj;
			if(data == null)
			{
				return;
			}
			// The exchanger's result for Dialog replaces the key and must be a string or null.
			data.Dialog = (string)ex.Exchange((string)"Dialog", (object)data.Dialog);
		}
	}
}
