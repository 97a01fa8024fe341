/*
 * Holds a logType code, six integer slots logAgrs0 through logAgrs5 and an appendStr string, with
 * static routines to read, write, clone, compare and exchange them. Each field maps to a node of
 * the same name. Every routine visits the fields in the same order: logType, then the six slots by
 * index, then appendStr. A new field must be added to all five routines, or it will be dropped on
 * write, ignored on read, left out of copies and skipped in comparisons.
 */
using System;
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
	public class ServerStateInfo
    {
		/// <summary>
		/// An integer code that is read, written and compared like the slots. Nothing here gives
		/// its values any meaning.
		/// </summary>
		public Int32 logType;
		/// <summary>
		/// The six slots are separate fields and not an array, so each has its own node name and
		/// its own line in every routine.
		/// </summary>
		public Int32 logAgrs0;
		public Int32 logAgrs1;
		public Int32 logAgrs2;
		public Int32 logAgrs3;
		public Int32 logAgrs4;
		public Int32 logAgrs5;
		public String appendStr;

		public static object ReadServerStateInfo(IDataReader reader) 
		{ 
			var result = new ServerStateInfo();
			result.logType = (Int32)(ObjectType.ReadInt32(reader.Node("logType")));
			result.logAgrs0 = (Int32)(ObjectType.ReadInt32(reader.Node("logAgrs0")));
			result.logAgrs1 = (Int32)(ObjectType.ReadInt32(reader.Node("logAgrs1")));
			result.logAgrs2 = (Int32)(ObjectType.ReadInt32(reader.Node("logAgrs2")));
			result.logAgrs3 = (Int32)(ObjectType.ReadInt32(reader.Node("logAgrs3")));
			result.logAgrs4 = (Int32)(ObjectType.ReadInt32(reader.Node("logAgrs4")));
			result.logAgrs5 = (Int32)(ObjectType.ReadInt32(reader.Node("logAgrs5")));
			result.appendStr = (String)(ObjectType.ReadString(reader.Node("appendStr")));

			return result; 
		}
		public static void WriteServerStateInfo(IDataWriter writer, object value) 
		{ 
			var data = (ServerStateInfo)value;
			// A null object writes no nodes. A new, unset object writes all seven integers as 0
			// and passes a null appendStr.
			if (data == null)
				return;

			ObjectType.WriteInt32(writer.Node("logType"), data.logType);
			ObjectType.WriteInt32(writer.Node("logAgrs0"), data.logAgrs0);
			ObjectType.WriteInt32(writer.Node("logAgrs1"), data.logAgrs1);
			ObjectType.WriteInt32(writer.Node("logAgrs2"), data.logAgrs2);
			ObjectType.WriteInt32(writer.Node("logAgrs3"), data.logAgrs3);
			ObjectType.WriteInt32(writer.Node("logAgrs4"), data.logAgrs4);
			ObjectType.WriteInt32(writer.Node("logAgrs5"), data.logAgrs5);
			ObjectType.WriteString(writer.Node("appendStr"), data.appendStr);
		}

		public static object CloneServerStateInfo(object source, object target, bool autoNew)
		{ 
			if (source == null)
			{
				if (autoNew)
				{
					return new ServerStateInfo();
				}
				else
				{
					return null;
				}
			}

			var sourceObj = (ServerStateInfo)source;
			// All eight fields are plain values or a string, so filling the target field by field
			// leaves it sharing no changeable state with the source.
			var targetObj = target != null ? (ServerStateInfo)target : new ServerStateInfo();
			targetObj.logType = sourceObj.logType;
			targetObj.logAgrs0 = sourceObj.logAgrs0;
			targetObj.logAgrs1 = sourceObj.logAgrs1;
			targetObj.logAgrs2 = sourceObj.logAgrs2;
			targetObj.logAgrs3 = sourceObj.logAgrs3;
			targetObj.logAgrs4 = sourceObj.logAgrs4;
			targetObj.logAgrs5 = sourceObj.logAgrs5;
			targetObj.appendStr = sourceObj.appendStr;
			return targetObj;
		}
		public static bool ObjectEqualsServerStateInfo(object obj1, object obj2)
		{ 
			var data1 = (ServerStateInfo)obj1;
			var data2 = (ServerStateInfo)obj2;

			if(data1 == null && data2 == null)
				return true;
			else if(data1 == null || data2 == null)
				return false;

			// Comparison goes field by field and stops at the first difference. Objects that
			// differ only in logAgrs5 pass six checks and fail the seventh.
			if (data1.logType != data2.logType)
				return false;
			if (data1.logAgrs0 != data2.logAgrs0)
				return false;
			if (data1.logAgrs1 != data2.logAgrs1)
				return false;
			if (data1.logAgrs2 != data2.logAgrs2)
				return false;
			if (data1.logAgrs3 != data2.logAgrs3)
				return false;
			if (data1.logAgrs4 != data2.logAgrs4)
				return false;
			if (data1.logAgrs5 != data2.logAgrs5)
				return false;
			if (data1.appendStr != data2.appendStr)
				return false;
			return true;
		}
		public static void ExchangeServerStateInfo(object obj, IExchange ex)
		{ 
			var data = (ServerStateInfo)obj;
			if (data == null)
				return;

			// Each field is replaced with what the exchange returns for its name, in the same
			// order as the other routines.
			data.logType = (Int32)ex.Exchange("logType", data.logType);
			data.logAgrs0 = (Int32)ex.Exchange("logAgrs0", data.logAgrs0);
			data.logAgrs1 = (Int32)ex.Exchange("logAgrs1", data.logAgrs1);
			data.logAgrs2 = (Int32)ex.Exchange("logAgrs2", data.logAgrs2);
			data.logAgrs3 = (Int32)ex.Exchange("logAgrs3", data.logAgrs3);
			data.logAgrs4 = (Int32)ex.Exchange("logAgrs4", data.logAgrs4);
			data.logAgrs5 = (Int32)ex.Exchange("logAgrs5", data.logAgrs5);
			data.appendStr = (String)ex.Exchange("appendStr", data.appendStr);
		}
	}
}
