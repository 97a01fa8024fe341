/*
 * Fetches a DataStorage object keyed by an enum value's full type name, a dot and its name, and
 * returns null for a null enum.
 */
using EnumsNET;
using Melvitor;

namespace ZalreRen.Helpers
{
    public static class EnumDataHelper
    {
        public static T GetDataByEnumValue<T>(this System.Enum value) where T : class
        {
            if (value == null) 
            {
                return null;
            }

            string key = $"{value.GetType().FullName}.{value.ToString()}";
            return DataStorage.GetObject<T>(key);
        }
    }
}
