/*
 * Provides read, write, clone, equality and exchange routines for a record with no fields, so the
 * routines differ only in how they treat null.
 */
using Melvitor;
using Melvitor.Helpers;

namespace ZalreRen.Models.CoreModels
{
    public class PlayerLevelUp
    {
		#region Methods
		/// <summary>
		/// Reads nothing from the reader and returns a new empty instance.
		/// </summary>
		public static object ReadPlayerLevelUp(IDataReader reader)
		{
			PlayerLevelUp result = new PlayerLevelUp();

			return result;
		}
		
		public static void WritePlayerLevelUp(IDataWriter writer, object value)
        {
            PlayerLevelUp data = (PlayerLevelUp)value;
			if (data == null)
			{
				return;
			}

		}
		
		/// <summary>
		/// A non-null source returns the given target unchanged, or a new instance when target is
		/// null, because there is nothing to copy.
		/// </summary>
		public static object ClonePlayerLevelUp(object source, object target, bool autoNew)
        {
			if (source == null)
			{
				return autoNew ? new PlayerLevelUp() : null;
			}

            PlayerLevelUp sour = (PlayerLevelUp)source;
            PlayerLevelUp tag = target == null ? new PlayerLevelUp() : (PlayerLevelUp)target;
            return tag;
        }

		/// <summary>
		/// Two non-null instances always compare equal since there are no fields. Exactly one null
		/// gives false.
		/// </summary>
		public static bool ObjectEqualsPlayerLevelUp(object obj1, object obj2)
        {
            PlayerLevelUp data1 = (PlayerLevelUp)obj1;
            PlayerLevelUp data2 = (PlayerLevelUp)obj2;
            
			if (data1 == null && data2 == null)
			{
				return true;
			}
			else if (data1 == null || data2 == null)
			{
				return false;
			}

			return true;
		}
		
		public static void ExchangePlayerLevelUp(object obj, IExchange ex)
        {
            PlayerLevelUp data = (PlayerLevelUp)obj;
			if (data == null)
			{
				return;
			}
			
		}
		
		#endregion Methods
    }
}
