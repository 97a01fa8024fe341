/*
 * Holds a single building type name, together with the static routines that read, write, clone,
 * compare and exchange it under the node name "Name".
 */
using Melvitor;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ZalreRen.Models;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 建筑信息
    /// </summary>
    public class BuildingInfo
    {
        #region Model

	    /// <summary>
	    /// 类型名字
	    /// </summary>
		public string Name;

        #endregion

        #region DataFormatter

        /// <summary>
        /// Read from reader
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static object ReadBuildingInfo(IDataReader reader)
        {
		    BuildingInfo result = new BuildingInfo();

		    // A fresh instance is built on every read; nothing is cached or shared between reads.
		    result.Name = ObjectType.ReadString(reader.Node("Name"));

            return result;
        }

        public static void WriteBuildingInfo(IDataWriter writer, object value)
        {
            var target = (BuildingInfo)value;
            if(target == null) return;    

		    ObjectType.WriteString(writer.Node("Name"), target.Name);
        }

        public static object CloneBuildingInfo(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                // A null source with autoNew gives an instance whose Name is null, not an empty
                // string.
                if(autoNew) return new BuildingInfo();
                else return null;
            }

            var _source = (BuildingInfo)source;
            var _target = target != null ? (BuildingInfo)target : new BuildingInfo();

		    _target.Name = _source.Name;

            return _target;
        }

        public static bool ObjectEqualsBuildingInfo(object obj1, object obj2)
        {
            var value1 = (BuildingInfo)obj1;
            var value2 = (BuildingInfo)obj2;

            if(value1 == null && value2 == null) return true;
            else if(value1 == null || value2 == null) return false;

		    // Strings are compared by ordinal value, so "Inn" and "inn" count as unequal.
		    if(value1.Name != value2.Name) return false;

            return true;
        }

        public static void ExchangeBuildingInfo(object obj, IExchange ex)
        {
            var target = (BuildingInfo)obj;
            if(target == null) return;

		    target.Name = (string)ex.Exchange("Name", target.Name);
        }

        #endregion
    }
}
