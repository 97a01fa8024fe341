/*
 * Holds a list of MailObj under the array node "mails". Reading, writing, cloning and comparing
 * each element is handed to MailModelFormatter.MailObjTypeInfo, so this type only manages the list
 * itself. A null list is written as an empty array.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Melvitor;

namespace ZalreRen.Models.MailModel
{
    public class GetMailsResult
    {
		public List<MailObj> mails = new List<MailObj>();

		public static object ReadGetMailsResult(IDataReader reader)
		{
			GetMailsResult obj = new GetMailsResult();
			foreach(var r1 in reader.Nodes("mails"))
			{
				// Each array item is read through MailObjTypeInfo and cast to MailObj, keeping
				// stored order.
				obj.mails.Add((MailObj)MailModelFormatter.MailObjTypeInfo.Read(r1));
			}
			return obj;
		}

		public static void WriteGetMailsResult(IDataWriter writer, object value)
		{
			GetMailsResult obj = (GetMailsResult)value;
			if(obj == null)
			{
				return;
			}
			// The array count passed to Nodes comes from the list, and Finish closes the array
			// after the items. A null list still produces a zero-length "mails" node.
			if(obj.mails != null)
			{
				IDataArrayWriter dw1 = writer.Nodes("mails", obj.mails.Count);
				foreach(var obj1 in obj.mails)
				{
					MailModelFormatter.MailObjTypeInfo.Write(dw1.Item(), obj1);
				}
				dw1.Finish();
			}
			else
			{
				writer.Nodes("mails", 0).Finish();
			}
        }

		public static object CloneGetMailsResult(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new GetMailsResult();
				}
				else
				{
					return null;
				}
			}

			GetMailsResult sourceObj = (GetMailsResult)source;
			GetMailsResult targetObj = (target != null) ? (GetMailsResult)target : new GetMailsResult();
			// The target list is cleared first, so a reused target ends with exactly the source's
			// mails in the same order.
			targetObj.mails.Clear();
			foreach(var n3 in sourceObj.mails)
			{
				// Each element is cloned through MailObjTypeInfo with a null target, and the
				// caller's autoNew is passed on for that element.
				targetObj.mails.Add((MailObj)MailModelFormatter.MailObjTypeInfo.Clone(n3, null, autoNew));
			}
			return targetObj;
        }

		public static bool ObjectEqualsGetMailsResult(object obj1, object obj2)
		{
			GetMailsResult realObj1 = (GetMailsResult)obj1;
			GetMailsResult realObj2 = (GetMailsResult)obj2;

			if(realObj1 == null && realObj2 == null)
			{
				return true;
			}

			if(realObj1 == null || realObj2 == null)
			{
				return false;
			}

			if(!(realObj1.mails.Count == realObj2.mails.Count)) return false;
			for(int n2 = 0; n2 < realObj1.mails.Count; n2++)
			{
				// Elements are compared pairwise by index through MailObjTypeInfo.ObjectEquals. A
				// reordered list with the same mails therefore compares unequal.
				if(!MailModelFormatter.MailObjTypeInfo.ObjectEquals(realObj1.mails[n2], realObj2.mails[n2])) return false;
			}
			return true;
        }

		public static void ExchangeGetMailsResult(object obj, IExchange ex)
		{
			GetMailsResult o = (GetMailsResult)obj;
			if(o == null)
			{
				return;
			}
			// The exchange may hand back a different list object, which replaces the field.
			o.mails = (List<MailObj>)ex.Exchange("mails", o.mails);
        }
    }
}
