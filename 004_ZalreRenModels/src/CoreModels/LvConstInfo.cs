/*
 * Holds two ordered lists of level names, Main and Sub, and turns an integer level into a name: a
 * Main entry, a Sub entry, or a Main entry followed by a Sub entry. The static Read, Write, Clone,
 * ObjectEquals and Exchange functions take plain objects and cast them to this type. Read and
 * Write store the lists as the node arrays "Main" and "Sub". Clone copies the strings into the
 * target's existing lists.
 */
using Melvitor;
using System;
using System.Collections.Generic;

namespace ZalreRen.Models.CoreModels
{
	public  class LvConstInfo
	{
		public List<string> Main = new List<string>();
		public List<string> Sub = new List<string>();

		/// <summary>
		/// 修行境界
		/// </summary>
		public string GetMainLv( int lv )
		{
			// A level at or past the end of Main gives an empty string instead of an index error.
			if( lv >= Main.Count )
			{
				return "";
			}

			return Main[ lv ];
		}
		/// <summary>
		/// 修行细节
		/// </summary>
		public string GetSubLv( int lv )
		{
			// A level at or past the end of Sub gives an empty string, just as GetMainLv does for
			// Main.
			if( lv >= Sub.Count )
			{
				return "";
			}

			return Sub[ lv ];
		}
		/// <summary>
		/// 获取描述
		/// </summary>
		public string GetLv( int lv )
		{
			// Main.Count * Sub.Count is the number of combined levels. If either list is empty the
			// product is 0, so a non-negative lv returns here before the division by Sub.Count
			// below.
			if( lv >= Main.Count * Sub.Count )
			{
				return "";
			}

			// Each Main entry spans Sub.Count levels. For example, with 3 Main and 4 Sub entries,
			// lv 6 gives Main[1] + Sub[2], and lv 12 is caught by the check above.
			return Main[ lv / Sub.Count ] + Sub[ lv % Sub.Count ];
		}

		public static object ReadLvConstInfo( IDataReader reader )
		{
			LvConstInfo info = new LvConstInfo();
			// Entries are appended in node order, so list order, and with it the level numbering,
			// follows the stored data.
			foreach( IDataReader node in reader.Nodes( "Main" ) )
			{
				info.Main.Add( ObjectType.ReadString( node ) );
			}
			foreach( IDataReader node in reader.Nodes( "Sub" ) )
			{
				info.Sub.Add( ObjectType.ReadString( node ) );
			}
			return info;
		}

		public static void WriteLvConstInfo( IDataWriter writer , object value )
		{
			LvConstInfo info = ( LvConstInfo )value;
			if( info == null )
			{
				return;
			}

			// A null list is written as an empty "Main" array, so the node is always present for
			// Read.
			if( info.Main != null )
			{
				IDataArrayWriter mainWriter = writer.Nodes( "Main" , info.Main.Count );
				foreach( string item in info.Main )
				{
					ObjectType.WriteString( mainWriter.Item() , item );
				}
				mainWriter.Finish();
			}
			else
			{
				writer.Nodes( "Main" , 0 ).Finish();
			}

			if( info.Sub != null )
			{
				IDataArrayWriter subWriter = writer.Nodes( "Sub" , info.Sub.Count );
				foreach( string item in info.Sub )
				{
					ObjectType.WriteString( subWriter.Item() , item );
				}
				subWriter.Finish();
			}
			else
			{
				writer.Nodes( "Sub" , 0 ).Finish();
			}
		}

		public static object CloneLvConstInfo( object source , object target , bool autoNew )
		{
			if( source == null )
			{
				// With no source, autoNew decides between a fresh empty instance and null.
				return autoNew ? new LvConstInfo() : null;
			}

			LvConstInfo from = ( LvConstInfo )source;
			LvConstInfo copy = target != null ? ( LvConstInfo )target : new LvConstInfo();
			// Clearing first keeps a reused target from keeping its old entries. The strings
			// themselves are shared, not duplicated.
			copy.Main.Clear();
			foreach( string item in from.Main )
			{
				copy.Main.Add( item );
			}
			copy.Sub.Clear();
			foreach( string item in from.Sub )
			{
				copy.Sub.Add( item );
			}
			return copy;
		}

		public static bool ObjectEqualsLvConstInfo( object obj1 , object obj2 )
		{
			LvConstInfo left = ( LvConstInfo )obj1;
			LvConstInfo right = ( LvConstInfo )obj2;
			if( left == null && right == null )
			{
				return true;
			}
			if( left == null || right == null )
			{
				return false;
			}
			// Both lists must match in length and in each position. Strings are compared by value.
			if( left.Main.Count != right.Main.Count )
			{
				return false;
			}
			for( int index = 0; index < left.Main.Count; index++ )
			{
				if( left.Main[ index ] != right.Main[ index ] )
				{
					return false;
				}
			}
			if( left.Sub.Count != right.Sub.Count )
			{
				return false;
			}
			for( int index = 0; index < left.Sub.Count; index++ )
			{
				if( left.Sub[ index ] != right.Sub[ index ] )
				{
					return false;
				}
			}
			return true;
		}

		public static void ExchangeLvConstInfo( object obj , IExchange ex )
		{
			LvConstInfo info = ( LvConstInfo )obj;
			if( info == null )
			{
				return;
			}

			// The exchange result replaces the list reference instead of refilling the existing
			// list.
			info.Main = ( List<string> )ex.Exchange( "Main" , info.Main );
			info.Sub = ( List<string> )ex.Exchange( "Sub" , info.Sub );
		}
	}
}
