/*
 * Carries the battle tuning values (three float speeds plus integer attack interval, default hit,
 * default crit rate and team limit) and the static routines that serialize, copy, compare and
 * exchange them field by field. Every routine handles the seven fields in the same fixed order,
 * each keyed by its field name. Adding a field therefore means adding it to all five routines with
 * the same key string. Floats go through the Single reader and writer, and integers through Int32.
 */
using Melvitor;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ZalreRen.Models;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 战斗参数
    /// </summary>
    public class BattleSetting
    {
        #region Model

	    /// <summary>
	    /// speed1
	    /// </summary>
		public float speed1;
	    /// <summary>
	    /// speed2
	    /// </summary>
		public float speed2;
	    /// <summary>
	    /// speed3
	    /// </summary>
		public float speed3;
	    /// <summary>
	    /// 攻击间隔
	    /// </summary>
		public int AtkInterval;
	    /// <summary>
	    /// 默认命中
	    /// </summary>
		public int DefaultHit;
	    /// <summary>
	    /// 默认暴击系数
	    /// </summary>
		public int DefaulCritDamRate;
	    /// <summary>
	    /// 队伍上限
	    /// </summary>
		public int TeamLimit;

        #endregion

        #region DataFormatter

        /// <summary>
        /// Read from reader
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static object ReadBattleSetting(IDataReader reader)
        {
		    // Read always returns a new instance. Each field is taken from the node whose name
		    // matches the field, including the spelling DefaulCritDamRate, which must be identical
		    // on the read and write sides.
		    BattleSetting result = new BattleSetting();

		    result.speed1 = ObjectType.ReadSingle(reader.Node("speed1"));
		    result.speed2 = ObjectType.ReadSingle(reader.Node("speed2"));
		    result.speed3 = ObjectType.ReadSingle(reader.Node("speed3"));
		    result.AtkInterval = ObjectType.ReadInt32(reader.Node("AtkInterval"));
		    result.DefaultHit = ObjectType.ReadInt32(reader.Node("DefaultHit"));
		    result.DefaulCritDamRate = ObjectType.ReadInt32(reader.Node("DefaulCritDamRate"));
		    result.TeamLimit = ObjectType.ReadInt32(reader.Node("TeamLimit"));

            return result;
        }

        public static void WriteBattleSetting(IDataWriter writer, object value)
        {
            var target = (BattleSetting)value;
            // A null value writes nothing at all, not even empty nodes for the seven fields.
            if(target == null) return;    

		    ObjectType.WriteSingle(writer.Node("speed1"), target.speed1);
		    ObjectType.WriteSingle(writer.Node("speed2"), target.speed2);
		    ObjectType.WriteSingle(writer.Node("speed3"), target.speed3);
		    ObjectType.WriteInt32(writer.Node("AtkInterval"), target.AtkInterval);
		    ObjectType.WriteInt32(writer.Node("DefaultHit"), target.DefaultHit);
		    ObjectType.WriteInt32(writer.Node("DefaulCritDamRate"), target.DefaulCritDamRate);
		    ObjectType.WriteInt32(writer.Node("TeamLimit"), target.TeamLimit);
        }

        /// <summary>
        /// With a null source, autoNew decides between a fresh default object (all fields zero) and
        /// null. Otherwise the supplied target is overwritten in place, or a new one is created
        /// when none is given.
        /// </summary>
        public static object CloneBattleSetting(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                if(autoNew) return new BattleSetting();
                else return null;
            }

            var _source = (BattleSetting)source;
            var _target = target != null ? (BattleSetting)target : new BattleSetting();

		    _target.speed1 = _source.speed1;
		    _target.speed2 = _source.speed2;
		    _target.speed3 = _source.speed3;
		    _target.AtkInterval = _source.AtkInterval;
		    _target.DefaultHit = _source.DefaultHit;
		    _target.DefaulCritDamRate = _source.DefaulCritDamRate;
		    _target.TeamLimit = _source.TeamLimit;

            return _target;
        }

        public static bool ObjectEqualsBattleSetting(object obj1, object obj2)
        {
            var value1 = (BattleSetting)obj1;
            var value2 = (BattleSetting)obj2;

            if(value1 == null && value2 == null) return true;
            else if(value1 == null || value2 == null) return false;

    		// The floats are compared exactly with !=, so two speeds that differ only in their
    		// last bit count as different settings.
    		if(value1.speed1 != value2.speed1) return false;
    		if(value1.speed2 != value2.speed2) return false;
    		if(value1.speed3 != value2.speed3) return false;
    		if(value1.AtkInterval != value2.AtkInterval) return false;
    		if(value1.DefaultHit != value2.DefaultHit) return false;
    		if(value1.DefaulCritDamRate != value2.DefaulCritDamRate) return false;
    		if(value1.TeamLimit != value2.TeamLimit) return false;

            return true;
        }

        public static void ExchangeBattleSetting(object obj, IExchange ex)
        {
            var target = (BattleSetting)obj;
            if(target == null) return;

		    // Each field is passed to Exchange under its own name, and the returned object is
		    // unboxed by cast. Exchange must hand back a boxed float for the speeds and a boxed
		    // int for the rest, or the cast throws.
		    target.speed1 = (float)ex.Exchange("speed1", target.speed1);
		    target.speed2 = (float)ex.Exchange("speed2", target.speed2);
		    target.speed3 = (float)ex.Exchange("speed3", target.speed3);
		    target.AtkInterval = (int)ex.Exchange("AtkInterval", target.AtkInterval);
		    target.DefaultHit = (int)ex.Exchange("DefaultHit", target.DefaultHit);
		    target.DefaulCritDamRate = (int)ex.Exchange("DefaulCritDamRate", target.DefaulCritDamRate);
		    target.TeamLimit = (int)ex.Exchange("TeamLimit", target.TeamLimit);
        }

        #endregion
    }
}
