/*
 * Holds a pair of keys, Last and Curr, which are looked up in DataStorage as MainNode objects when
 * needed. Only the key strings are stored, copied, compared and exchanged, never the nodes they
 * refer to. The static functions follow the same object-cast pattern as the other models. Each
 * handles Last before Curr.
 */
using ZalreRen.Models.ViewModels;
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
	public  class MainNodeUpdate
	{
		public string Last;
		public string Curr;

		/// <summary>
		/// 获取旧剧情编号
		/// </summary>
		public MainNode GetLastObject()
		{
			// The lookup happens on every call, and nothing is cached. The as cast gives null if
			// the stored object is not a MainNode.
			return DataStorage.GetObject( Last , typeof( MainNode ) ) as MainNode;
		}
		/// <summary>
		/// 获取新剧情编号
		/// </summary>
		public MainNode GetCurrObject()
		{
			// Same lookup as GetLastObject, but keyed by Curr.
			return DataStorage.GetObject( Curr , typeof( MainNode ) ) as MainNode;
		}

		public static object ReadMainNodeUpdate( IDataReader reader )
		{
			MainNodeUpdate update = new MainNodeUpdate();
			// Each key is read from its own named node.
			update.Last = ObjectType.ReadString( reader.Node( "Last" ) );
			update.Curr = ObjectType.ReadString( reader.Node( "Curr" ) );
			return update;
		}

		public static void WriteMainNodeUpdate( IDataWriter writer , object value )
		{
			MainNodeUpdate update = ( MainNodeUpdate )value;
			if( update == null )
			{
				return;
			}

			ObjectType.WriteString( writer.Node( "Last" ) , update.Last );
			ObjectType.WriteString( writer.Node( "Curr" ) , update.Curr );
		}

		public static object CloneMainNodeUpdate( object source , object target , bool autoNew )
		{
			if( source == null )
			{
				return autoNew ? new MainNodeUpdate() : null;
			}

			MainNodeUpdate from = ( MainNodeUpdate )source;
			// When a target is given it is overwritten in place and returned. Otherwise a new
			// instance receives the copy.
			MainNodeUpdate copy = target != null ? ( MainNodeUpdate )target : new MainNodeUpdate();
			copy.Last = from.Last;
			copy.Curr = from.Curr;
			return copy;
		}

		public static bool ObjectEqualsMainNodeUpdate( object obj1 , object obj2 )
		{
			MainNodeUpdate left = ( MainNodeUpdate )obj1;
			MainNodeUpdate right = ( MainNodeUpdate )obj2;
			if( left == null && right == null )
			{
				return true;
			}
			if( left == null || right == null )
			{
				return false;
			}
			// Two updates are equal when both key strings match by value. Null keys equal only
			// null keys.
			return left.Last == right.Last && left.Curr == right.Curr;
		}

		public static void ExchangeMainNodeUpdate( object obj , IExchange ex )
		{
			MainNodeUpdate update = ( MainNodeUpdate )obj;
			if( update == null )
			{
				return;
			}

			// Each exchanged value is cast back to string and replaces the field.
			update.Last = ( string )ex.Exchange( "Last" , update.Last );
			update.Curr = ( string )ex.Exchange( "Curr" , update.Curr );
		}
	}
}
