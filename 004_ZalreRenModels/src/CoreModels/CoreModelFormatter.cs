/*
 * Defines plain data models for game notifications, requests and results, each paired with static
 * routines that read, write, clone, compare and exchange an instance passed as object and cast to
 * its own type. Read builds a new instance from named child nodes of an IDataReader, and Write
 * emits the same names in the same order to an IDataWriter, with each list written as a counted
 * group of items closed by Finish. Clone fills a supplied target or a new instance, copying
 * scalars and strings directly and sending nested model values through the TypeInfo objects of
 * CoreModelFormatter, MonsterModelFormatter or InventoryModelFormatter. ObjectEquals and Exchange
 * visit the same fields: the first compares them in order, and the second replaces each one with
 * whatever the IExchange returns.
 */
using System;
using System.Collections.Generic;
using Melvitor;


namespace ZalreRen.Models.CoreModels
{
    #region Classes

    /// <summary>
    /// Pairs a GameOverType with a list of player characters; Read, Write, Clone, ObjectEquals and
    /// Exchange all handle Characters before Type, which is the reverse of the field order here.
    /// </summary>
    public class GameOverNotify
    {
		public GameOverType Type;
		/// <summary>
		/// Starts as an empty list so Read and Clone can append to it straight away; ObjectEquals
		/// reads Count without a null check, so it expects both instances to hold a list.
		/// </summary>
		public List<PlayerCharacterItem> Characters = new List<PlayerCharacterItem>();

		///---------------Read/Write/Clone/Equals/Exchange------------------

		public static object ReadGameOverNotify(IDataReader reader)
		{
			// A fresh instance supplies the empty list that the loop below appends to, so the
			// result never carries entries from an earlier read.
			GameOverNotify v = new GameOverNotify();

			// Each child under "Characters" is decoded by PlayerCharacterItemTypeInfo and cast
			// back; a group with zero children leaves the list empty.
			foreach(var child in reader.Nodes("Characters"))
			{v.Characters.Add((CoreModels.PlayerCharacterItem)CoreModelFormatter.PlayerCharacterItemTypeInfo.Read(child));}
			// ReadEnum is given the enum's Type and returns object, which is cast back to
			// GameOverType.
			v.Type = (GameOverType)ObjectType.ReadEnum(reader.Node("Type"), typeof(GameOverType));

			return v;
		}
		public static void WriteGameOverNotify(IDataWriter writer, object value)
		{
			var v = (GameOverNotify)value;

			// A null value writes nothing at all, neither the Characters group nor the Type node.
			if(v == null)
			{
				return;
			}

			// A null list is written exactly like an empty one, as a group declared with zero
			// items, so after a round trip the reader produces an empty list rather than null.
			if(v.Characters != null)
			{
				// The item count is declared before any item is written, then each element gets
				// its own Item() slot and Finish closes the group. For example, three characters
				// give Nodes("Characters", 3), three Item() calls and one Finish.
				var childrenWriter = writer.Nodes("Characters", v.Characters.Count);
				foreach(var item in v.Characters)
				{
					CoreModelFormatter.PlayerCharacterItemTypeInfo.Write(childrenWriter.Item(), item);
				}
				childrenWriter.Finish();
			}
			else
			{
				writer.Nodes("Characters", 0).Finish();
			}
			ObjectType.WriteEnum(writer.Node("Type"), v.Type);
		}
		public static object CloneGameOverNotify(object source, object target, bool autoNew)
		{
			// With no source, autoNew decides between a default instance and null; any target
			// passed in is neither changed nor returned in this case.
			if(source == null)
			{
				if(autoNew)
				{return new GameOverNotify();}
				else
				{return null;}
			}

			var src = (GameOverNotify)source;
			// A supplied target is overwritten in place and returned, so code holding that
			// reference sees the copied values.
			var dest = target != null ? (GameOverNotify)target : new GameOverNotify();

			// Clearing first means only the source's elements remain. A target holding 2
			// characters, cloned from a source with 3, ends with 3 rather than 5.
			dest.Characters.Clear();
			foreach(var sitem in src.Characters)
			{dest.Characters.Add((CoreModels.PlayerCharacterItem)CoreModelFormatter.PlayerCharacterItemTypeInfo.Clone(sitem, null, autoNew));}
			dest.Type = src.Type;

			return dest;
		}
		public static bool ObjectEqualsGameOverNotify(object obj1, object obj2)
		{
			var o1 = (GameOverNotify)obj1;
			var o2 = (GameOverNotify)obj2;

			// Two nulls count as equal and a single null counts as unequal, so the field checks
			// below only run when both instances exist.
			if(o1 == null && o2 == null)
			{
				return true;
			}
			else if(o1 == null || o2 == null)
			{
				return false;
			}

			// Comparing counts first keeps the index loop inside both lists. Elements are then
			// matched by position, so the same characters in a different order make the objects
			// unequal.
			if(o1.Characters.Count != o2.Characters.Count){ return false;}
			for(int i=0; i<o1.Characters.Count; i++)
			{
			if(!CoreModelFormatter.PlayerCharacterItemTypeInfo.ObjectEquals(o1.Characters[i], o2.Characters[i])){ return false;}
			}
			if(o1.Type != o2.Type){ return false;}

			return true;
		}
		public static void ExchangeGameOverNotify(object obj, IExchange ex)
		{
			var v = (GameOverNotify)obj;

			// A null object is returned from unchanged, and the IExchange is not called.
			if(v == null)
			{
				return;
			}

                        // Each field is passed to ex.Exchange under its node name together with
                        // its current value, and the returned object replaces the field after a
                        // cast to the field's declared type.
                        v.Characters = (List<ZalreRen.Models.CoreModels.PlayerCharacterItem>)ex.Exchange("Characters", v.Characters);
                        v.Type = (GameOverType)ex.Exchange("Type", v.Type);
		}
    }
    /// <summary>
    /// Holds two strings, and every routine below handles Name before Desc.
    /// </summary>
    public class GameStatusCodeInfo
    {
		public string Name;
		public string Desc;

		///---------------Read/Write/Clone/Equals/Exchange------------------

		public static object ReadGameStatusCodeInfo(IDataReader reader)
		{
			GameStatusCodeInfo v = new GameStatusCodeInfo();

			v.Name = ObjectType.ReadString(reader.Node("Name"));
			v.Desc = ObjectType.ReadString(reader.Node("Desc"));

			return v;
		}
		public static void WriteGameStatusCodeInfo(IDataWriter writer, object value)
		{
			var v = (GameStatusCodeInfo)value;

			if(v == null)
			{
				return;
			}

			ObjectType.WriteString(writer.Node("Name"), v.Name);
			ObjectType.WriteString(writer.Node("Desc"), v.Desc);
		}
		public static object CloneGameStatusCodeInfo(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{return new GameStatusCodeInfo();}
				else
				{return null;}
			}

			var src = (GameStatusCodeInfo)source;
			var dest = target != null ? (GameStatusCodeInfo)target : new GameStatusCodeInfo();

			// Strings are immutable, so copying the references is enough to make dest independent
			// of src.
			dest.Name = src.Name;
			dest.Desc = src.Desc;

			return dest;
		}
		public static bool ObjectEqualsGameStatusCodeInfo(object obj1, object obj2)
		{
			var o1 = (GameStatusCodeInfo)obj1;
			var o2 = (GameStatusCodeInfo)obj2;

			if(o1 == null && o2 == null)
			{
				return true;
			}
			else if(o1 == null || o2 == null)
			{
				return false;
			}

			// The string != operator compares contents ordinally rather than references, so two
			// separately read but identical names count as equal.
			if(o1.Name != o2.Name){ return false;}
			if(o1.Desc != o2.Desc){ return false;}

			return true;
		}
		public static void ExchangeGameStatusCodeInfo(object obj, IExchange ex)
		{
			var v = (GameStatusCodeInfo)obj;

			if(v == null)
			{
				return;
			}

                        v.Name = (string)ex.Exchange("Name", v.Name);
                        v.Desc = (string)ex.Exchange("Desc", v.Desc);
		}
    }
    /// <summary>
    /// Wraps a single GameStatusCode value, which is stored under the node name "ErrorCode".
    /// </summary>
    public class GameStatusCodeNotify
    {
		public GameStatusCode ErrorCode;

		///---------------Read/Write/Clone/Equals/Exchange------------------

		public static object ReadGameStatusCodeNotify(IDataReader reader)
		{
			GameStatusCodeNotify v = new GameStatusCodeNotify();

			// The enum is read through ReadEnum with its Type and then cast back, the same way as
			// GameOverNotify's Type.
			v.ErrorCode = (GameStatusCode)ObjectType.ReadEnum(reader.Node("ErrorCode"), typeof(GameStatusCode));

			return v;
		}
		public static void WriteGameStatusCodeNotify(IDataWriter writer, object value)
		{
			var v = (GameStatusCodeNotify)value;

			if(v == null)
			{
				return;
			}

			ObjectType.WriteEnum(writer.Node("ErrorCode"), v.ErrorCode);
		}
		public static object CloneGameStatusCodeNotify(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{return new GameStatusCodeNotify();}
				else
				{return null;}
			}

			var src = (GameStatusCodeNotify)source;
			var dest = target != null ? (GameStatusCodeNotify)target : new GameStatusCodeNotify();

			dest.ErrorCode = src.ErrorCode;

			return dest;
		}
		public static bool ObjectEqualsGameStatusCodeNotify(object obj1, object obj2)
		{
			var o1 = (GameStatusCodeNotify)obj1;
			var o2 = (GameStatusCodeNotify)obj2;

			if(o1 == null && o2 == null)
			{
				return true;
			}
			else if(o1 == null || o2 == null)
			{
				return false;
			}

			if(o1.ErrorCode != o2.ErrorCode){ return false;}

			return true;
		}
		public static void ExchangeGameStatusCodeNotify(object obj, IExchange ex)
		{
			var v = (GameStatusCodeNotify)obj;

			if(v == null)
			{
				return;
			}

                        // The object returned by Exchange is unboxed to GameStatusCode, so if it
                        // is not a boxed GameStatusCode the cast throws InvalidCastException.
                        v.ErrorCode = (GameStatusCode)ex.Exchange("ErrorCode", v.ErrorCode);
		}
    }
    /// <summary>
    /// Holds a plain list of strings under "Characters"; it has the same shape and the same
    /// routines as GenCharactersInfo below.
    /// </summary>
    public class GenCharacters
    {
		public List<string> Characters = new List<string>();

		///---------------Read/Write/Clone/Equals/Exchange------------------

		public static object ReadGenCharacters(IDataReader reader)
		{
			GenCharacters v = new GenCharacters();

			// Each child node is read as one string and appended in order, so element order
			// follows the order of the nodes.
			foreach(var child in reader.Nodes("Characters"))
			{v.Characters.Add(ObjectType.ReadString(child));}

			return v;
		}
		public static void WriteGenCharacters(IDataWriter writer, object value)
		{
			var v = (GenCharacters)value;

			if(v == null)
			{
				return;
			}

			// As in the other writers, a null list becomes a group declared with zero items.
			if(v.Characters != null)
			{
				var childrenWriter = writer.Nodes("Characters", v.Characters.Count);
				foreach(var item in v.Characters)
				{
					ObjectType.WriteString(childrenWriter.Item(), item);
				}
				childrenWriter.Finish();
			}
			else
			{
				writer.Nodes("Characters", 0).Finish();
			}
		}
		public static object CloneGenCharacters(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{return new GenCharacters();}
				else
				{return null;}
			}

			var src = (GenCharacters)source;
			var dest = target != null ? (GenCharacters)target : new GenCharacters();

			// Clearing and re-adding keeps dest's own list object while copying the string
			// references. Later adds or removes on the source list therefore do not reach dest.
			dest.Characters.Clear();
			foreach(var sitem in src.Characters)
			{dest.Characters.Add(sitem);}

			return dest;
		}
		public static bool ObjectEqualsGenCharacters(object obj1, object obj2)
		{
			var o1 = (GenCharacters)obj1;
			var o2 = (GenCharacters)obj2;

			if(o1 == null && o2 == null)
			{
				return true;
			}
			else if(o1 == null || o2 == null)
			{
				return false;
			}

			if(o1.Characters.Count != o2.Characters.Count){ return false;}
			for(int i=0; i<o1.Characters.Count; i++)
			{
			// Strings are compared by content at each index, so ["a","b"] and ["b","a"] are
			// unequal.
			if(o1.Characters[i] != o2.Characters[i]){ return false;}
			}

			return true;
		}
		public static void ExchangeGenCharacters(object obj, IExchange ex)
		{
			var v = (GenCharacters)obj;

			if(v == null)
			{
				return;
			}

                        // The list returned by Exchange replaces the field itself, so the instance
                        // may end up holding a list object supplied by the exchange.
                        v.Characters = (List<string>)ex.Exchange("Characters", v.Characters);
		}
    }
    /// <summary>
    /// Same layout as GenCharacters: a list of strings stored under the node name "Characters".
    /// </summary>
    public class GenCharactersInfo
    {
		public List<string> Characters = new List<string>();

		///---------------Read/Write/Clone/Equals/Exchange------------------

		public static object ReadGenCharactersInfo(IDataReader reader)
		{
			GenCharactersInfo v = new GenCharactersInfo();

			foreach(var child in reader.Nodes("Characters"))
			{v.Characters.Add(ObjectType.ReadString(child));}

			return v;
		}
		public static void WriteGenCharactersInfo(IDataWriter writer, object value)
		{
			var v = (GenCharactersInfo)value;

			if(v == null)
			{
				return;
			}

			if(v.Characters != null)
			{
				var childrenWriter = writer.Nodes("Characters", v.Characters.Count);
				foreach(var item in v.Characters)
				{
					ObjectType.WriteString(childrenWriter.Item(), item);
				}
				childrenWriter.Finish();
			}
			else
			{
				writer.Nodes("Characters", 0).Finish();
			}
		}
		public static object CloneGenCharactersInfo(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{return new GenCharactersInfo();}
				else
				{return null;}
			}

			var src = (GenCharactersInfo)source;
			var dest = target != null ? (GenCharactersInfo)target : new GenCharactersInfo();

			dest.Characters.Clear();
			// Copies string references into dest's own cleared list, so the two instances do not
			// share a list.
			foreach(var sitem in src.Characters)
			{dest.Characters.Add(sitem);}

			return dest;
		}
		public static bool ObjectEqualsGenCharactersInfo(object obj1, object obj2)
		{
			var o1 = (GenCharactersInfo)obj1;
			var o2 = (GenCharactersInfo)obj2;

			if(o1 == null && o2 == null)
			{
				return true;
			}
			else if(o1 == null || o2 == null)
			{
				return false;
			}

			if(o1.Characters.Count != o2.Characters.Count){ return false;}
			for(int i=0; i<o1.Characters.Count; i++)
			{
			if(o1.Characters[i] != o2.Characters[i]){ return false;}
			}

			return true;
		}
		public static void ExchangeGenCharactersInfo(object obj, IExchange ex)
		{
			var v = (GenCharactersInfo)obj;

			if(v == null)
			{
				return;
			}

                        v.Characters = (List<string>)ex.Exchange("Characters", v.Characters);
		}
    }
    /// <summary>
    /// Has no fields. Read returns a new instance without touching the reader, Write emits nothing,
    /// and ObjectEquals returns true for any two non-null instances.
    /// </summary>
    public class GenCharactersInfoResult
    {
		///---------------Read/Write/Clone/Equals/Exchange------------------

		public static object ReadGenCharactersInfoResult(IDataReader reader)
		{
			GenCharactersInfoResult v = new GenCharactersInfoResult();

			return v;
		}
		public static void WriteGenCharactersInfoResult(IDataWriter writer, object value)
		{
			var v = (GenCharactersInfoResult)value;

			if(v == null)
			{
				return;
			}

		}
		public static object CloneGenCharactersInfoResult(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{return new GenCharactersInfoResult();}
				else
				{return null;}
			}

			var src = (GenCharactersInfoResult)source;
			// With nothing to copy, Clone returns the supplied target unchanged or a new instance.
			var dest = target != null ? (GenCharactersInfoResult)target : new GenCharactersInfoResult();

			return dest;
		}
		public static bool ObjectEqualsGenCharactersInfoResult(object obj1, object obj2)
		{
			var o1 = (GenCharactersInfoResult)obj1;
			var o2 = (GenCharactersInfoResult)obj2;

			if(o1 == null && o2 == null)
			{
				return true;
			}
			else if(o1 == null || o2 == null)
			{
				return false;
			}

			return true;
		}
		public static void ExchangeGenCharactersInfoResult(object obj, IExchange ex)
		{
			var v = (GenCharactersInfoResult)obj;

			if(v == null)
			{
				return;
			}

		}
    }
    /// <summary>
    /// Also has no fields and follows the same empty pattern: no nodes are read or written, and any
    /// two non-null instances compare equal.
    /// </summary>
    public class GenCharactersResult
    {
		///---------------Read/Write/Clone/Equals/Exchange------------------

		public static object ReadGenCharactersResult(IDataReader reader)
		{
			GenCharactersResult v = new GenCharactersResult();

			return v;
		}
		public static void WriteGenCharactersResult(IDataWriter writer, object value)
		{
			var v = (GenCharactersResult)value;

			if(v == null)
			{
				return;
			}

		}
		public static object CloneGenCharactersResult(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{return new GenCharactersResult();}
				else
				{return null;}
			}

			var src = (GenCharactersResult)source;
			var dest = target != null ? (GenCharactersResult)target : new GenCharactersResult();

			return dest;
		}
		public static bool ObjectEqualsGenCharactersResult(object obj1, object obj2)
		{
			var o1 = (GenCharactersResult)obj1;
			var o2 = (GenCharactersResult)obj2;

			if(o1 == null && o2 == null)
			{
				return true;
			}
			else if(o1 == null || o2 == null)
			{
				return false;
			}

			return true;
		}
		public static void ExchangeGenCharactersResult(object obj, IExchange ex)
		{
			var v = (GenCharactersResult)obj;

			if(v == null)
			{
				return;
			}

		}
    }
    /// <summary>
    /// Carries no fields, so all five routines reduce to the null handling and the creation or
    /// reuse of an instance.
    /// </summary>
    public class GenHandBooks
    {
		///---------------Read/Write/Clone/Equals/Exchange------------------

		public static object ReadGenHandBooks(IDataReader reader)
		{
			GenHandBooks v = new GenHandBooks();

			return v;
		}
		public static void WriteGenHandBooks(IDataWriter writer, object value)
		{
			var v = (GenHandBooks)value;

			if(v == null)
			{
				return;
			}

		}
		public static object CloneGenHandBooks(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{return new GenHandBooks();}
				else
				{return null;}
			}

			var src = (GenHandBooks)source;
			var dest = target != null ? (GenHandBooks)target : new GenHandBooks();

			return dest;
		}
		public static bool ObjectEqualsGenHandBooks(object obj1, object obj2)
		{
			var o1 = (GenHandBooks)obj1;
			var o2 = (GenHandBooks)obj2;

			if(o1 == null && o2 == null)
			{
				return true;
			}
			else if(o1 == null || o2 == null)
			{
				return false;
			}

			return true;
		}
		public static void ExchangeGenHandBooks(object obj, IExchange ex)
		{
			var v = (GenHandBooks)obj;

			if(v == null)
			{
				return;
			}

		}
    }
    /// <summary>
    /// Holds one nested PlayerHandBook, stored as a single node named "HandBookInfo" instead of a
    /// list group.
    /// </summary>
    public class GenHandBooksResult
    {
		public PlayerHandBook HandBookInfo;

		///---------------Read/Write/Clone/Equals/Exchange------------------

		public static object ReadGenHandBooksResult(IDataReader reader)
		{
			GenHandBooksResult v = new GenHandBooksResult();

			// The node is decoded by PlayerHandBookTypeInfo rather than by an ObjectType primitive
			// reader, and the result is cast to PlayerHandBook.
			v.HandBookInfo = (ZalreRen.Models.CoreModels.PlayerHandBook)CoreModelFormatter.PlayerHandBookTypeInfo.Read(reader.Node("HandBookInfo"));

			return v;
		}
		public static void WriteGenHandBooksResult(IDataWriter writer, object value)
		{
			var v = (GenHandBooksResult)value;

			if(v == null)
			{
				return;
			}

			// The nested value is written into its own "HandBookInfo" node, and whatever
			// PlayerHandBookTypeInfo.Write does with a null value applies here.
			CoreModelFormatter.PlayerHandBookTypeInfo.Write(writer.Node("HandBookInfo"), v.HandBookInfo);
		}
		public static object CloneGenHandBooksResult(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{return new GenHandBooksResult();}
				else
				{return null;}
			}

			var src = (GenHandBooksResult)source;
			var dest = target != null ? (GenHandBooksResult)target : new GenHandBooksResult();

			// The handbook is cloned through PlayerHandBookTypeInfo with a null target rather than
			// shared by reference with src, and autoNew is passed on with it.
			dest.HandBookInfo = (ZalreRen.Models.CoreModels.PlayerHandBook)CoreModelFormatter.PlayerHandBookTypeInfo.Clone(src.HandBookInfo, null, autoNew);

			return dest;
		}
		public static bool ObjectEqualsGenHandBooksResult(object obj1, object obj2)
		{
			var o1 = (GenHandBooksResult)obj1;
			var o2 = (GenHandBooksResult)obj2;

			if(o1 == null && o2 == null)
			{
				return true;
			}
			else if(o1 == null || o2 == null)
			{
				return false;
			}

			// Equality of the nested value, including the case where either side is null, is
			// decided entirely by PlayerHandBookTypeInfo.ObjectEquals.
			if(!CoreModelFormatter.PlayerHandBookTypeInfo.ObjectEquals(o1.HandBookInfo, o2.HandBookInfo)){ return false;}

			return true;
		}
		public static void ExchangeGenHandBooksResult(object obj, IExchange ex)
		{
			var v = (GenHandBooksResult)obj;

			if(v == null)
			{
				return;
			}

                        v.HandBookInfo = (ZalreRen.Models.CoreModels.PlayerHandBook)ex.Exchange("HandBookInfo", v.HandBookInfo);
		}
    }
    /// <summary>
    /// Carries no fields; Read, Write, Clone, ObjectEquals and Exchange only deal with instance
    /// creation and null checks.
    /// </summary>
    public class GenMonsterLogbook
    {
		///---------------Read/Write/Clone/Equals/Exchange------------------

		public static object ReadGenMonsterLogbook(IDataReader reader)
		{
			GenMonsterLogbook v = new GenMonsterLogbook();

			return v;
		}
		public static void WriteGenMonsterLogbook(IDataWriter writer, object value)
		{
			var v = (GenMonsterLogbook)value;

			if(v == null)
			{
				return;
			}

		}
		public static object CloneGenMonsterLogbook(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{return new GenMonsterLogbook();}
				else
				{return null;}
			}

			var src = (GenMonsterLogbook)source;
			var dest = target != null ? (GenMonsterLogbook)target : new GenMonsterLogbook();

			return dest;
		}
		public static bool ObjectEqualsGenMonsterLogbook(object obj1, object obj2)
		{
			var o1 = (GenMonsterLogbook)obj1;
			var o2 = (GenMonsterLogbook)obj2;

			if(o1 == null && o2 == null)
			{
				return true;
			}
			else if(o1 == null || o2 == null)
			{
				return false;
			}

			return true;
		}
		public static void ExchangeGenMonsterLogbook(object obj, IExchange ex)
		{
			var v = (GenMonsterLogbook)obj;

			if(v == null)
			{
				return;
			}

		}
    }
    /// <summary>
    /// Holds a list of PlayerMonsterLogbookItem from the MonsterModel namespace, so every element
    /// is handled through MonsterModelFormatter's TypeInfo rather than CoreModelFormatter's.
    /// </summary>
    public class GenMonsterLogbookResult
    {
		public List<ZalreRen.Models.MonsterModel.PlayerMonsterLogbookItem> MonsterLogbook = new List<ZalreRen.Models.MonsterModel.PlayerMonsterLogbookItem>();

		///---------------Read/Write/Clone/Equals/Exchange------------------

		public static object ReadGenMonsterLogbookResult(IDataReader reader)
		{
			GenMonsterLogbookResult v = new GenMonsterLogbookResult();

			// Each child under "MonsterLogbook" is decoded by PlayerMonsterLogbookItemTypeInfo and
			// appended in node order.
			foreach(var child in reader.Nodes("MonsterLogbook"))
			{v.MonsterLogbook.Add((ZalreRen.Models.MonsterModel.PlayerMonsterLogbookItem)ZalreRen.Models.MonsterModel.MonsterModelFormatter.PlayerMonsterLogbookItemTypeInfo.Read(child));}

			return v;
		}
		public static void WriteGenMonsterLogbookResult(IDataWriter writer, object value)
		{
			var v = (GenMonsterLogbookResult)value;

			if(v == null)
			{
				return;
			}

			if(v.MonsterLogbook != null)
			{
				// The group is declared with the list's count and filled with one Item() per entry
				// before Finish; a null list falls through to a zero-item group.
				var childrenWriter = writer.Nodes("MonsterLogbook", v.MonsterLogbook.Count);
				foreach(var item in v.MonsterLogbook)
				{
					ZalreRen.Models.MonsterModel.MonsterModelFormatter.PlayerMonsterLogbookItemTypeInfo.Write(childrenWriter.Item(), item);
				}
				childrenWriter.Finish();
			}
			else
			{
				writer.Nodes("MonsterLogbook", 0).Finish();
			}
		}
		public static object CloneGenMonsterLogbookResult(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{return new GenMonsterLogbookResult();}
				else
				{return null;}
			}

			var src = (GenMonsterLogbookResult)source;
			var dest = target != null ? (GenMonsterLogbookResult)target : new GenMonsterLogbookResult();

			// The list is cleared before the cloned entries are appended, so a reused target keeps
			// none of its old logbook entries.
			dest.MonsterLogbook.Clear();
			foreach(var sitem in src.MonsterLogbook)
			{dest.MonsterLogbook.Add((ZalreRen.Models.MonsterModel.PlayerMonsterLogbookItem)ZalreRen.Models.MonsterModel.MonsterModelFormatter.PlayerMonsterLogbookItemTypeInfo.Clone(sitem, null, autoNew));}

			return dest;
		}
		public static bool ObjectEqualsGenMonsterLogbookResult(object obj1, object obj2)
		{
			var o1 = (GenMonsterLogbookResult)obj1;
			var o2 = (GenMonsterLogbookResult)obj2;

			if(o1 == null && o2 == null)
			{
				return true;
			}
			else if(o1 == null || o2 == null)
			{
				return false;
			}

			// Logbooks of different lengths are unequal without any element check; otherwise the
			// entries are compared pairwise by index through the MonsterModel TypeInfo.
			if(o1.MonsterLogbook.Count != o2.MonsterLogbook.Count){ return false;}
			for(int i=0; i<o1.MonsterLogbook.Count; i++)
			{
			if(!ZalreRen.Models.MonsterModel.MonsterModelFormatter.PlayerMonsterLogbookItemTypeInfo.ObjectEquals(o1.MonsterLogbook[i], o2.MonsterLogbook[i])){ return false;}
			}

			return true;
		}
		public static void ExchangeGenMonsterLogbookResult(object obj, IExchange ex)
		{
			var v = (GenMonsterLogbookResult)obj;

			if(v == null)
			{
				return;
			}

                        v.MonsterLogbook = (List<ZalreRen.Models.MonsterModel.PlayerMonsterLogbookItem>)ex.Exchange("MonsterLogbook", v.MonsterLogbook);
		}
    }
    /// <summary>
    /// Carries no fields; any two non-null instances are equal, and reading or writing moves no
    /// data.
    /// </summary>
    public class GetActivityValendarResult
    {
		///---------------Read/Write/Clone/Equals/Exchange------------------

		public static object ReadGetActivityValendarResult(IDataReader reader)
		{
			GetActivityValendarResult v = new GetActivityValendarResult();

			return v;
		}
		public static void WriteGetActivityValendarResult(IDataWriter writer, object value)
		{
			var v = (GetActivityValendarResult)value;

			if(v == null)
			{
				return;
			}

		}
		public static object CloneGetActivityValendarResult(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{return new GetActivityValendarResult();}
				else
				{return null;}
			}

			var src = (GetActivityValendarResult)source;
			var dest = target != null ? (GetActivityValendarResult)target : new GetActivityValendarResult();

			return dest;
		}
		public static bool ObjectEqualsGetActivityValendarResult(object obj1, object obj2)
		{
			var o1 = (GetActivityValendarResult)obj1;
			var o2 = (GetActivityValendarResult)obj2;

			if(o1 == null && o2 == null)
			{
				return true;
			}
			else if(o1 == null || o2 == null)
			{
				return false;
			}

			return true;
		}
		public static void ExchangeGetActivityValendarResult(object obj, IExchange ex)
		{
			var v = (GetActivityValendarResult)obj;

			if(v == null)
			{
				return;
			}

		}
    }
    /// <summary>
    /// Carries no fields and follows the same empty pattern as the other field-less classes in this
    /// file.
    /// </summary>
    public class GetAllItems
    {
		///---------------Read/Write/Clone/Equals/Exchange------------------

		public static object ReadGetAllItems(IDataReader reader)
		{
			GetAllItems v = new GetAllItems();

			return v;
		}
		public static void WriteGetAllItems(IDataWriter writer, object value)
		{
			var v = (GetAllItems)value;

			if(v == null)
			{
				return;
			}

		}
		public static object CloneGetAllItems(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{return new GetAllItems();}
				else
				{return null;}
			}

			var src = (GetAllItems)source;
			var dest = target != null ? (GetAllItems)target : new GetAllItems();

			return dest;
		}
		public static bool ObjectEqualsGetAllItems(object obj1, object obj2)
		{
			var o1 = (GetAllItems)obj1;
			var o2 = (GetAllItems)obj2;

			if(o1 == null && o2 == null)
			{
				return true;
			}
			else if(o1 == null || o2 == null)
			{
				return false;
			}

			return true;
		}
		public static void ExchangeGetAllItems(object obj, IExchange ex)
		{
			var v = (GetAllItems)obj;

			if(v == null)
			{
				return;
			}

		}
    }
    /// <summary>
    /// Holds the player's inventory items, two integer limits and a list of string ids. Every
    /// routine handles items, MaxInventorySlot, InventoryExtensionMax and InventoryExtensionItemIds
    /// in that order, which differs from the field order here.
    /// </summary>
    public class GetAllItemsResult
    {
		public int MaxInventorySlot;
		public int InventoryExtensionMax;
		/// <summary>
		/// The node name "items" is a separate string literal in Read, Write and Exchange, so
		/// renaming this field leaves the stored node name as it is.
		/// </summary>
		public List<ZalreRen.Models.InventoryModels.PlayerInventoryItem> items = new List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>();
		public List<string> InventoryExtensionItemIds = new List<string>();

		///---------------Read/Write/Clone/Equals/Exchange------------------

		public static object ReadGetAllItemsResult(IDataReader reader)
		{
			GetAllItemsResult v = new GetAllItemsResult();

			// Each inventory entry is decoded by InventoryModelFormatter's
			// PlayerInventoryItemTypeInfo and appended in node order.
			foreach(var child in reader.Nodes("items"))
			{v.items.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(child));}
			// The two limits are read as 32-bit integers from their own single nodes.
			v.MaxInventorySlot = ObjectType.ReadInt32(reader.Node("MaxInventorySlot"));
			v.InventoryExtensionMax = ObjectType.ReadInt32(reader.Node("InventoryExtensionMax"));
			foreach(var child in reader.Nodes("InventoryExtensionItemIds"))
			{v.InventoryExtensionItemIds.Add(ObjectType.ReadString(child));}

			return v;
		}
		public static void WriteGetAllItemsResult(IDataWriter writer, object value)
		{
			var v = (GetAllItemsResult)value;

			if(v == null)
			{
				return;
			}

			// Each list is null-checked on its own, while the two integers are always written, so
			// a null items list still produces a zero-item group followed by both limits.
			if(v.items != null)
			{
				var childrenWriter = writer.Nodes("items", v.items.Count);
				foreach(var item in v.items)
				{
					ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(childrenWriter.Item(), item);
				}
				childrenWriter.Finish();
			}
			else
			{
				writer.Nodes("items", 0).Finish();
			}
			ObjectType.WriteInt32(writer.Node("MaxInventorySlot"), v.MaxInventorySlot);
			ObjectType.WriteInt32(writer.Node("InventoryExtensionMax"), v.InventoryExtensionMax);
			// A null id list is written as a group with zero items, the same way as items above.
			if(v.InventoryExtensionItemIds != null)
			{
				var childrenWriter = writer.Nodes("InventoryExtensionItemIds", v.InventoryExtensionItemIds.Count);
				foreach(var item in v.InventoryExtensionItemIds)
				{
					ObjectType.WriteString(childrenWriter.Item(), item);
				}
				childrenWriter.Finish();
			}
			else
			{
				writer.Nodes("InventoryExtensionItemIds", 0).Finish();
			}
		}
		public static object CloneGetAllItemsResult(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{return new GetAllItemsResult();}
				else
				{return null;}
			}

			var src = (GetAllItemsResult)source;
			var dest = target != null ? (GetAllItemsResult)target : new GetAllItemsResult();

			// Inventory entries are cloned one by one through the inventory TypeInfo with a null
			// target, so dest's items are not the source's objects.
			dest.items.Clear();
			foreach(var sitem in src.items)
			{dest.items.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(sitem, null, autoNew));}
			dest.MaxInventorySlot = src.MaxInventorySlot;
			dest.InventoryExtensionMax = src.InventoryExtensionMax;
			// The ids are plain strings, so their references are copied into dest's own cleared
			// list.
			dest.InventoryExtensionItemIds.Clear();
			foreach(var sitem in src.InventoryExtensionItemIds)
			{dest.InventoryExtensionItemIds.Add(sitem);}

			return dest;
		}
		public static bool ObjectEqualsGetAllItemsResult(object obj1, object obj2)
		{
			var o1 = (GetAllItemsResult)obj1;
			var o2 = (GetAllItemsResult)obj2;

			if(o1 == null && o2 == null)
			{
				return true;
			}
			else if(o1 == null || o2 == null)
			{
				return false;
			}

			// Checks stop at the first difference. For example, equal items with MaxInventorySlot
			// 40 against 50 return false before the id lists are looked at.
			if(o1.items.Count != o2.items.Count){ return false;}
			for(int i=0; i<o1.items.Count; i++)
			{
			if(!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(o1.items[i], o2.items[i])){ return false;}
			}
			if(o1.MaxInventorySlot != o2.MaxInventorySlot){ return false;}
			if(o1.InventoryExtensionMax != o2.InventoryExtensionMax){ return false;}
			if(o1.InventoryExtensionItemIds.Count != o2.InventoryExtensionItemIds.Count){ return false;}
			for(int i=0; i<o1.InventoryExtensionItemIds.Count; i++)
			{
			if(o1.InventoryExtensionItemIds[i] != o2.InventoryExtensionItemIds[i]){ return false;}
			}

			return true;
		}
		public static void ExchangeGetAllItemsResult(object obj, IExchange ex)
		{
			var v = (GetAllItemsResult)obj;

			if(v == null)
			{
				return;
			}

                        v.items = (List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange("items", v.items);
                        // The boxed result of Exchange is unboxed with (int), so it must be a
                        // boxed int or the cast throws InvalidCastException.
                        v.MaxInventorySlot = (int)ex.Exchange("MaxInventorySlot", v.MaxInventorySlot);
                        v.InventoryExtensionMax = (int)ex.Exchange("InventoryExtensionMax", v.InventoryExtensionMax);
                        v.InventoryExtensionItemIds = (List<string>)ex.Exchange("InventoryExtensionItemIds", v.InventoryExtensionItemIds);
		}
    }
    #endregion
}
