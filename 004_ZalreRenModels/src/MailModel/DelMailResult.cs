/*
 * Pairs a list of int mail ids with an int retMsg. Its static helpers read, write, clone, compare
 * and exchange both fields, the list under the array node "mailIds" and the int under "retMsg".
 * The writer always emits the array node, even for a null list.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Melvitor;

namespace ZalreRen.Models.MailModel
{
    public class DelMailResult
    {
		public List<int> mailIds = new List<int>();
		public int retMsg;

		public static object ReadDelMailResult(IDataReader reader)
		{
			DelMailResult obj = new DelMailResult();
			// Each element of the "mailIds" array is read as Int32 and appended in stored order to
			// the list the field initializer created.
			foreach(var r1 in reader.Nodes("mailIds"))
			{
				obj.mailIds.Add(ObjectType.ReadInt32(r1));
			}
			obj.retMsg = ObjectType.ReadInt32(reader.Node("retMsg"));
			return obj;
		}

		public static void WriteDelMailResult(IDataWriter writer, object value)
		{
			DelMailResult obj = (DelMailResult)value;
			if(obj == null)
			{
				return;
			}

			// A null list is written as an empty "mailIds" array, so a later read yields an empty
			// list rather than a missing node.
			if(obj.mailIds != null)
			{
				IDataArrayWriter dw1 = writer.Nodes("mailIds", obj.mailIds.Count);
				foreach(var obj1 in obj.mailIds)
				{
					ObjectType.WriteInt32(dw1.Item(), obj1);
				}
				dw1.Finish();
			}
			else
			{
				writer.Nodes("mailIds", 0).Finish();
			}
			ObjectType.WriteInt32(writer.Node("retMsg"), obj.retMsg);
        }

		public static object CloneDelMailResult(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new DelMailResult();
				}
				else
				{
					return null;
				}
			}

			DelMailResult sourceObj = (DelMailResult)source;
			DelMailResult targetObj = (target != null) ? (DelMailResult)target : new DelMailResult();
			// The target list is cleared before copying, so a reused target does not keep old ids.
			// A target holding [7] cloned from source [1, 2] ends as [1, 2].
			targetObj.mailIds.Clear();
			foreach(var n8 in sourceObj.mailIds)
			{
				targetObj.mailIds.Add(n8);
			}
			targetObj.retMsg = sourceObj.retMsg;
			return targetObj;
        }

		public static bool ObjectEqualsDelMailResult(object obj1, object obj2)
		{
			DelMailResult realObj1 = (DelMailResult)obj1;
			DelMailResult realObj2 = (DelMailResult)obj2;

			if(realObj1 == null && realObj2 == null)
			{
				return true;
			}

			if(realObj1 == null || realObj2 == null)
			{
				return false;
			}

			// The comparison depends on order: [1, 2] and [2, 1] have equal counts but fail on the
			// first element.
			if(!(realObj1.mailIds.Count == realObj2.mailIds.Count)) return false;
			for(int n4 = 0; n4 < realObj1.mailIds.Count; n4++)
			{
				if(!(realObj1.mailIds[n4] == realObj2.mailIds[n4])) return false;
			}
			if(!(realObj1.retMsg == realObj2.retMsg)) return false;
			return true;
        }

		public static void ExchangeDelMailResult(object obj, IExchange ex)
		{
			DelMailResult o = (DelMailResult)obj;
			if(o == null)
			{
				return;
			}
			// The exchange may replace the list object itself, not just its contents.
			o.mailIds = (List<int>)ex.Exchange("mailIds", o.mailIds);
			o.retMsg = (int)ex.Exchange("retMsg", o.retMsg);
        }
    }
}
