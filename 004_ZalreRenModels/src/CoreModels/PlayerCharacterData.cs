/*
 * Holds an Id and a list of PlayerCharacterItem entries.
 * CoreModelFormatter.PlayerCharacterItemTypeInfo handles every per-entry read, write, clone and
 * comparison. Write always emits a Characters array node with its count and closes it with Finish.
 * Clone rebuilds the target's list from deep copies. Equality checks Id, then count, then each
 * entry in order.
 */
using System;
using System.Collections.Generic;
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
	public class PlayerCharacterData
	{
		public long Id = 0;
		public List<PlayerCharacterItem> Characters = new List<PlayerCharacterItem>();

		public static object ReadPlayerCharacterData(IDataReader reader)
		{
			var target_ = new PlayerCharacterData();
			target_.Id = ObjectType.ReadInt64(reader.Node("Id"));
			// Read entries are appended to the list created by the field initializer, in node
			// order.
			foreach (var aNode in reader.Nodes("Characters"))
				target_.Characters.Add((PlayerCharacterItem)CoreModelFormatter.PlayerCharacterItemTypeInfo.Read(aNode));

			return target_;
		}
		public static void WritePlayerCharacterData(IDataWriter writer, object value)
		{
			var val_ = (PlayerCharacterData)value;
			if (val_ == null)
			{
				return;
			}

			ObjectType.WriteInt64(writer.Node("Id"), val_.Id);
			if (val_.Characters != null)
			{
				// The array node is opened with its element count, takes one Item per character,
				// and is closed by Finish.
				var array_ = writer.Nodes("Characters", val_.Characters.Count);
				foreach (var aItem in val_.Characters)
					CoreModelFormatter.PlayerCharacterItemTypeInfo.Write(array_.Item(), aItem);
				array_.Finish();
			}
			else
			{
				// A null list is written as a zero-length array, so it reads back as an empty
				// list.
				writer.Nodes("Characters", 0).Finish();
			}
		}

		public static object ClonePlayerCharacterData(object source, object target, bool autoNew)
		{
			if (source == null) 
				return autoNew ? new PlayerCharacterData() : null;

			var source_ = (PlayerCharacterData)source;
			var target_ = target != null ? (PlayerCharacterData)target : new PlayerCharacterData();

			target_.Id = source_.Id;
			// The target's old entries are dropped first, so a reused target holds exactly the
			// source's characters.
			target_.Characters.Clear();
			foreach (var aItem in source_.Characters)
			    target_.Characters.Add((PlayerCharacterItem)CoreModelFormatter.PlayerCharacterItemTypeInfo.Clone(aItem, null, autoNew));

			return target_;
		}
		public static bool ObjectEqualsPlayerCharacterData(object obj1, object obj2)
		{
			PlayerCharacterData val1_ = (PlayerCharacterData)obj1;
			PlayerCharacterData val2_ = (PlayerCharacterData)obj2;

			if (val1_ == null && val2_ == null)
			{
				return true;
			}
			if (val1_ == null || val2_ == null)
			{
				return false;
			}

			if (!(val1_.Id == val2_.Id)) return false;
			// A count mismatch fails fast. Otherwise entries are compared pairwise by position, so
			// reordered lists are unequal.
			if (!(val1_.Characters.Count == val2_.Characters.Count)) return false;
			for (int i = 0; i < val1_.Characters.Count; i++)
			{
				if (!CoreModelFormatter.PlayerCharacterItemTypeInfo.ObjectEquals(val1_.Characters[i], val2_.Characters[i])) return false;
			}

			return true;
		}

		public static void ExchangePlayerCharacterData(object obj, IExchange ex)
		{
			var obj_ = (PlayerCharacterData)obj;
			if (obj_ == null)
			{
				return;
			}

			obj_.Id = (long)ex.Exchange("Id", obj_.Id);
			// Exchange can return another list instance, which then replaces the field.
			obj_.Characters = (List<PlayerCharacterItem>)ex.Exchange("Characters", obj_.Characters);
		}
	}
}
