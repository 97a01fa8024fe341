/*
 * Describes an area tied to a material by key, with a name, a start time and a duration held as
 * ApTimeInfo, a repeat unit of type DateType2, a refresh figure, a point count and a priority. The
 * time values are read, written, cloned and compared through
 * CoreModelFormatter.ApTimeInfoTypeInfo. The other fields are handled directly as strings, numbers
 * or an enum. GetMaterialObject fetches the MaterialInfo from DataStorage by the Material key.
 * Every function uses the same node names, which match the field names.
 */
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
	public  class MaterialAreaInfo
	{
		public string Name;
		public ApTimeInfo StartDate;
		public ApTimeInfo DuringDate;
		public DateType2 LoopUnits;
		public float OutputRefresh;
		public int OutputPointCount;
		public int Priority;
		public string Material;

		/// <summary>
		/// 目标材质
		/// </summary>
		public MaterialInfo GetMaterialObject()
		{
			// The lookup runs on every call. The as cast gives null if the stored object is not a
			// MaterialInfo.
			return DataStorage.GetObject( Material , typeof( MaterialInfo ) ) as MaterialInfo;
		}

		public static object ReadMaterialAreaInfo( IDataReader reader )
		{
			MaterialAreaInfo area = new MaterialAreaInfo();
			area.Name = ObjectType.ReadString( reader.Node( "Name" ) );
			// Both time values go through the shared type info, and its object result is cast
			// back.
			area.StartDate = ( ApTimeInfo )CoreModelFormatter.ApTimeInfoTypeInfo.Read( reader.Node( "StartDate" ) );
			area.DuringDate = ( ApTimeInfo )CoreModelFormatter.ApTimeInfoTypeInfo.Read( reader.Node( "DuringDate" ) );
			// The enum is read against the DateType2 type and then cast.
			area.LoopUnits = ( DateType2 )ObjectType.ReadEnum( reader.Node( "LoopUnits" ) , typeof( DateType2 ) );
			area.OutputRefresh = ObjectType.ReadSingle( reader.Node( "OutputRefresh" ) );
			area.OutputPointCount = ObjectType.ReadInt32( reader.Node( "OutputPointCount" ) );
			area.Priority = ObjectType.ReadInt32( reader.Node( "Priority" ) );
			area.Material = ObjectType.ReadString( reader.Node( "Material" ) );
			return area;
		}

		public static void WriteMaterialAreaInfo( IDataWriter writer , object value )
		{
			MaterialAreaInfo area = ( MaterialAreaInfo )value;
			if( area == null )
			{
				return;
			}

			ObjectType.WriteString( writer.Node( "Name" ) , area.Name );
			// Each field is written to its own named node, the same name Read looks up.
			CoreModelFormatter.ApTimeInfoTypeInfo.Write( writer.Node( "StartDate" ) , area.StartDate );
			CoreModelFormatter.ApTimeInfoTypeInfo.Write( writer.Node( "DuringDate" ) , area.DuringDate );
			ObjectType.WriteEnum( writer.Node( "LoopUnits" ) , area.LoopUnits );
			ObjectType.WriteSingle( writer.Node( "OutputRefresh" ) , area.OutputRefresh );
			ObjectType.WriteInt32( writer.Node( "OutputPointCount" ) , area.OutputPointCount );
			ObjectType.WriteInt32( writer.Node( "Priority" ) , area.Priority );
			ObjectType.WriteString( writer.Node( "Material" ) , area.Material );
		}

		public static object CloneMaterialAreaInfo( object source , object target , bool autoNew )
		{
			if( source == null )
			{
				return autoNew ? new MaterialAreaInfo() : null;
			}

			MaterialAreaInfo from = ( MaterialAreaInfo )source;
			MaterialAreaInfo copy = target != null ? ( MaterialAreaInfo )target : new MaterialAreaInfo();
			copy.Name = from.Name;
			// Both time values are cloned with a null target, giving separate objects. autoNew is
			// passed down unchanged.
			copy.StartDate = ( ApTimeInfo )CoreModelFormatter.ApTimeInfoTypeInfo.Clone( from.StartDate , null , autoNew );
			copy.DuringDate = ( ApTimeInfo )CoreModelFormatter.ApTimeInfoTypeInfo.Clone( from.DuringDate , null , autoNew );
			// Enum, float and int fields are value types, so assigning them copies them.
			copy.LoopUnits = from.LoopUnits;
			copy.OutputRefresh = from.OutputRefresh;
			copy.OutputPointCount = from.OutputPointCount;
			copy.Priority = from.Priority;
			copy.Material = from.Material;
			return copy;
		}

		public static bool ObjectEqualsMaterialAreaInfo( object obj1 , object obj2 )
		{
			MaterialAreaInfo left = ( MaterialAreaInfo )obj1;
			MaterialAreaInfo right = ( MaterialAreaInfo )obj2;
			if( left == null && right == null )
			{
				return true;
			}
			if( left == null || right == null )
			{
				return false;
			}
			// The check stops at the first mismatch. The time values are compared through their
			// type info, and OutputRefresh is compared exactly as a float.
			return left.Name == right.Name
				&& CoreModelFormatter.ApTimeInfoTypeInfo.ObjectEquals( left.StartDate , right.StartDate )
				&& CoreModelFormatter.ApTimeInfoTypeInfo.ObjectEquals( left.DuringDate , right.DuringDate )
				&& left.LoopUnits == right.LoopUnits
				&& left.OutputRefresh == right.OutputRefresh
				&& left.OutputPointCount == right.OutputPointCount
				&& left.Priority == right.Priority
				&& left.Material == right.Material;
		}

		public static void ExchangeMaterialAreaInfo( object obj , IExchange ex )
		{
			MaterialAreaInfo area = ( MaterialAreaInfo )obj;
			if( area == null )
			{
				return;
			}

			area.Name = ( string )ex.Exchange( "Name" , area.Name );
			area.StartDate = ( ApTimeInfo )ex.Exchange( "StartDate" , area.StartDate );
			area.DuringDate = ( ApTimeInfo )ex.Exchange( "DuringDate" , area.DuringDate );
			// Each exchanged value is cast back to the field's type: the enum, float and int
			// values are unboxed.
			area.LoopUnits = ( DateType2 )ex.Exchange( "LoopUnits" , area.LoopUnits );
			area.OutputRefresh = ( float )ex.Exchange( "OutputRefresh" , area.OutputRefresh );
			area.OutputPointCount = ( int )ex.Exchange( "OutputPointCount" , area.OutputPointCount );
			area.Priority = ( int )ex.Exchange( "Priority" , area.Priority );
			area.Material = ( string )ex.Exchange( "Material" , area.Material );
		}
	}
}
