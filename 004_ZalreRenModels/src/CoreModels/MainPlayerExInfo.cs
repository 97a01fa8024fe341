/*
 * Adds player-only data to CharacterExInfo: lower and upper element values, a total, and a list of
 * role shape templates. The static functions handle only the fields declared here and do not call
 * into CharacterExInfo. Nested values go through InventoryModelFormatter.AllElementValueTypeInfo
 * and CoreModelFormatter.RoleShapeTempInfoTypeInfo, which read, write, clone and compare those
 * types. This keeps the serialisation of each nested type in one place.
 */
using ZalreRen.Models.InventoryModels;
using Melvitor;
using System;
using System.Collections.Generic;

namespace ZalreRen.Models.CoreModels
{
	public  class MainPlayerExInfo : CharacterExInfo
	{
		/// <summary>
		/// 基础属性最小值
		/// </summary>
		public AllElementValue EleMin;
		/// <summary>
		/// 基础属性最大值
		/// </summary>
		public AllElementValue EleMax;
		/// <summary>
		/// 提升总量
		/// </summary>
		public int EleTotal;

		public List<RoleShapeTempInfo> RoleShapeTemps = new List<RoleShapeTempInfo>();

		public static object ReadMainPlayerExInfo( IDataReader reader )
		{
			MainPlayerExInfo info = new MainPlayerExInfo();
			// The type info returns an object, which is cast back to AllElementValue.
			info.EleMin = ( AllElementValue )InventoryModelFormatter.AllElementValueTypeInfo.Read( reader.Node( "EleMin" ) );
			info.EleMax = ( AllElementValue )InventoryModelFormatter.AllElementValueTypeInfo.Read( reader.Node( "EleMax" ) );
			info.EleTotal = ObjectType.ReadInt32( reader.Node( "EleTotal" ) );
			// Each node of the "RoleShapeTemps" array becomes one template, appended in stored
			// order.
			foreach( IDataReader node in reader.Nodes( "RoleShapeTemps" ) )
			{
				info.RoleShapeTemps.Add( ( RoleShapeTempInfo )CoreModelFormatter.RoleShapeTempInfoTypeInfo.Read( node ) );
			}
			return info;
		}

		public static void WriteMainPlayerExInfo( IDataWriter writer , object value )
		{
			MainPlayerExInfo info = ( MainPlayerExInfo )value;
			if( info == null )
			{
				return;
			}

			// EleMin and EleMax are handed to the type info as they are, including when they are
			// null.
			InventoryModelFormatter.AllElementValueTypeInfo.Write( writer.Node( "EleMin" ) , info.EleMin );
			InventoryModelFormatter.AllElementValueTypeInfo.Write( writer.Node( "EleMax" ) , info.EleMax );
			ObjectType.WriteInt32( writer.Node( "EleTotal" ) , info.EleTotal );
			// A null template list is written as an empty array, so Read still finds the node.
			if( info.RoleShapeTemps != null )
			{
				IDataArrayWriter shapeWriter = writer.Nodes( "RoleShapeTemps" , info.RoleShapeTemps.Count );
				foreach( RoleShapeTempInfo shape in info.RoleShapeTemps )
				{
					CoreModelFormatter.RoleShapeTempInfoTypeInfo.Write( shapeWriter.Item() , shape );
				}
				shapeWriter.Finish();
			}
			else
			{
				writer.Nodes( "RoleShapeTemps" , 0 ).Finish();
			}
		}

		public static object CloneMainPlayerExInfo( object source , object target , bool autoNew )
		{
			if( source == null )
			{
				return autoNew ? new MainPlayerExInfo() : null;
			}

			MainPlayerExInfo from = ( MainPlayerExInfo )source;
			MainPlayerExInfo copy = target != null ? ( MainPlayerExInfo )target : new MainPlayerExInfo();
			// Passing null as the target asks the type info for a separate nested object instead
			// of reusing one held by copy. autoNew is passed down unchanged.
			copy.EleMin = ( AllElementValue )InventoryModelFormatter.AllElementValueTypeInfo.Clone( from.EleMin , null , autoNew );
			copy.EleMax = ( AllElementValue )InventoryModelFormatter.AllElementValueTypeInfo.Clone( from.EleMax , null , autoNew );
			copy.EleTotal = from.EleTotal;
			// The target's list is cleared and refilled with a clone of each template, so source
			// and copy do not share template objects.
			copy.RoleShapeTemps.Clear();
			foreach( RoleShapeTempInfo shape in from.RoleShapeTemps )
			{
				copy.RoleShapeTemps.Add( ( RoleShapeTempInfo )CoreModelFormatter.RoleShapeTempInfoTypeInfo.Clone( shape , null , autoNew ) );
			}
			return copy;
		}

		public static bool ObjectEqualsMainPlayerExInfo( object obj1 , object obj2 )
		{
			MainPlayerExInfo left = ( MainPlayerExInfo )obj1;
			MainPlayerExInfo right = ( MainPlayerExInfo )obj2;
			if( left == null && right == null )
			{
				return true;
			}
			if( left == null || right == null )
			{
				return false;
			}
			// Nested values are compared through their type info, not by reference.
			if( !InventoryModelFormatter.AllElementValueTypeInfo.ObjectEquals( left.EleMin , right.EleMin ) )
			{
				return false;
			}
			if( !InventoryModelFormatter.AllElementValueTypeInfo.ObjectEquals( left.EleMax , right.EleMax ) )
			{
				return false;
			}
			if( left.EleTotal != right.EleTotal )
			{
				return false;
			}
			// Lengths are checked first, then the templates pairwise in order. The same templates
			// in another order compare as unequal.
			if( left.RoleShapeTemps.Count != right.RoleShapeTemps.Count )
			{
				return false;
			}
			for( int index = 0; index < left.RoleShapeTemps.Count; index++ )
			{
				if( !CoreModelFormatter.RoleShapeTempInfoTypeInfo.ObjectEquals( left.RoleShapeTemps[ index ] , right.RoleShapeTemps[ index ] ) )
				{
					return false;
				}
			}
			return true;
		}

		public static void ExchangeMainPlayerExInfo( object obj , IExchange ex )
		{
			MainPlayerExInfo info = ( MainPlayerExInfo )obj;
			if( info == null )
			{
				return;
			}

			info.EleMin = ( AllElementValue )ex.Exchange( "EleMin" , info.EleMin );
			info.EleMax = ( AllElementValue )ex.Exchange( "EleMax" , info.EleMax );
			// The exchanged value is unboxed with an int cast.
			info.EleTotal = ( int )ex.Exchange( "EleTotal" , info.EleTotal );
			// The exchange result replaces the whole list reference.
			info.RoleShapeTemps = ( List<RoleShapeTempInfo> )ex.Exchange( "RoleShapeTemps" , info.RoleShapeTemps );
		}
	}
}
