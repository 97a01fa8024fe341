/*
 * Carries no data. Its functions only create instances, write and exchange nothing, and compare
 * instances by whether they are null.
 */
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
	public  class MainStoryToNext
	{
		public static object ReadMainStoryToNext( IDataReader reader )
		{
			// No node is read; any reader gives a new empty instance.
			return new MainStoryToNext();
		}

		public static void WriteMainStoryToNext( IDataWriter writer , object value )
		{
		}

		public static object CloneMainStoryToNext( object source , object target , bool autoNew )
		{
			if( source == null )
			{
				return autoNew ? new MainStoryToNext() : null;
			}

			// With nothing to copy, a supplied target is returned as it is.
			return target != null ? ( MainStoryToNext )target : new MainStoryToNext();
		}

		public static bool ObjectEqualsMainStoryToNext( object obj1 , object obj2 )
		{
			MainStoryToNext left = ( MainStoryToNext )obj1;
			MainStoryToNext right = ( MainStoryToNext )obj2;
			if( left == null && right == null )
			{
				return true;
			}
			// Any two non-null instances are equal, and a null and a non-null one are not.
			return left != null && right != null;
		}

		public static void ExchangeMainStoryToNext( object obj , IExchange ex )
		{
		}
	}
}
