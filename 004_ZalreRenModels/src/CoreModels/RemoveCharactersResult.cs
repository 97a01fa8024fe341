/*
 * Bundles three string lists (player characters, assist player characters and on-battle roles) and
 * moves them through the Melvitor read, write, clone, equality and exchange routines. Every
 * routine handles the lists in the same order: PlayerCharacters, then AssistPlayerCharacters, then
 * OnBattleRoles. Each list sits under a node named after its field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Rex;

namespace ZalreRen.Models.CoreModels
{
	/// <summary>
	/// The three lists start empty, so read, clone and equality can add to them or count them
	/// without null checks; write also handles a null list.
	/// </summary>
	public class RemoveCharactersResult
	{
		public List<string> PlayerCharacters = new List<string>();
		public List<string> AssistPlayerCharacters = new List<string>();
		public List<string> OnBattleRoles = new List<string>();


		public static object ReadRemoveCharactersResult(IDataReader reader)
		{
			RemoveCharactersResult dataNode = new RemoveCharactersResult();
			// Each list is filled from its own node array and appended to the list created at
			// construction, so stored order is kept.
			foreach (IDataReader node in reader.Nodes("PlayerCharacters"))
			{
				dataNode.PlayerCharacters.Add(ObjectType.ReadString(node));
			}
			foreach (IDataReader node in reader.Nodes("AssistPlayerCharacters"))
			{
				dataNode.AssistPlayerCharacters.Add(ObjectType.ReadString(node));
			}
			foreach (IDataReader node in reader.Nodes("OnBattleRoles"))
			{
				dataNode.OnBattleRoles.Add(ObjectType.ReadString(node));
			}
			return dataNode;
		}
		public static void WriteRemoveCharactersResult(IDataWriter writer, object value)
		{
			RemoveCharactersResult dataNode = (RemoveCharactersResult)value;
			if (dataNode == null)
				return;
			// Each list is written separately as an array sized by its count; a null list is
			// written as an empty array, so all three nodes are written for any non-null instance.
			if (dataNode.PlayerCharacters != null)
			{
				IDataArrayWriter w1 = writer.Nodes("PlayerCharacters", dataNode.PlayerCharacters.Count);
				foreach (string item in dataNode.PlayerCharacters)
				{
					ObjectType.WriteString(w1.Item(), item);
				}
				w1.Finish(); 
			}
			else
			{
				writer.Nodes("PlayerCharacters", 0).Finish();
			}
			if (dataNode.AssistPlayerCharacters != null)
			{
				IDataArrayWriter w1 = writer.Nodes("AssistPlayerCharacters", dataNode.AssistPlayerCharacters.Count);
				foreach (string item in dataNode.AssistPlayerCharacters)
				{
					ObjectType.WriteString(w1.Item(), item);
				}
				w1.Finish(); 
			}
			else
			{
				writer.Nodes("AssistPlayerCharacters", 0).Finish();
			}
			if (dataNode.OnBattleRoles != null)
			{
				IDataArrayWriter w1 = writer.Nodes("OnBattleRoles", dataNode.OnBattleRoles.Count);
				foreach (string item in dataNode.OnBattleRoles)
				{
					ObjectType.WriteString(w1.Item(), item);
				}
				w1.Finish(); 
			}
			else
			{
				writer.Nodes("OnBattleRoles", 0).Finish();
			}
		}
		/// <summary>
		/// With a null source, autoNew decides between an instance with three empty lists and null.
		/// </summary>
		public static object CloneRemoveCharactersResult(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew) return new RemoveCharactersResult();
				else return null;
			}
			RemoveCharactersResult src = (RemoveCharactersResult)source;
			// Each destination list is cleared before its copy, so reusing a target leaves none of
			// its earlier items.
			RemoveCharactersResult dest = (target != null) ? (RemoveCharactersResult)target : new RemoveCharactersResult();
			dest.PlayerCharacters.Clear();
			foreach (string item in src.PlayerCharacters)
			{
				dest.PlayerCharacters.Add(item);
			}
			dest.AssistPlayerCharacters.Clear();
			foreach (string item in src.AssistPlayerCharacters)
			{
				dest.AssistPlayerCharacters.Add(item);
			}
			dest.OnBattleRoles.Clear();
			foreach (string item in src.OnBattleRoles)
			{
				dest.OnBattleRoles.Add(item);
			}
			return dest; 
		}
		public static bool ObjectEqualsRemoveCharactersResult(object obj1, object obj2)
		{
			RemoveCharactersResult a = (RemoveCharactersResult)obj1;
			RemoveCharactersResult b = (RemoveCharactersResult)obj2;
			if (a == null && b == null) return true;
			if (a == null || b == null) return false;
			// The lists are compared in turn, and the first difference in count or in an item at
			// the same index returns false.
			if (a.PlayerCharacters.Count != b.PlayerCharacters.Count) return false;
			for (int i = 0; i < a.PlayerCharacters.Count; i++)
			{
				if (a.PlayerCharacters[i] != b.PlayerCharacters[i]) return false;
			}
			if (a.AssistPlayerCharacters.Count != b.AssistPlayerCharacters.Count) return false;
			for (int i = 0; i < a.AssistPlayerCharacters.Count; i++)
			{
				if (a.AssistPlayerCharacters[i] != b.AssistPlayerCharacters[i]) return false;
			}
			if (a.OnBattleRoles.Count != b.OnBattleRoles.Count) return false;
			for (int i = 0; i < a.OnBattleRoles.Count; i++)
			{
				if (a.OnBattleRoles[i] != b.OnBattleRoles[i]) return false;
			}
			return true; 
		}
		public static void ExchangeRemoveCharactersResult(object obj, IExchange ex)
		{
			RemoveCharactersResult dataNode = (RemoveCharactersResult)obj;
			if (dataNode == null)
				return;
			// Exchange may return a different list object, which replaces the field outright.
			dataNode.PlayerCharacters = (List<string>)ex.Exchange("PlayerCharacters", dataNode.PlayerCharacters);
			dataNode.AssistPlayerCharacters = (List<string>)ex.Exchange("AssistPlayerCharacters", dataNode.AssistPlayerCharacters);
			dataNode.OnBattleRoles = (List<string>)ex.Exchange("OnBattleRoles", dataNode.OnBattleRoles);
		}
	}
}
