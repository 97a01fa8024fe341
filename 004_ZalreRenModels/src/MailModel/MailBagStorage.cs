/*
 * Stores mail in two lists: allRoleMailList gets mail added with a negative roleId, and
 * oneRoleMailList gets mail for a single role. nextMailId is a counter, and lastGetMailId records
 * the largest incoming id seen by AddMails. Queries pick mails whose mailId exceeds a caller's id,
 * and GetNewRoleMail also removes what it returns. OnDataSet runs FixData so null lists or entries
 * left by loading become empty lists and default MailObj instances. Static helpers read, write,
 * clone, compare and exchange every field through MailModelFormatter.MailObjTypeInfo.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Melvitor;

namespace ZalreRen.Models.MailModel
{
    public class MailBagStorage
    {
		public long Id;
		public List<MailObj> allRoleMailList = new List<MailObj>();
		public List<MailObj> oneRoleMailList = new List<MailObj>();
		/// <summary>
		/// Raised by AddMails to the largest mailId of any incoming mail, taken before that mail is
		/// renumbered.
		/// </summary>
		public int lastGetMailId;
		/// <summary>
		/// Holds the last id given out. GetNextMailId pre-increments it, and GetNewSysMail and
		/// GetMailsByClient return early when the caller's id is already at or above it.
		/// </summary>
		public int nextMailId;

        /// <summary>
        /// 修整数据
        /// </summary>
		 public void FixData()
		{
			if(allRoleMailList == null)
			{
				allRoleMailList = new List<MailObj>();
			}
			for(int n1 = 0; n1 < allRoleMailList.Count; n1++)
			{
				if(allRoleMailList[n1] == null)
				{
					allRoleMailList[n1] = new MailObj();
				}
			}
			if(oneRoleMailList == null)
			{
				oneRoleMailList = new List<MailObj>();
			}
			for(int n2 = 0; n2 < oneRoleMailList.Count; n2++)
			{
				if(oneRoleMailList[n2] == null)
				{
					oneRoleMailList[n2] = new MailObj();
				}
			}
		}

        /// <summary>
        /// 数据设置到存储对象后回调
        /// </summary>
		 public virtual void OnDataSet()
		{
			// Overrides that skip the base call lose the null repair, and the scans below then
			// throw on a null entry.
			FixData();
		}
        public int GetNextMailId()
        {
            // Pre-increment returns the new value, so storage starting at 0 hands out 1, then 2.
            return ++nextMailId;
        }

        public void AddMail(long roleId, MailObj mailObj)
        {
            // The roleId is written onto the caller's own object, which is stored by reference
            // without copying. Its mailId is left as given.
            mailObj.roleId = roleId;
            if (roleId < 0)
            {
                allRoleMailList.Add(mailObj);
            }
            else
            {
                oneRoleMailList.Add(mailObj);
            }
        }

        public List<MailObj> GetNewSysMail(int preGetId)
        {
            // Returns null, not an empty list, both here and when nothing matches. With nextMailId
            // 10 and preGetId 10, nothing is scanned.
            if(preGetId >= nextMailId)
            {
                return null;
            }

            List<MailObj> list = null;
            // Scanning backward while inserting at index 0 keeps list order in the result. For ids
            // [3, 7, 9] and preGetId 5, the result is [7, 9].
            for (int i = allRoleMailList.Count - 1; i >= 0; --i)
            {
                MailObj mailObj = allRoleMailList[i];
                if (mailObj.mailId > preGetId)
                {
                    if (list == null)
                    {
                        list = new List<MailObj>();
                    }

                    list.Insert(0, mailObj);
                }
            }
            return list;

        }

        public List<MailObj> GetNewRoleMail(long roleId)
        {
            List<MailObj> list = null;
            for (int i = oneRoleMailList.Count - 1; i >= 0; --i)
            {
                MailObj mailObj = oneRoleMailList[i];
                if (mailObj.roleId == roleId)
                {
                    if (list == null)
                    {
                        list = new List<MailObj>();
                    }
                    // Matching mails are taken out of the storage. The backward loop keeps
                    // RemoveAt safe, because removing index i does not shift the indices still to
                    // visit.
                    oneRoleMailList.RemoveAt(i);
                    list.Insert(0, mailObj);
                }
            }
            return list;
        }

        public void AddMails(long roleId, List<MailObj> mailObjs)
        {
            if (mailObjs == null || mailObjs.Count == 0)
            {
                return;
            }

            foreach (var mail in mailObjs)
            {
                // Each mail is cloned, so the caller's objects keep their roleId and mailId while
                // the copies are rewritten.
                MailObj mailObj = ObjectType.Clone<MailObj>(mail, null, false);
                mailObj.roleId = roleId;

                int id = mailObj.mailId;
                // For incoming ids 4 and 12 and a stored value of 8, this field ends at 12. The
                // copies themselves get fresh ids from GetNextMailId.
                if(lastGetMailId < id)
                {
                    lastGetMailId = id;
                }

                mailObj.mailId = GetNextMailId();

                oneRoleMailList.Add(mailObj);
            }
        }

        public void GetMailsByClient(int lastGetMailId, List<MailObj> mailObjs)
        {
            // The parameter hides the field of the same name, so both this check and the filter
            // below use the caller's value.
            if (lastGetMailId >= nextMailId)
            {
                return;
            }

            // Selects by mailId alone, whatever the roleId. Inserting at index 0 puts the matches,
            // in storage order, ahead of anything already in the caller's list.
            for (int i = oneRoleMailList.Count - 1; i >= 0; --i)
            {
                MailObj mailObj = oneRoleMailList[i];
                if (mailObj.mailId > lastGetMailId)
                {
                    mailObjs.Insert(0, mailObj);
                }
            }
        }

		public static object ReadMailBagStorage(IDataReader reader)
		{
			MailBagStorage obj = new MailBagStorage();
			obj.Id = ObjectType.ReadInt64(reader.Node("Id"));
			// Lists are filled through the field-initialized instances, and each item is read by
			// MailObjTypeInfo. Null entries that come back are what FixData later repairs.
			foreach(var r2 in reader.Nodes("allRoleMailList"))
			{
				obj.allRoleMailList.Add((MailObj)MailModelFormatter.MailObjTypeInfo.Read(r2));
			}
			foreach(var r3 in reader.Nodes("oneRoleMailList"))
			{
				obj.oneRoleMailList.Add((MailObj)MailModelFormatter.MailObjTypeInfo.Read(r3));
			}
			obj.lastGetMailId = ObjectType.ReadInt32(reader.Node("lastGetMailId"));
			obj.nextMailId = ObjectType.ReadInt32(reader.Node("nextMailId"));
			return obj;
		}

		public static void WriteMailBagStorage(IDataWriter writer, object value)
		{
			MailBagStorage obj = (MailBagStorage)value;
			if(obj == null)
			{
				return;
			}

			ObjectType.WriteInt64(writer.Node("Id"), obj.Id);
			// A null list is written as a zero-length array, so both list nodes are always present
			// for a reader.
			if(obj.allRoleMailList != null)
			{
				IDataArrayWriter dw1 = writer.Nodes("allRoleMailList", obj.allRoleMailList.Count);
				foreach(var obj1 in obj.allRoleMailList)
				{
					MailModelFormatter.MailObjTypeInfo.Write(dw1.Item(), obj1);
				}
				dw1.Finish();
			}
			else
			{
				writer.Nodes("allRoleMailList", 0).Finish();
			}
			if(obj.oneRoleMailList != null)
			{
				IDataArrayWriter dw2 = writer.Nodes("oneRoleMailList", obj.oneRoleMailList.Count);
				foreach(var obj2 in obj.oneRoleMailList)
				{
					MailModelFormatter.MailObjTypeInfo.Write(dw2.Item(), obj2);
				}
				dw2.Finish();
			}
			else
			{
				writer.Nodes("oneRoleMailList", 0).Finish();
			}
			ObjectType.WriteInt32(writer.Node("lastGetMailId"), obj.lastGetMailId);
			ObjectType.WriteInt32(writer.Node("nextMailId"), obj.nextMailId);
        }

		public static object CloneMailBagStorage(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new MailBagStorage();
				}
				else
				{
					return null;
				}
			}

			MailBagStorage sourceObj = (MailBagStorage)source;
			MailBagStorage targetObj = (target != null) ? (MailBagStorage)target : new MailBagStorage();
			targetObj.Id = sourceObj.Id;
			// Both target lists are cleared before the element clones are added, so a reused
			// target ends with exactly the source's mails.
			targetObj.allRoleMailList.Clear();
			foreach(var n9 in sourceObj.allRoleMailList)
			{
				targetObj.allRoleMailList.Add((MailObj)MailModelFormatter.MailObjTypeInfo.Clone(n9, null, autoNew));
			}
			targetObj.oneRoleMailList.Clear();
			foreach(var n10 in sourceObj.oneRoleMailList)
			{
				targetObj.oneRoleMailList.Add((MailObj)MailModelFormatter.MailObjTypeInfo.Clone(n10, null, autoNew));
			}
			targetObj.lastGetMailId = sourceObj.lastGetMailId;
			targetObj.nextMailId = sourceObj.nextMailId;
			return targetObj;
        }

		public static bool ObjectEqualsMailBagStorage(object obj1, object obj2)
		{
			MailBagStorage realObj1 = (MailBagStorage)obj1;
			MailBagStorage realObj2 = (MailBagStorage)obj2;

			if(realObj1 == null && realObj2 == null)
			{
				return true;
			}

			if(realObj1 == null || realObj2 == null)
			{
				return false;
			}

			if(!(realObj1.Id == realObj2.Id)) return false;
			// Lists are compared by count, then pairwise by index, so the same mails in a
			// different order compare unequal.
			if(!(realObj1.allRoleMailList.Count == realObj2.allRoleMailList.Count)) return false;
			for(int n7 = 0; n7 < realObj1.allRoleMailList.Count; n7++)
			{
				if(!MailModelFormatter.MailObjTypeInfo.ObjectEquals(realObj1.allRoleMailList[n7], realObj2.allRoleMailList[n7])) return false;
			}
			if(!(realObj1.oneRoleMailList.Count == realObj2.oneRoleMailList.Count)) return false;
			for(int n8 = 0; n8 < realObj1.oneRoleMailList.Count; n8++)
			{
				if(!MailModelFormatter.MailObjTypeInfo.ObjectEquals(realObj1.oneRoleMailList[n8], realObj2.oneRoleMailList[n8])) return false;
			}
			if(!(realObj1.lastGetMailId == realObj2.lastGetMailId)) return false;
			if(!(realObj1.nextMailId == realObj2.nextMailId)) return false;
			return true;
        }

		public static void ExchangeMailBagStorage(object obj, IExchange ex)
		{
			MailBagStorage o = (MailBagStorage)obj;
			if(o == null)
			{
				return;
			}
			o.Id = (long)ex.Exchange("Id", o.Id);
			// The exchange may return different list objects, which replace the fields.
			o.allRoleMailList = (List<MailObj>)ex.Exchange("allRoleMailList", o.allRoleMailList);
			o.oneRoleMailList = (List<MailObj>)ex.Exchange("oneRoleMailList", o.oneRoleMailList);
			o.lastGetMailId = (int)ex.Exchange("lastGetMailId", o.lastGetMailId);
			o.nextMailId = (int)ex.Exchange("nextMailId", o.nextMailId);
        }
    }
}
