/*
 * Holds a role id and a buff id for one notification and supplies static hooks to read, write,
 * clone, compare and exchange it. Each hook casts its object argument to this type, so another
 * type throws InvalidCastException. Write and Exchange do nothing for a null value.
 */
using System.Data;
using IDataReader = Melvitor.IDataReader; // System.Data has an IDataReader too
using System.Runtime.CompilerServices;

using Melvitor;
using Melvitor.Collections;
using Melvitor.Helpers;
using System.Diagnostics.CodeAnalysis;
using Melvitor.Synchonizing;

namespace ZalreRen.Models.CoreModels
{
    ///<summary>
    ///移除通用buff通知
    ///</summary>
    public  class RemoveNormalBuffNotify
    {  
		public  string roleId;
		public  int buffId;

		#region Format
		/// <summary>
		/// Each field comes from the child node of the same name, so these names must match the
		/// ones Write uses.
		/// </summary>
		public static object ReadRemoveNormalBuffNotify(IDataReader reader)
		{
			RemoveNormalBuffNotify res = new RemoveNormalBuffNotify();
			res.roleId = ObjectType.ReadString(reader.Node("roleId"));
			res.buffId = ObjectType.ReadInt32(reader.Node("buffId"));
			return res;
		}
		public static void WriteRemoveNormalBuffNotify(IDataWriter writer, object value)
		{
			RemoveNormalBuffNotify target = (RemoveNormalBuffNotify)value;
			if (target == null)
			{
				return;
			}
			ObjectType.WriteString(writer.Node("roleId"), target.roleId);
			ObjectType.WriteInt32(writer.Node("buffId"), target.buffId);
			
		}
		/// <summary>
		/// A null source gives a new empty instance only when autoNew is set, else null. Otherwise
		/// both fields are copied into the given target, or into a new instance when target is
		/// null.
		/// </summary>
		public static object CloneRemoveNormalBuffNotify(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new RemoveNormalBuffNotify();
				}
				else
				{
					return null;
				}
			}
			else
			{
				RemoveNormalBuffNotify s = (RemoveNormalBuffNotify)source;
				RemoveNormalBuffNotify t = target != null ? (RemoveNormalBuffNotify)target : new RemoveNormalBuffNotify();
			
				t.roleId = s.roleId;
				t.buffId = s.buffId;
			
                
                return t;
			}
		}
		/// <summary>
		/// Two nulls count as equal and one null as unequal. roleId uses the string operator, so
		/// the comparison is ordinal and case-sensitive.
		/// </summary>
		public static bool ObjectEqualsRemoveNormalBuffNotify(object obj1, object obj2)
		{
			RemoveNormalBuffNotify a = (RemoveNormalBuffNotify)obj1;
			RemoveNormalBuffNotify b = (RemoveNormalBuffNotify)obj2;

			if (a == null && b == null)
			{
				return true;
			}
			if (a == null || b == null)
			{
				return false;
			}
			if (a.roleId != b.roleId) return false;
			if (a.buffId != b.buffId) return false;

			return true;
		}
		public static void ExchangeRemoveNormalBuffNotify(object obj, IExchange ex)
		{
			RemoveNormalBuffNotify target = (RemoveNormalBuffNotify)obj;
			if (target == null)
			{
				return;
			}
			// Each field is replaced by what the exchange returns for its name, so the exchange
			// can read the value and overwrite it.
			target.roleId = (string)ex.Exchange("roleId", target.roleId);
			target.buffId = (int)ex.Exchange("buffId", target.buffId);
		}
		#endregion
	}
}
