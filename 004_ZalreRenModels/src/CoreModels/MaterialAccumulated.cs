/*
 * Pairs a material key with a float value. The material object is fetched from DataStorage by that
 * key when GetMaterialObject is called. The static functions read, write, copy, compare and
 * exchange only the key string and the number.
 */
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
	public  class MaterialAccumulated 
	{
		public string Material;
		public float value;

		/// <summary>
		/// 材质
		/// </summary>
		public MaterialInfo GetMaterialObject()
		{
			// The lookup runs on every call. The as cast gives null if the stored object is not a
			// MaterialInfo.
			return DataStorage.GetObject( Material , typeof( MaterialInfo ) ) as MaterialInfo;
		}

		public static object ReadMaterialAccumulated( IDataReader reader )
		{
			MaterialAccumulated accumulated = new MaterialAccumulated();
			accumulated.Material = ObjectType.ReadString( reader.Node( "Material" ) );
			// The node name is the lower-case "value", matching the field, and Write and Exchange
			// use the same name.
			accumulated.value = ObjectType.ReadSingle( reader.Node( "value" ) );
			return accumulated;
		}

		public static void WriteMaterialAccumulated( IDataWriter writer , object value )
		{
			MaterialAccumulated accumulated = ( MaterialAccumulated )value;
			if( accumulated == null )
			{
				return;
			}

			ObjectType.WriteString( writer.Node( "Material" ) , accumulated.Material );
			ObjectType.WriteSingle( writer.Node( "value" ) , accumulated.value );
		}

		public static object CloneMaterialAccumulated( object source , object target , bool autoNew )
		{
			if( source == null )
			{
				return autoNew ? new MaterialAccumulated() : null;
			}

			MaterialAccumulated from = ( MaterialAccumulated )source;
			// A supplied target is overwritten in place. Otherwise a new instance is filled.
			MaterialAccumulated copy = target != null ? ( MaterialAccumulated )target : new MaterialAccumulated();
			copy.Material = from.Material;
			copy.value = from.value;
			return copy;
		}

		public static bool ObjectEqualsMaterialAccumulated( object obj1 , object obj2 )
		{
			MaterialAccumulated left = ( MaterialAccumulated )obj1;
			MaterialAccumulated right = ( MaterialAccumulated )obj2;
			if( left == null && right == null )
			{
				return true;
			}
			if( left == null || right == null )
			{
				return false;
			}
			// The floats are compared exactly, so values that differ only by rounding are unequal.
			return left.Material == right.Material && left.value == right.value;
		}

		public static void ExchangeMaterialAccumulated( object obj , IExchange ex )
		{
			MaterialAccumulated accumulated = ( MaterialAccumulated )obj;
			if( accumulated == null )
			{
				return;
			}

			accumulated.Material = ( string )ex.Exchange( "Material" , accumulated.Material );
			// The exchanged value is unboxed with a float cast.
			accumulated.value = ( float )ex.Exchange( "value" , accumulated.value );
		}
	}
}
