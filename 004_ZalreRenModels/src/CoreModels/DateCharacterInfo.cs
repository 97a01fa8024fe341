/*
 * Plain text profile of a date character, held as six strings and embedded as the Info node of
 * DateCharacterExInfo. Read, Write, Clone, ObjectEquals and Exchange each handle the six fields in
 * the same order, with no nested objects or lists.
 */
namespace ZalreRen.Models.CoreModels
{
    public class DateCharacterInfo
    {
        public string Name;
        public string Appearance;
        public string Subordinate;
        public string Story;
        public string Like;
        public string Gift;
public static object ReadDateCharacterInfo(Melvitor.IDataReader reader)
		{
			// Builds a fresh object and fills each string from the child node of the same name.
			DateCharacterInfo target = new DateCharacterInfo();
			target.Name = Melvitor.ObjectType.ReadString(reader.Node("Name"));
			target.Appearance = Melvitor.ObjectType.ReadString(reader.Node("Appearance"));
			target.Subordinate = Melvitor.ObjectType.ReadString(reader.Node("Subordinate"));
			target.Story = Melvitor.ObjectType.ReadString(reader.Node("Story"));
			target.Like = Melvitor.ObjectType.ReadString(reader.Node("Like"));
			target.Gift = Melvitor.ObjectType.ReadString(reader.Node("Gift"));
			return target;
		}

		public static void WriteDateCharacterInfo(Melvitor.IDataWriter writer, object value)
		{
			DateCharacterInfo target = (DateCharacterInfo)value;
			// A null value leaves the node without any child fields.
			if (target == null) return;
			Melvitor.ObjectType.WriteString(writer.Node("Name"), target.Name);
			Melvitor.ObjectType.WriteString(writer.Node("Appearance"), target.Appearance);
			Melvitor.ObjectType.WriteString(writer.Node("Subordinate"), target.Subordinate);
			Melvitor.ObjectType.WriteString(writer.Node("Story"), target.Story);
			Melvitor.ObjectType.WriteString(writer.Node("Like"), target.Like);
			Melvitor.ObjectType.WriteString(writer.Node("Gift"), target.Gift);
		}
public static object CloneDateCharacterInfo(object source, object target, bool autoNew)
		{
			// With a null source, autoNew chooses between a new empty instance and null; any
			// target passed in is left untouched then.
			if (source == null)
			{
				if (autoNew)
					return new DateCharacterInfo();
				else
					return null;
			}

			DateCharacterInfo srcObj = (DateCharacterInfo)source;
			// A supplied target is reused and overwritten; copying the string references is a full
			// copy because strings cannot change.
			DateCharacterInfo newObj = target != null ? (DateCharacterInfo)target : new DateCharacterInfo();

			newObj.Name = srcObj.Name;
			newObj.Appearance = srcObj.Appearance;
			newObj.Subordinate = srcObj.Subordinate;
			newObj.Story = srcObj.Story;
			newObj.Like = srcObj.Like;
			newObj.Gift = srcObj.Gift;
			return newObj;
		}

		public static bool ObjectEqualsDateCharacterInfo(object obj1, object obj2)
		{
			DateCharacterInfo left = (DateCharacterInfo)obj1;
			DateCharacterInfo right = (DateCharacterInfo)obj2;
			// Null on both sides is equal and null on one side is unequal; fields are then
			// compared by text in declaration order, stopping at the first difference.
			if (left == null && right == null)
				return true;

			if (left == null || right == null)
				return false;

			if (left.Name != right.Name)
				return false;
			if (left.Appearance != right.Appearance)
				return false;
			if (left.Subordinate != right.Subordinate)
				return false;
			if (left.Story != right.Story)
				return false;
			if (left.Like != right.Like)
				return false;
			if (left.Gift != right.Gift)
				return false;
			return true;
		}

		public static void ExchangeDateCharacterInfo(object obj, Melvitor.IExchange ex)
		{
			DateCharacterInfo target = (DateCharacterInfo)obj;
			if (target == null) return;
			// Each string is replaced by what the exchange returns for its name; a non-string
			// result makes the cast throw.
			target.Name = (string)ex.Exchange("Name", target.Name);
			target.Appearance = (string)ex.Exchange("Appearance", target.Appearance);
			target.Subordinate = (string)ex.Exchange("Subordinate", target.Subordinate);
			target.Story = (string)ex.Exchange("Story", target.Story);
			target.Like = (string)ex.Exchange("Like", target.Like);
			target.Gift = (string)ex.Exchange("Gift", target.Gift);
		}

    }
}
