/*
 * Describes a map area's type and its lighting: two flags plus three string keys naming light
 * configurations. Each key has a method that resolves it to a LightConfigInfo through
 * Melvitor.DataStorage. The static routines read, write, clone, compare and exchange all six
 * fields by fixed node names, in the same order in each routine. Only the keys are stored, and the
 * light configuration objects are looked up on each call to a resolving method rather than kept on
 * the instance.
 */
using System;
using Melvitor.Rex;


namespace ZalreRen.Models.MapModels
{
    /// <summary>
    /// 地图区域信息
    /// </summary>
    public class MapAreaInfo
    {
        #region  MapAreaInfo

        public static object ReadMapAreaInfo(Melvitor.IDataReader reader)
        {
            MapAreaInfo value = new MapAreaInfo();
            // Fields are read by node name, so these names must stay identical to those used in
            // WriteMapAreaInfo for a stored area to read back.
            value.Type = (ZalreRen.Models.MapModels.MapAreaType)Melvitor.ObjectType.ReadEnum(reader.Node("Type"), typeof(ZalreRen.Models.MapModels.MapAreaType));
            value.HasChangeLight = Melvitor.ObjectType.ReadBoolean(reader.Node("HasChangeLight"));
            value.SunLight = Melvitor.ObjectType.ReadString(reader.Node("SunLight"));
            value.MoonLight = Melvitor.ObjectType.ReadString(reader.Node("MoonLight"));
            value.IsPlayerLightMorningShow = Melvitor.ObjectType.ReadBoolean(reader.Node("IsPlayerLightMorningShow"));
            value.PlayerLight = Melvitor.ObjectType.ReadString(reader.Node("PlayerLight"));

            return value;
        }

        public static void WriteMapAreaInfo(Melvitor.IDataWriter writer, object value)
        {
            MapAreaInfo _value = (MapAreaInfo)value;

            if (_value == null)
            {
                return;
            }

            // Fields are written in the same order they are read, under matching node names.
            Melvitor.ObjectType.WriteEnum(writer.Node("Type"), (Enum)_value.Type);
            Melvitor.ObjectType.WriteBoolean(writer.Node("HasChangeLight"), _value.HasChangeLight);
            Melvitor.ObjectType.WriteString(writer.Node("SunLight"), _value.SunLight);
            Melvitor.ObjectType.WriteString(writer.Node("MoonLight"), _value.MoonLight);
            Melvitor.ObjectType.WriteBoolean(writer.Node("IsPlayerLightMorningShow"), _value.IsPlayerLightMorningShow);
            Melvitor.ObjectType.WriteString(writer.Node("PlayerLight"), _value.PlayerLight);

        }

        public static object CloneMapAreaInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new MapAreaInfo();
                }
                else
                {
                    return null;
                }
            }

            MapAreaInfo _source = (MapAreaInfo)source;
            MapAreaInfo _target = target != null ? (MapAreaInfo)target : new MapAreaInfo();

            _target.Type = _source.Type;
            _target.HasChangeLight = _source.HasChangeLight;
            // The light keys are strings, which are immutable. Copying the references gives the
            // target values that later changes to the source's fields cannot alter.
            _target.SunLight = _source.SunLight;
            _target.MoonLight = _source.MoonLight;
            _target.IsPlayerLightMorningShow = _source.IsPlayerLightMorningShow;
            _target.PlayerLight = _source.PlayerLight;
            return _target;
        }

        public static bool ObjectEqualsMapAreaInfo(object obj1, object obj2)
        {
            MapAreaInfo o1 = (MapAreaInfo)obj1;
            MapAreaInfo o2 = (MapAreaInfo)obj2;

            if (o1 == null && o2 == null)
            {
                return true;
            }

            if (o1 == null || o2 == null)
            {
                return false;
            }

            // The comparison stops at the first field that differs, starting with Type.
            if (o1.Type != o2.Type)
            {
                return false;
            }

            if (o1.HasChangeLight != o2.HasChangeLight)
            {
                return false;
            }

            // Comparing strings with != checks their contents ordinally, so two separately built
            // but identical keys count as equal. A null key equals only another null key, not an
            // empty string.
            if (o1.SunLight != o2.SunLight)
            {
                return false;
            }

            if (o1.MoonLight != o2.MoonLight)
            {
                return false;
            }

            if (o1.IsPlayerLightMorningShow != o2.IsPlayerLightMorningShow)
            {
                return false;
            }

            if (o1.PlayerLight != o2.PlayerLight)
            {
                return false;
            }

            return true;
        }

        public static void ExchangeMapAreaInfo(object obj, Melvitor.IExchange ex)
        {
            MapAreaInfo value = (MapAreaInfo)obj;

            if (value == null)
            {
                return;
            }

            value.Type = (ZalreRen.Models.MapModels.MapAreaType)ex.Exchange("Type", value.Type);
            value.HasChangeLight = (System.Boolean)ex.Exchange("HasChangeLight", value.HasChangeLight);
            // Each string key is replaced by what the exchange returns under its field name.
            value.SunLight = (System.String)ex.Exchange("SunLight", value.SunLight);
            value.MoonLight = (System.String)ex.Exchange("MoonLight", value.MoonLight);
            value.IsPlayerLightMorningShow = (System.Boolean)ex.Exchange("IsPlayerLightMorningShow", value.IsPlayerLightMorningShow);
            value.PlayerLight = (System.String)ex.Exchange("PlayerLight", value.PlayerLight);
        }

        #endregion

        /// <summary>
        /// 地图区域类型
        /// </summary>
        public MapAreaType Type;
        /// <summary>
        /// 是否有光照
        /// </summary>
        public Boolean HasChangeLight = false;
        /// <summary>
        /// 太阳地图变色
        /// </summary>
        public String SunLight;
        /// <summary>
        /// 太阳地图变色数据源方法
        /// </summary>
        /// <returns></returns>
        public ZalreRen.Models.ViewModels.LightConfigInfo GetSunLightObject()
        {
            // The key is resolved on every call. If the stored object is not a LightConfigInfo,
            // the as cast yields null instead of throwing. HasChangeLight is not checked here, so
            // callers decide whether this light applies.
            return Melvitor.DataStorage.GetObject(this.SunLight, typeof(ZalreRen.Models.ViewModels.LightConfigInfo)) as ZalreRen.Models.ViewModels.LightConfigInfo;
        }
        /// <summary>
        /// 月亮地图变色
        /// </summary>
        public String MoonLight;
        /// <summary>
        /// 月亮地图变色数据源方法
        /// </summary>
        /// <returns></returns>
        public ZalreRen.Models.ViewModels.LightConfigInfo GetMoonLightObject()
        {
            // Resolved the same way as the sun light, but from the MoonLight key.
            return Melvitor.DataStorage.GetObject(this.MoonLight, typeof(ZalreRen.Models.ViewModels.LightConfigInfo)) as ZalreRen.Models.ViewModels.LightConfigInfo;
        }
        /// <summary>
        /// 是否开启人物变色显示
        /// </summary>
        public Boolean IsPlayerLightMorningShow = false;
        /// <summary>
        /// 人物变色
        /// </summary>
        public String PlayerLight;
        /// <summary>
        /// 人物变色数据源方法
        /// </summary>
        /// <returns></returns>
        public ZalreRen.Models.ViewModels.LightConfigInfo GetPlayerLightObject()
        {
            // This lookup ignores IsPlayerLightMorningShow; only the PlayerLight key decides which
            // configuration comes back.
            return Melvitor.DataStorage.GetObject(this.PlayerLight, typeof(ZalreRen.Models.ViewModels.LightConfigInfo)) as ZalreRen.Models.ViewModels.LightConfigInfo;
        }
    };
}
