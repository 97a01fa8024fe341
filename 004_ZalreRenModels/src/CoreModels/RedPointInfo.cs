/*
 * Describes one red-point configuration entry: a string Id, its own RedPointType and the
 * RedPointType of its parent. RedPointManager links these entries into a parent/child tree. The
 * static routines move the three fields through Melvitor readers, writers, clones, equality checks
 * and exchanges. The two enums are stored through ReadEnum/WriteEnum under their field names.
 */
using Melvitor;
namespace ZalreRen.Models.CoreModels
{
	public class RedPointInfo
	{
		public string Id;
		public RedPointType SelfRedPoint;
		public RedPointType FatherRedPoint;

		public static object ReadRedPointInfo(IDataReader reader)
		{
			RedPointInfo dataNode = new RedPointInfo();
			dataNode.Id = ObjectType.ReadString(reader.Node("Id"));
			dataNode.SelfRedPoint = (RedPointType)ObjectType.ReadEnum(reader.Node("SelfRedPoint"),typeof(RedPointType));
			dataNode.FatherRedPoint = (RedPointType)ObjectType.ReadEnum(reader.Node("FatherRedPoint"),typeof(RedPointType));
			return dataNode;
		}
		public static void WriteRedPointInfo(IDataWriter writer, object value)
		{
			RedPointInfo dataNode = (RedPointInfo)value;
			if (dataNode == null)
				return;
			ObjectType.WriteString(writer.Node("Id"), dataNode.Id);
			ObjectType.WriteEnum(writer.Node("SelfRedPoint"), dataNode.SelfRedPoint);
			ObjectType.WriteEnum(writer.Node("FatherRedPoint"), dataNode.FatherRedPoint);
		}
		public static object CloneRedPointInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew) return new RedPointInfo();
				else return null;
			}
			RedPointInfo src = (RedPointInfo)source;
			RedPointInfo dest = (target != null) ? (RedPointInfo)target : new RedPointInfo();
			dest.Id = src.Id;
			dest.SelfRedPoint = src.SelfRedPoint;
			dest.FatherRedPoint = src.FatherRedPoint;
			return dest; 
		}
		/// <summary>
		/// The enums compare by underlying value and Id by string content, so two entries match
		/// only when all three fields agree.
		/// </summary>
		public static bool ObjectEqualsRedPointInfo(object obj1, object obj2)
		{
			RedPointInfo a = (RedPointInfo)obj1;
			RedPointInfo b = (RedPointInfo)obj2;
			if (a == null && b == null) return true;
			if (a == null || b == null) return false;
			if (a.Id != b.Id) return false;
			if (a.SelfRedPoint != b.SelfRedPoint) return false;
			if (a.FatherRedPoint != b.FatherRedPoint) return false;
			return true; 
		}
		public static void ExchangeRedPointInfo(object obj, IExchange ex)
		{
			RedPointInfo dataNode = (RedPointInfo)obj;
			if (dataNode == null)
				return;
			dataNode.Id = (string)ex.Exchange("Id", dataNode.Id);
			// Exchange returns object, so each enum is cast back to RedPointType before it is
			// stored.
			dataNode.SelfRedPoint = (RedPointType)ex.Exchange("SelfRedPoint", dataNode.SelfRedPoint);
			dataNode.FatherRedPoint = (RedPointType)ex.Exchange("FatherRedPoint", dataNode.FatherRedPoint);
		}
	}
}
