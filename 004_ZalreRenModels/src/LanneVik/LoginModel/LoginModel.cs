/*
 * Defines message objects for login and version checks, each pairing public fields with five
 * static helpers that take and return plain objects. Read builds a fresh instance from a reader's
 * named nodes, and Write emits nodes with the same names. Clone copies field by field into a given
 * or new target, ObjectEquals compares field by field, and Exchange passes each field through an
 * IExchange keyed by the same names. The node names must stay in step across all five helpers.
 * CheckVersionResultV2 is the only type with lists, and it hands its ResFileConfig elements to
 * LoginModelFormatter.ResFileConfigTypeInfo.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using Melvitor;
using Melvitor.Helpers;
using System.Linq;
using Melvitor.Collections;

namespace LanneVik.LoginModel
{
	/// <summary>
	/// AndroidCPLoginV2
	/// </summary>
	
	public class AndroidCPLoginV2
	{
		/// <summary>
		/// Each field is serialized under a node whose name is the field name. Adding or renaming a
		/// field means changing Read, Write, Clone, ObjectEquals and Exchange together, or the
		/// helpers fall out of step.
		/// </summary>
		public string OpUserId;
		public string OpUserName;
		public string OpToken;
		public string OpProductCode;
		public string AppVersion;
		public string ResourceUrl;
		public string Operator;
		/// <summary>
		/// The only integer field here, read with ReadInt32 and written with WriteInt32. All other
		/// fields except SkipResCheck are strings.
		/// </summary>
		public int Platform;
		public string MachineId;
		public string OsVersion;
		public bool SkipResCheck;
		
		/// <summary>
		/// Always allocates a new instance, so it never returns null, and fills each field from the
		/// reader node of the same name. The result is typed as object so this method has the same
		/// shape as the other types' readers.
		/// </summary>
		public static object ReadAndroidCPLoginV2(IDataReader reader)
		{
			AndroidCPLoginV2 item = new AndroidCPLoginV2();
			
			// OpUserId
			item.OpUserId = ObjectType.ReadString(reader.Node(@"OpUserId"));
			// OpUserName
			item.OpUserName = ObjectType.ReadString(reader.Node(@"OpUserName"));
			// OpToken
			item.OpToken = ObjectType.ReadString(reader.Node(@"OpToken"));
			// OpProductCode
			item.OpProductCode = ObjectType.ReadString(reader.Node(@"OpProductCode"));
			// AppVersion
			item.AppVersion = ObjectType.ReadString(reader.Node(@"AppVersion"));
			// ResourceUrl
			item.ResourceUrl = ObjectType.ReadString(reader.Node(@"ResourceUrl"));
			// Operator
			item.Operator = ObjectType.ReadString(reader.Node(@"Operator"));
			// Platform
			item.Platform = ObjectType.ReadInt32(reader.Node(@"Platform"));
			// MachineId
			item.MachineId = ObjectType.ReadString(reader.Node(@"MachineId"));
			// OsVersion
			item.OsVersion = ObjectType.ReadString(reader.Node(@"OsVersion"));
			// SkipResCheck
			item.SkipResCheck = ObjectType.ReadBoolean(reader.Node(@"SkipResCheck"));
			
			// The boxed instance goes back to the caller, which has to cast it to AndroidCPLoginV2
			// to reach the fields.
			return item;
		}

		/// <summary>
		/// The explicit cast throws InvalidCastException if value is a non-null object of another
		/// type. A null value passes the cast and is handled below.
		/// </summary>
		public static void WriteAndroidCPLoginV2(IDataWriter writer, object value)
		{
			AndroidCPLoginV2 item = (AndroidCPLoginV2)value;
			// A null value writes no nodes at all, not even empty ones. Only a non-null item
			// produces the eleven field nodes.
			if (item == null)
			{
				return;
			}

			// OpUserId
			ObjectType.WriteString(writer.Node(@"OpUserId"), item.OpUserId);
			// OpUserName
			ObjectType.WriteString(writer.Node(@"OpUserName"), item.OpUserName);
			// OpToken
			ObjectType.WriteString(writer.Node(@"OpToken"), item.OpToken);
			// OpProductCode
			ObjectType.WriteString(writer.Node(@"OpProductCode"), item.OpProductCode);
			// AppVersion
			ObjectType.WriteString(writer.Node(@"AppVersion"), item.AppVersion);
			// ResourceUrl
			ObjectType.WriteString(writer.Node(@"ResourceUrl"), item.ResourceUrl);
			// Operator
			ObjectType.WriteString(writer.Node(@"Operator"), item.Operator);
			// Platform
			ObjectType.WriteInt32(writer.Node(@"Platform"), item.Platform);
			// MachineId
			ObjectType.WriteString(writer.Node(@"MachineId"), item.MachineId);
			// OsVersion
			ObjectType.WriteString(writer.Node(@"OsVersion"), item.OsVersion);
			// SkipResCheck
			ObjectType.WriteBoolean(writer.Node(@"SkipResCheck"), item.SkipResCheck);
		}

		/// <summary>
		/// Copies into target when one is given and returns that same reference, so a caller
		/// holding target sees the change. Otherwise it copies into a new instance. Strings are
		/// immutable, so sharing their references gives the same result as a deep copy. Example:
		/// Clone(a, null, false) returns a new copy of a, and Clone(a, b, true) overwrites b and
		/// returns b.
		/// </summary>
		public static object CloneAndroidCPLoginV2(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				// Target is ignored on this path. Clone(null, b, false) returns null and leaves b
				// unchanged, while Clone(null, b, true) returns a blank new instance, not b.
				return autoNew ? new AndroidCPLoginV2() : null;
			}

			AndroidCPLoginV2 sourceItem = (AndroidCPLoginV2)source;
			// A non-null target of the wrong type makes this cast throw InvalidCastException
			// before any field is copied.
			AndroidCPLoginV2 targetItem = target != null ? (AndroidCPLoginV2)target : new AndroidCPLoginV2();

			targetItem.OpUserId = sourceItem.OpUserId;
			targetItem.OpUserName = sourceItem.OpUserName;
			targetItem.OpToken = sourceItem.OpToken;
			targetItem.OpProductCode = sourceItem.OpProductCode;
			targetItem.AppVersion = sourceItem.AppVersion;
			targetItem.ResourceUrl = sourceItem.ResourceUrl;
			targetItem.Operator = sourceItem.Operator;
			targetItem.Platform = sourceItem.Platform;
			targetItem.MachineId = sourceItem.MachineId;
			targetItem.OsVersion = sourceItem.OsVersion;
			targetItem.SkipResCheck = sourceItem.SkipResCheck;
			
			return targetItem;
		}

		/// <summary>
		/// Two nulls count as equal and one null as unequal. After that, every field must match.
		/// </summary>
		public static bool ObjectEqualsAndroidCPLoginV2(object obj1, object obj2)
		{
			AndroidCPLoginV2 x = (AndroidCPLoginV2)obj1;
			AndroidCPLoginV2 y = (AndroidCPLoginV2)obj2;
			
			if (x == null && y == null)
			{
				return true;
			}
			else if (x == null || y == null)
			{
				return false;
			}
			
			
			// The string != operator compares values ordinally and case-sensitively. "abc" and
			// "ABC" differ, and so do null and "". The first mismatch returns false; reordering
			// the checks changes only which field is found first, not the result.
			if (x.OpUserId != y.OpUserId)
				return false;
			
			if (x.OpUserName != y.OpUserName)
				return false;
			
			if (x.OpToken != y.OpToken)
				return false;
			
			if (x.OpProductCode != y.OpProductCode)
				return false;
			
			if (x.AppVersion != y.AppVersion)
				return false;
			
			if (x.ResourceUrl != y.ResourceUrl)
				return false;
			
			if (x.Operator != y.Operator)
				return false;
			
			if (x.Platform != y.Platform)
				return false;
			
			if (x.MachineId != y.MachineId)
				return false;
			
			if (x.OsVersion != y.OsVersion)
				return false;
			
			if (x.SkipResCheck != y.SkipResCheck)
				return false;
			

			return true;
		}

		/// <summary>
		/// Sends each field's current value to the exchange under its name and stores whatever
		/// comes back, so the exchange can read fields, replace them, or return them unchanged. A
		/// null item is skipped without calling the exchange at all.
		/// </summary>
		public static void ExchangeAndroidCPLoginV2(object obj, IExchange ex)
		{
			AndroidCPLoginV2 item = (AndroidCPLoginV2)obj;
			if (item == null)
			{
				return;
			}

			// Each returned value is cast back to the field's type. A returned object of another
			// type throws InvalidCastException here.
			item.OpUserId = (string)ex.Exchange("OpUserId", item.OpUserId);
			item.OpUserName = (string)ex.Exchange("OpUserName", item.OpUserName);
			item.OpToken = (string)ex.Exchange("OpToken", item.OpToken);
			item.OpProductCode = (string)ex.Exchange("OpProductCode", item.OpProductCode);
			item.AppVersion = (string)ex.Exchange("AppVersion", item.AppVersion);
			item.ResourceUrl = (string)ex.Exchange("ResourceUrl", item.ResourceUrl);
			item.Operator = (string)ex.Exchange("Operator", item.Operator);
			// Unboxing to int requires the exchange to return a boxed int. Returning null throws
			// NullReferenceException, and any other type throws InvalidCastException. The same
			// holds for the bool field below.
			item.Platform = (int)ex.Exchange("Platform", item.Platform);
			item.MachineId = (string)ex.Exchange("MachineId", item.MachineId);
			item.OsVersion = (string)ex.Exchange("OsVersion", item.OsVersion);
			item.SkipResCheck = (bool)ex.Exchange("SkipResCheck", item.SkipResCheck);
			
		}

	}


	/// <summary>
	/// AndroidCPLoginV2_1
	/// </summary>
	
	public class AndroidCPLoginV2_1
	{
		/// <summary>
		/// Same fields as AndroidCPLoginV2 plus MachineCode. The extra string is handled between
		/// OsVersion and SkipResCheck in every helper.
		/// </summary>
		public string OpUserId;
		public string OpUserName;
		public string OpToken;
		public string OpProductCode;
		public string AppVersion;
		public string ResourceUrl;
		public string Operator;
		public int Platform;
		public string MachineId;
		public string OsVersion;
		/// <summary>
		/// The only field not present in AndroidCPLoginV2. It is read, written, cloned, compared
		/// and exchanged under the node name MachineCode.
		/// </summary>
		public string MachineCode;
		public bool SkipResCheck;
		
		/// <summary>
		/// Builds a new instance from twelve same-named nodes, following the AndroidCPLoginV2
		/// reader plus the MachineCode node. It never returns null.
		/// </summary>
		public static object ReadAndroidCPLoginV2_1(IDataReader reader)
		{
			AndroidCPLoginV2_1 item = new AndroidCPLoginV2_1();
			
			// OpUserId
			item.OpUserId = ObjectType.ReadString(reader.Node(@"OpUserId"));
			// OpUserName
			item.OpUserName = ObjectType.ReadString(reader.Node(@"OpUserName"));
			// OpToken
			item.OpToken = ObjectType.ReadString(reader.Node(@"OpToken"));
			// OpProductCode
			item.OpProductCode = ObjectType.ReadString(reader.Node(@"OpProductCode"));
			// AppVersion
			item.AppVersion = ObjectType.ReadString(reader.Node(@"AppVersion"));
			// ResourceUrl
			item.ResourceUrl = ObjectType.ReadString(reader.Node(@"ResourceUrl"));
			// Operator
			item.Operator = ObjectType.ReadString(reader.Node(@"Operator"));
			// Platform
			item.Platform = ObjectType.ReadInt32(reader.Node(@"Platform"));
			// MachineId
			item.MachineId = ObjectType.ReadString(reader.Node(@"MachineId"));
			// OsVersion
			item.OsVersion = ObjectType.ReadString(reader.Node(@"OsVersion"));
			// MachineCode
			item.MachineCode = ObjectType.ReadString(reader.Node(@"MachineCode"));
			// SkipResCheck
			item.SkipResCheck = ObjectType.ReadBoolean(reader.Node(@"SkipResCheck"));
			
			return item;
		}

		/// <summary>
		/// Null writes nothing. A wrong non-null type throws at the cast, and otherwise all twelve
		/// nodes are written.
		/// </summary>
		public static void WriteAndroidCPLoginV2_1(IDataWriter writer, object value)
		{
			AndroidCPLoginV2_1 item = (AndroidCPLoginV2_1)value;
			if (item == null)
			{
				return;
			}

			// OpUserId
			ObjectType.WriteString(writer.Node(@"OpUserId"), item.OpUserId);
			// OpUserName
			ObjectType.WriteString(writer.Node(@"OpUserName"), item.OpUserName);
			// OpToken
			ObjectType.WriteString(writer.Node(@"OpToken"), item.OpToken);
			// OpProductCode
			ObjectType.WriteString(writer.Node(@"OpProductCode"), item.OpProductCode);
			// AppVersion
			ObjectType.WriteString(writer.Node(@"AppVersion"), item.AppVersion);
			// ResourceUrl
			ObjectType.WriteString(writer.Node(@"ResourceUrl"), item.ResourceUrl);
			// Operator
			ObjectType.WriteString(writer.Node(@"Operator"), item.Operator);
			// Platform
			ObjectType.WriteInt32(writer.Node(@"Platform"), item.Platform);
			// MachineId
			ObjectType.WriteString(writer.Node(@"MachineId"), item.MachineId);
			// OsVersion
			ObjectType.WriteString(writer.Node(@"OsVersion"), item.OsVersion);
			// MachineCode
			ObjectType.WriteString(writer.Node(@"MachineCode"), item.MachineCode);
			// SkipResCheck
			ObjectType.WriteBoolean(writer.Node(@"SkipResCheck"), item.SkipResCheck);
		}

		/// <summary>
		/// Follows the same rules as CloneAndroidCPLoginV2: a null source gives a blank instance or
		/// null depending on autoNew, and a given target is overwritten and returned.
		/// </summary>
		public static object CloneAndroidCPLoginV2_1(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				return autoNew ? new AndroidCPLoginV2_1() : null;
			}

			AndroidCPLoginV2_1 sourceItem = (AndroidCPLoginV2_1)source;
			AndroidCPLoginV2_1 targetItem = target != null ? (AndroidCPLoginV2_1)target : new AndroidCPLoginV2_1();

			targetItem.OpUserId = sourceItem.OpUserId;
			targetItem.OpUserName = sourceItem.OpUserName;
			targetItem.OpToken = sourceItem.OpToken;
			targetItem.OpProductCode = sourceItem.OpProductCode;
			targetItem.AppVersion = sourceItem.AppVersion;
			targetItem.ResourceUrl = sourceItem.ResourceUrl;
			targetItem.Operator = sourceItem.Operator;
			targetItem.Platform = sourceItem.Platform;
			targetItem.MachineId = sourceItem.MachineId;
			targetItem.OsVersion = sourceItem.OsVersion;
			targetItem.MachineCode = sourceItem.MachineCode;
			targetItem.SkipResCheck = sourceItem.SkipResCheck;
			
			return targetItem;
		}

		/// <summary>
		/// Both null means equal and one null means unequal. After that the twelve fields,
		/// MachineCode included, must all match by value.
		/// </summary>
		public static bool ObjectEqualsAndroidCPLoginV2_1(object obj1, object obj2)
		{
			AndroidCPLoginV2_1 x = (AndroidCPLoginV2_1)obj1;
			AndroidCPLoginV2_1 y = (AndroidCPLoginV2_1)obj2;
			
			if (x == null && y == null)
			{
				return true;
			}
			else if (x == null || y == null)
			{
				return false;
			}
			
			
			if (x.OpUserId != y.OpUserId)
				return false;
			
			if (x.OpUserName != y.OpUserName)
				return false;
			
			if (x.OpToken != y.OpToken)
				return false;
			
			if (x.OpProductCode != y.OpProductCode)
				return false;
			
			if (x.AppVersion != y.AppVersion)
				return false;
			
			if (x.ResourceUrl != y.ResourceUrl)
				return false;
			
			if (x.Operator != y.Operator)
				return false;
			
			if (x.Platform != y.Platform)
				return false;
			
			if (x.MachineId != y.MachineId)
				return false;
			
			if (x.OsVersion != y.OsVersion)
				return false;
			
			if (x.MachineCode != y.MachineCode)
				return false;
			
			if (x.SkipResCheck != y.SkipResCheck)
				return false;
			

			return true;
		}

		/// <summary>
		/// Round-trips each of the twelve fields through the exchange by name. The int and bool
		/// fields need boxed values of exactly those types in return.
		/// </summary>
		public static void ExchangeAndroidCPLoginV2_1(object obj, IExchange ex)
		{
			AndroidCPLoginV2_1 item = (AndroidCPLoginV2_1)obj;
			if (item == null)
			{
				return;
			}

			item.OpUserId = (string)ex.Exchange("OpUserId", item.OpUserId);
			item.OpUserName = (string)ex.Exchange("OpUserName", item.OpUserName);
			item.OpToken = (string)ex.Exchange("OpToken", item.OpToken);
			item.OpProductCode = (string)ex.Exchange("OpProductCode", item.OpProductCode);
			item.AppVersion = (string)ex.Exchange("AppVersion", item.AppVersion);
			item.ResourceUrl = (string)ex.Exchange("ResourceUrl", item.ResourceUrl);
			item.Operator = (string)ex.Exchange("Operator", item.Operator);
			item.Platform = (int)ex.Exchange("Platform", item.Platform);
			item.MachineId = (string)ex.Exchange("MachineId", item.MachineId);
			item.OsVersion = (string)ex.Exchange("OsVersion", item.OsVersion);
			item.MachineCode = (string)ex.Exchange("MachineCode", item.MachineCode);
			item.SkipResCheck = (bool)ex.Exchange("SkipResCheck", item.SkipResCheck);
			
		}

	}


	/// <summary>
	/// AndroidMachineCodeLoginV2
	/// </summary>
	
	public class AndroidMachineCodeLoginV2
	{
		/// <summary>
		/// A user-id form of the login message. UserId takes the place of the four Op fields, and
		/// the remaining seven fields match AndroidCPLoginV2.
		/// </summary>
		public string UserId;
		public string AppVersion;
		public string ResourceUrl;
		public string Operator;
		public int Platform;
		public string MachineId;
		public string OsVersion;
		public bool SkipResCheck;
		
		/// <summary>
		/// Allocates a new instance and fills its eight fields from nodes named after them. It
		/// never returns null.
		/// </summary>
		public static object ReadAndroidMachineCodeLoginV2(IDataReader reader)
		{
			AndroidMachineCodeLoginV2 item = new AndroidMachineCodeLoginV2();
			
			// UserId
			item.UserId = ObjectType.ReadString(reader.Node(@"UserId"));
			// AppVersion
			item.AppVersion = ObjectType.ReadString(reader.Node(@"AppVersion"));
			// ResourceUrl
			item.ResourceUrl = ObjectType.ReadString(reader.Node(@"ResourceUrl"));
			// Operator
			item.Operator = ObjectType.ReadString(reader.Node(@"Operator"));
			// Platform
			item.Platform = ObjectType.ReadInt32(reader.Node(@"Platform"));
			// MachineId
			item.MachineId = ObjectType.ReadString(reader.Node(@"MachineId"));
			// OsVersion
			item.OsVersion = ObjectType.ReadString(reader.Node(@"OsVersion"));
			// SkipResCheck
			item.SkipResCheck = ObjectType.ReadBoolean(reader.Node(@"SkipResCheck"));
			
			return item;
		}

		/// <summary>
		/// Writes the eight nodes for a non-null item and nothing for null.
		/// </summary>
		public static void WriteAndroidMachineCodeLoginV2(IDataWriter writer, object value)
		{
			AndroidMachineCodeLoginV2 item = (AndroidMachineCodeLoginV2)value;
			if (item == null)
			{
				return;
			}

			// UserId
			ObjectType.WriteString(writer.Node(@"UserId"), item.UserId);
			// AppVersion
			ObjectType.WriteString(writer.Node(@"AppVersion"), item.AppVersion);
			// ResourceUrl
			ObjectType.WriteString(writer.Node(@"ResourceUrl"), item.ResourceUrl);
			// Operator
			ObjectType.WriteString(writer.Node(@"Operator"), item.Operator);
			// Platform
			ObjectType.WriteInt32(writer.Node(@"Platform"), item.Platform);
			// MachineId
			ObjectType.WriteString(writer.Node(@"MachineId"), item.MachineId);
			// OsVersion
			ObjectType.WriteString(writer.Node(@"OsVersion"), item.OsVersion);
			// SkipResCheck
			ObjectType.WriteBoolean(writer.Node(@"SkipResCheck"), item.SkipResCheck);
		}

		/// <summary>
		/// A null source returns a blank instance when autoNew is true and null otherwise. A given
		/// target is overwritten in place and returned.
		/// </summary>
		public static object CloneAndroidMachineCodeLoginV2(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				return autoNew ? new AndroidMachineCodeLoginV2() : null;
			}

			AndroidMachineCodeLoginV2 sourceItem = (AndroidMachineCodeLoginV2)source;
			AndroidMachineCodeLoginV2 targetItem = target != null ? (AndroidMachineCodeLoginV2)target : new AndroidMachineCodeLoginV2();

			targetItem.UserId = sourceItem.UserId;
			targetItem.AppVersion = sourceItem.AppVersion;
			targetItem.ResourceUrl = sourceItem.ResourceUrl;
			targetItem.Operator = sourceItem.Operator;
			targetItem.Platform = sourceItem.Platform;
			targetItem.MachineId = sourceItem.MachineId;
			targetItem.OsVersion = sourceItem.OsVersion;
			targetItem.SkipResCheck = sourceItem.SkipResCheck;
			
			return targetItem;
		}

		/// <summary>
		/// Returns true only when both are null, or both are non-null with all eight fields equal.
		/// String fields compare by ordinal value.
		/// </summary>
		public static bool ObjectEqualsAndroidMachineCodeLoginV2(object obj1, object obj2)
		{
			AndroidMachineCodeLoginV2 x = (AndroidMachineCodeLoginV2)obj1;
			AndroidMachineCodeLoginV2 y = (AndroidMachineCodeLoginV2)obj2;
			
			if (x == null && y == null)
			{
				return true;
			}
			else if (x == null || y == null)
			{
				return false;
			}
			
			
			if (x.UserId != y.UserId)
				return false;
			
			if (x.AppVersion != y.AppVersion)
				return false;
			
			if (x.ResourceUrl != y.ResourceUrl)
				return false;
			
			if (x.Operator != y.Operator)
				return false;
			
			if (x.Platform != y.Platform)
				return false;
			
			if (x.MachineId != y.MachineId)
				return false;
			
			if (x.OsVersion != y.OsVersion)
				return false;
			
			if (x.SkipResCheck != y.SkipResCheck)
				return false;
			

			return true;
		}

		/// <summary>
		/// Exchanges the eight fields by name and stores the returned values. Platform and
		/// SkipResCheck need a boxed int and bool back.
		/// </summary>
		public static void ExchangeAndroidMachineCodeLoginV2(object obj, IExchange ex)
		{
			AndroidMachineCodeLoginV2 item = (AndroidMachineCodeLoginV2)obj;
			if (item == null)
			{
				return;
			}

			item.UserId = (string)ex.Exchange("UserId", item.UserId);
			item.AppVersion = (string)ex.Exchange("AppVersion", item.AppVersion);
			item.ResourceUrl = (string)ex.Exchange("ResourceUrl", item.ResourceUrl);
			item.Operator = (string)ex.Exchange("Operator", item.Operator);
			item.Platform = (int)ex.Exchange("Platform", item.Platform);
			item.MachineId = (string)ex.Exchange("MachineId", item.MachineId);
			item.OsVersion = (string)ex.Exchange("OsVersion", item.OsVersion);
			item.SkipResCheck = (bool)ex.Exchange("SkipResCheck", item.SkipResCheck);
			
		}

	}


	/// <summary>
	/// CheckVersionResultV2
	/// </summary>
	
	public class CheckVersionResultV2
	{
		/// <summary>
		/// Serialized through the enum helpers. Read passes typeof(AccountStatusCode) to ReadEnum
		/// and casts the boxed result back.
		/// </summary>
		public AccountStatusCode Result;
		public string AppUrl;
		public string ResourceUrl;
		public string GameResVersion;
		public bool NonResMode;
		/// <summary>
		/// Both lists start out empty, never null, on every new instance. Read only adds to them,
		/// and Clone and ObjectEquals use .Count and Clear without null checks.
		/// </summary>
		public List<ResFileConfig> ResFiles = new List<ResFileConfig>();
		public List<string> Flags = new List<string>();
		
		/// <summary>
		/// Scalar fields come first. Then each list is rebuilt from its node array, in the order
		/// the nodes arrive, by appending to the empty lists the constructor already made.
		/// </summary>
		public static object ReadCheckVersionResultV2(IDataReader reader)
		{
			CheckVersionResultV2 item = new CheckVersionResultV2();
			
			// Result
			item.Result = (AccountStatusCode)ObjectType.ReadEnum(reader.Node(@"Result"), typeof(AccountStatusCode));
			// AppUrl
			item.AppUrl = ObjectType.ReadString(reader.Node(@"AppUrl"));
			// ResourceUrl
			item.ResourceUrl = ObjectType.ReadString(reader.Node(@"ResourceUrl"));
			// GameResVersion
			item.GameResVersion = ObjectType.ReadString(reader.Node(@"GameResVersion"));
			// NonResMode
			item.NonResMode = ObjectType.ReadBoolean(reader.Node(@"NonResMode"));
			
			// ResFiles
			foreach (var c in reader.Nodes(@"ResFiles"))
			{
			    // Each element is decoded by ResFileConfigTypeInfo rather than here, and its boxed
			    // result is cast to ResFileConfig.
			    item.ResFiles.Add((ResFileConfig)LoginModelFormatter.ResFileConfigTypeInfo.Read(c));
			}
			
			// Flags
			foreach (var c in reader.Nodes(@"Flags"))
			{
			    // Flags items are plain strings, each read straight from its array node.
			    item.Flags.Add(ObjectType.ReadString(c));
			}
			
			
			return item;
		}

		/// <summary>
		/// Writes the scalar nodes first. Each list then goes out as a node array whose item count
		/// is declared before any item is written.
		/// </summary>
		public static void WriteCheckVersionResultV2(IDataWriter writer, object value)
		{
			CheckVersionResultV2 item = (CheckVersionResultV2)value;
			if (item == null)
			{
				return;
			}

			// Result
			ObjectType.WriteEnum(writer.Node(@"Result"), item.Result);
			// AppUrl
			ObjectType.WriteString(writer.Node(@"AppUrl"), item.AppUrl);
			// ResourceUrl
			ObjectType.WriteString(writer.Node(@"ResourceUrl"), item.ResourceUrl);
			// GameResVersion
			ObjectType.WriteString(writer.Node(@"GameResVersion"), item.GameResVersion);
			// NonResMode
			ObjectType.WriteBoolean(writer.Node(@"NonResMode"), item.NonResMode);
			
			// ResFiles
			if (item.ResFiles != null)
			{
			    // The array writer receives the count up front. Each Item() call then supplies the
			    // slot for the next element, and Finish closes the array.
			    IDataArrayWriter itemW = writer.Nodes(@"ResFiles", item.ResFiles.Count);
			    foreach (var obj in item.ResFiles)
			    {
			        LoginModelFormatter.ResFileConfigTypeInfo.Write(itemW.Item(), obj);
			    }
			    // Finish runs after the last element, so the array is closed only once every
			    // ResFiles item has been written.
			    itemW.Finish();
			}
			else
			{
			    // A null list is written as an empty array, not skipped. Reading it back gives an
			    // empty list, so a round trip turns null into empty.
			    writer.Nodes(@"ResFiles", 0).Finish();
			}
			
			// Flags
			if (item.Flags != null)
			{
			    // Same pattern as ResFiles, but each slot is filled by WriteString instead of a
			    // nested type writer.
			    IDataArrayWriter itemW = writer.Nodes(@"Flags", item.Flags.Count);
			    foreach (var obj in item.Flags)
			    {
			        ObjectType.WriteString(itemW.Item(), obj);
			    }
			    itemW.Finish();
			}
			else
			{
			    // A null Flags list also comes out as an empty array, so the node always appears
			    // in the output.
			    writer.Nodes(@"Flags", 0).Finish();
			}
		}

		/// <summary>
		/// Scalars are copied by assignment. Both lists in the target are cleared and refilled, so
		/// a reused target ends up matching the source. Example: a target with three flags and a
		/// source with one leaves the target with exactly one flag.
		/// </summary>
		public static object CloneCheckVersionResultV2(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				return autoNew ? new CheckVersionResultV2() : null;
			}

			CheckVersionResultV2 sourceItem = (CheckVersionResultV2)source;
			CheckVersionResultV2 targetItem = target != null ? (CheckVersionResultV2)target : new CheckVersionResultV2();

			targetItem.Result = sourceItem.Result;
			targetItem.AppUrl = sourceItem.AppUrl;
			targetItem.ResourceUrl = sourceItem.ResourceUrl;
			targetItem.GameResVersion = sourceItem.GameResVersion;
			targetItem.NonResMode = sourceItem.NonResMode;
			// Clearing empties the target's existing list object rather than replacing it, so
			// other references to that list see the new contents.
			targetItem.ResFiles.Clear();
			foreach (var item in sourceItem.ResFiles)
			{
			    // Each element is cloned through ResFileConfigTypeInfo with a null target, giving
			    // the target its own element objects rather than the source's. autoNew is passed
			    // on to each element clone.
			    targetItem.ResFiles.Add((ResFileConfig)LoginModelFormatter.ResFileConfigTypeInfo.Clone(item, null, autoNew));
			}
			targetItem.Flags.Clear();
			foreach (var item in sourceItem.Flags)
			{
			    // Strings are immutable, so adding the same references gives an independent copy
			    // of the list contents.
			    targetItem.Flags.Add(item);
			}
			
			return targetItem;
		}

		/// <summary>
		/// Compares the scalars first, then each list by count and element by element in order.
		/// Order counts: flags ["a","b"] and ["b","a"] are unequal.
		/// </summary>
		public static bool ObjectEqualsCheckVersionResultV2(object obj1, object obj2)
		{
			CheckVersionResultV2 x = (CheckVersionResultV2)obj1;
			CheckVersionResultV2 y = (CheckVersionResultV2)obj2;
			
			if (x == null && y == null)
			{
				return true;
			}
			else if (x == null || y == null)
			{
				return false;
			}
			
			
			if (x.Result != y.Result)
				return false;
			
			if (x.AppUrl != y.AppUrl)
				return false;
			
			if (x.ResourceUrl != y.ResourceUrl)
				return false;
			
			if (x.GameResVersion != y.GameResVersion)
				return false;
			
			if (x.NonResMode != y.NonResMode)
				return false;
			
			// Checking counts first lets the loop index y with the same bounds as x. With unequal
			// counts it returns false before any element is compared.
			if (x.ResFiles.Count != y.ResFiles.Count)
			    return false;
			for (int i = 0; i < x.ResFiles.Count; i++)
			{
			    // Element equality is delegated to ResFileConfigTypeInfo.ObjectEquals rather than
			    // reference equality, so separate copies with equal contents match.
			    if (!LoginModelFormatter.ResFileConfigTypeInfo.ObjectEquals(x.ResFiles[i], y.ResFiles[i]))
			        return false;
			}
			
			if (x.Flags.Count != y.Flags.Count)
			    return false;
			for (int i = 0; i < x.Flags.Count; i++)
			{
			    // Flags compare by ordinal string value, so case and null-versus-empty differences
			    // make the results unequal.
			    if (x.Flags[i] != y.Flags[i])
			        return false;
			}
			

			return true;
		}

		/// <summary>
		/// Exchanges the five scalars and the two lists by name. Each list field is replaced by
		/// whatever list object comes back, not merged element by element.
		/// </summary>
		public static void ExchangeCheckVersionResultV2(object obj, IExchange ex)
		{
			CheckVersionResultV2 item = (CheckVersionResultV2)obj;
			if (item == null)
			{
				return;
			}

			item.Result = (AccountStatusCode)ex.Exchange("Result", item.Result);
			item.AppUrl = (string)ex.Exchange("AppUrl", item.AppUrl);
			item.ResourceUrl = (string)ex.Exchange("ResourceUrl", item.ResourceUrl);
			item.GameResVersion = (string)ex.Exchange("GameResVersion", item.GameResVersion);
			item.NonResMode = (bool)ex.Exchange("NonResMode", item.NonResMode);
			// The returned object must be a List<ResFileConfig>, or null, which the reference cast
			// allows. A null stored here leaves a list that Clone and ObjectEquals later
			// dereference.
			item.ResFiles = (List<ResFileConfig>)ex.Exchange("ResFiles", item.ResFiles);
			item.Flags = (List<string>)ex.Exchange("Flags", item.Flags);
			
		}

	}


	/// <summary>
	/// CheckVersionV2
	/// </summary>
	
	public class CheckVersionV2
	{
		/// <summary>
		/// A reduced request holding only the app version, resource URL, operator and skip flag. It
		/// uses the same node names as the login messages.
		/// </summary>
		public string AppVersion;
		public string ResourceUrl;
		public string Operator;
		public bool SkipResCheck;
		
		/// <summary>
		/// Allocates a new instance and fills its four fields from same-named nodes. It never
		/// returns null.
		/// </summary>
		public static object ReadCheckVersionV2(IDataReader reader)
		{
			CheckVersionV2 item = new CheckVersionV2();
			
			// AppVersion
			item.AppVersion = ObjectType.ReadString(reader.Node(@"AppVersion"));
			// ResourceUrl
			item.ResourceUrl = ObjectType.ReadString(reader.Node(@"ResourceUrl"));
			// Operator
			item.Operator = ObjectType.ReadString(reader.Node(@"Operator"));
			// SkipResCheck
			item.SkipResCheck = ObjectType.ReadBoolean(reader.Node(@"SkipResCheck"));
			
			return item;
		}

		/// <summary>
		/// Writes four nodes for a non-null item and nothing for null.
		/// </summary>
		public static void WriteCheckVersionV2(IDataWriter writer, object value)
		{
			CheckVersionV2 item = (CheckVersionV2)value;
			if (item == null)
			{
				return;
			}

			// AppVersion
			ObjectType.WriteString(writer.Node(@"AppVersion"), item.AppVersion);
			// ResourceUrl
			ObjectType.WriteString(writer.Node(@"ResourceUrl"), item.ResourceUrl);
			// Operator
			ObjectType.WriteString(writer.Node(@"Operator"), item.Operator);
			// SkipResCheck
			ObjectType.WriteBoolean(writer.Node(@"SkipResCheck"), item.SkipResCheck);
		}

		/// <summary>
		/// A null source returns a blank instance or null, depending on autoNew. A given target is
		/// overwritten in place and returned.
		/// </summary>
		public static object CloneCheckVersionV2(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				return autoNew ? new CheckVersionV2() : null;
			}

			CheckVersionV2 sourceItem = (CheckVersionV2)source;
			CheckVersionV2 targetItem = target != null ? (CheckVersionV2)target : new CheckVersionV2();

			targetItem.AppVersion = sourceItem.AppVersion;
			targetItem.ResourceUrl = sourceItem.ResourceUrl;
			targetItem.Operator = sourceItem.Operator;
			targetItem.SkipResCheck = sourceItem.SkipResCheck;
			
			return targetItem;
		}

		/// <summary>
		/// Both null means equal and one null means unequal. Otherwise the three strings must match
		/// by ordinal value and the flags must match.
		/// </summary>
		public static bool ObjectEqualsCheckVersionV2(object obj1, object obj2)
		{
			CheckVersionV2 x = (CheckVersionV2)obj1;
			CheckVersionV2 y = (CheckVersionV2)obj2;
			
			if (x == null && y == null)
			{
				return true;
			}
			else if (x == null || y == null)
			{
				return false;
			}
			
			
			if (x.AppVersion != y.AppVersion)
				return false;
			
			if (x.ResourceUrl != y.ResourceUrl)
				return false;
			
			if (x.Operator != y.Operator)
				return false;
			
			if (x.SkipResCheck != y.SkipResCheck)
				return false;
			

			return true;
		}

		/// <summary>
		/// Exchanges the four fields by name. SkipResCheck needs a boxed bool back, or the unboxing
		/// throws.
		/// </summary>
		public static void ExchangeCheckVersionV2(object obj, IExchange ex)
		{
			CheckVersionV2 item = (CheckVersionV2)obj;
			if (item == null)
			{
				return;
			}

			item.AppVersion = (string)ex.Exchange("AppVersion", item.AppVersion);
			item.ResourceUrl = (string)ex.Exchange("ResourceUrl", item.ResourceUrl);
			item.Operator = (string)ex.Exchange("Operator", item.Operator);
			item.SkipResCheck = (bool)ex.Exchange("SkipResCheck", item.SkipResCheck);
			
		}

	}


	/// <summary>
	/// ClientVersionConfig
	/// </summary>
	
	public class ClientVersionConfig
	{
		/// <summary>
		/// Holds two strings, ClientVersion and ResourceVersionSuffix, each serialized under a node
		/// with its own name.
		/// </summary>
		public string ClientVersion;
		public string ResourceVersionSuffix;
		
		/// <summary>
		/// Allocates a new instance and reads both strings from their nodes. It never returns null.
		/// </summary>
		public static object ReadClientVersionConfig(IDataReader reader)
		{
			ClientVersionConfig item = new ClientVersionConfig();
			
			// ClientVersion
			item.ClientVersion = ObjectType.ReadString(reader.Node(@"ClientVersion"));
			// ResourceVersionSuffix
			item.ResourceVersionSuffix = ObjectType.ReadString(reader.Node(@"ResourceVersionSuffix"));
			
			return item;
		}

		/// <summary>
		/// Writes both nodes for a non-null item and nothing for null.
		/// </summary>
		public static void WriteClientVersionConfig(IDataWriter writer, object value)
		{
			ClientVersionConfig item = (ClientVersionConfig)value;
			if (item == null)
			{
				return;
			}

			// ClientVersion
			ObjectType.WriteString(writer.Node(@"ClientVersion"), item.ClientVersion);
			// ResourceVersionSuffix
			ObjectType.WriteString(writer.Node(@"ResourceVersionSuffix"), item.ResourceVersionSuffix);
		}

		/// <summary>
		/// A null source returns a blank instance or null, depending on autoNew. Otherwise both
		/// strings are copied into the given target or a new one.
		/// </summary>
		public static object CloneClientVersionConfig(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				return autoNew ? new ClientVersionConfig() : null;
			}

			ClientVersionConfig sourceItem = (ClientVersionConfig)source;
			ClientVersionConfig targetItem = target != null ? (ClientVersionConfig)target : new ClientVersionConfig();

			targetItem.ClientVersion = sourceItem.ClientVersion;
			targetItem.ResourceVersionSuffix = sourceItem.ResourceVersionSuffix;
			
			return targetItem;
		}

		/// <summary>
		/// Equal when both are null, or when both strings match by ordinal value. Null and "" count
		/// as different.
		/// </summary>
		public static bool ObjectEqualsClientVersionConfig(object obj1, object obj2)
		{
			ClientVersionConfig x = (ClientVersionConfig)obj1;
			ClientVersionConfig y = (ClientVersionConfig)obj2;
			
			if (x == null && y == null)
			{
				return true;
			}
			else if (x == null || y == null)
			{
				return false;
			}
			
			
			if (x.ClientVersion != y.ClientVersion)
				return false;
			
			if (x.ResourceVersionSuffix != y.ResourceVersionSuffix)
				return false;
			

			return true;
		}

		/// <summary>
		/// Sends both strings through the exchange under their field names and stores the results.
		/// A returned object that is not a string throws at the cast.
		/// </summary>
		public static void ExchangeClientVersionConfig(object obj, IExchange ex)
		{
			ClientVersionConfig item = (ClientVersionConfig)obj;
			if (item == null)
			{
				return;
			}

			item.ClientVersion = (string)ex.Exchange("ClientVersion", item.ClientVersion);
			item.ResourceVersionSuffix = (string)ex.Exchange("ResourceVersionSuffix", item.ResourceVersionSuffix);
			
		}

	}

}
