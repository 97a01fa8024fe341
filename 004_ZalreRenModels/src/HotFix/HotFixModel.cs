/*
 * Holds a hot-update setting, an on/off flag plus a DLL name, and registers it with ObjectType so
 * the type can be read, written, cloned, compared and exchanged through its five static handlers.
 * HotFixInfosFormatter.Initialize builds a TypeFamily, adds HotFixConfig to it with those
 * handlers, registers the family, and then registers HotFixInfos. A static flag makes every later
 * call do nothing.
 */
using Melvitor;
using Melvitor.Synchonizing;
using System.Net.Sockets;

namespace HotFix
{
    #region HotFixConfig
    public class HotFixConfig
    {
        public bool Enabled;                          //是否启用
        public string HotFixDll;                      //热更新Dll

        /// <summary>
        /// Builds a new instance from the child nodes "Enabled" and "HotFixDll". These string
        /// literals must match the ones Write uses, and renaming a field does not change them.
        /// </summary>
        public static object ReadHotFixConfig(IDataReader reader)
        {
            HotFixConfig r_v = new HotFixConfig();
            r_v.Enabled = ObjectType.ReadBoolean(reader.Node("Enabled"));
            r_v.HotFixDll = ObjectType.ReadString(reader.Node("HotFixDll"));
            return r_v;
        }
        public static void WriteHotFixConfig(IDataWriter writer, object value)
        {
            HotFixConfig r_v = (HotFixConfig)value;
            // A null value writes no child nodes at all.
            if (r_v == null)
                return;
            ObjectType.WriteBoolean(writer.Node("Enabled"), r_v.Enabled);
            ObjectType.WriteString(writer.Node("HotFixDll"), r_v.HotFixDll);
        }
        public static object CloneHotFixConfig(object source, object target, bool autoNew)
        {
            // With no source, autoNew picks between a blank instance and null. Any target passed
            // in is left untouched in that case.
            if(source == null)
                return autoNew ? new HotFixConfig() : null;
            HotFixConfig s_real = (HotFixConfig)source;
            HotFixConfig r_real = (target != null) ? ((HotFixConfig)target) : new HotFixConfig();
            r_real.Enabled = s_real.Enabled;
            r_real.HotFixDll = s_real.HotFixDll;
            return r_real;
        }
        public static bool ObjectEqualsHotFixConfig(object obj1, object obj2)
        {
            HotFixConfig v1 = (HotFixConfig)obj1;
            HotFixConfig v2 = (HotFixConfig)obj2;
            // Two nulls count as equal and a single null as unequal. After that, the first field
            // that differs ends the check.
            if(v1 == null && v2 == null)
                return true;
            if(v1 == null || v2 == null)
                return false;
            if(v1.Enabled != v2.Enabled)
                return false;
            if(v1.HotFixDll != v2.HotFixDll)
                return false;
            return true;
        }
        public static void ExchangeHotFixConfig(object obj, IExchange ex)
        {
            HotFixConfig value = (HotFixConfig)obj;
            if(value == null)
                return;
            // Each field is replaced by whatever Exchange returns for its name and current value.
            // Unboxing a null return into the bool would throw.
            value.Enabled = (bool)ex.Exchange("Enabled", value.Enabled);
            value.HotFixDll = (string)ex.Exchange("HotFixDll", value.HotFixDll);
        }
    }

    public class HotFixInfosFormatter : IInitialize
    {
        public static ClassTypeInfo HotFixConfigTypeInfo;

        #region IInitialize 成员

        /// <summary>
        /// Constructing a formatter runs the one-time registration, so creating any instance is
        /// enough to register the types.
        /// </summary>
        public HotFixInfosFormatter()
        {
            Initialize();
        }

        private static bool _init;

        public static void Initialize()
        {
            // Only the first call gets past this flag. Later calls and later constructions return
            // at once.
            if (_init)
                return;
            _init = true;

            var p_family = new TypeFamily("25025519-0af0-478b-805b-cae3d49bfdcf", "HotFix.HotFixInfos");
            HotFixConfigTypeInfo = p_family.RegisterClassType(typeof(HotFixConfig), "e5033a8e-4392-4cb1-a2b9-b44ea146f685", null, PacketFormats.Default, HotFixConfig.ReadHotFixConfig,HotFixConfig.WriteHotFixConfig,HotFixConfig.CloneHotFixConfig, HotFixConfig.ObjectEqualsHotFixConfig, HotFixConfig.ExchangeHotFixConfig, null, null);
            // The family is registered only after HotFixConfig has been added to it.
            ObjectType.RegisterFamily(p_family);
            ObjectType.RegisterClassType(typeof(HotFixInfos));
        }

        #endregion
    }
    #endregion
}
