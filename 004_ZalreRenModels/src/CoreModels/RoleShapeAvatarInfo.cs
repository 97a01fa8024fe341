/*
 * Stores 27 string slots that each hold a location value for one role shape: a default, four arena
 * states, a main-screen value, thirteen main-screen actions and eight hand/foot attachment points.
 * Callers reach a single slot through a RoleShapeAvatarLocationType value with SetByType and
 * GetByType. The static methods take and return plain objects and work with Melvitor readers,
 * writers and exchangers. Read, write and exchange each use the field's own name as the node or
 * key name. Every static method visits the same 27 fields in the same order. A field added to the
 * class must therefore be added to both switches and to all five static methods, or it will be
 * lost when the object is loaded, saved, cloned, compared or exchanged.
 */
namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 角色形态(头像及动态形象)动态形象位置
    /// </summary>
    public class RoleShapeAvatarInfo
    {
        /// <summary>
        /// 默认位置
        /// </summary>
        public string Default;
        /// <summary>
        /// 赛场奔跑
        /// </summary>
        public string S_01;
        /// <summary>
        /// 赛场竞技
        /// </summary>
        public string S_02;
        /// <summary>
        /// 赛场等待
        /// </summary>
        public string S_03;
        /// <summary>
        /// 赛场冲刺
        /// </summary>
        public string S_04;
        /// <summary>
        /// 主界面
        /// </summary>
        public string G_01;

        #region 主界面行动

        /// <summary>
        /// 主界面行动 - 乱 - 清道夫状态 -x
        /// </summary>
        public string LX01_x;
        /// <summary>
        /// 主界面行动 - 运砂石 - -x
        /// </summary>
        public string YJ01_x;
        /// <summary>
        /// 主界面行动 - 埋沙 - -x
        /// </summary>
        public string MM01_x;
        /// <summary>
        /// 主界面行动 - 挖沙 - -x
        /// </summary>
        public string HZ01_x;
        /// <summary>
        /// 主界面行动 - 搭桥 - 1 - -x
        /// </summary>
        public string TF01_x;
        /// <summary>
        /// 主界面行动 - 搭桥 - 2 - -x
        /// </summary>
        public string TF02_x;
        /// <summary>
        /// 主界面行动 - 搭桥 - 3 - -x
        /// </summary>
        public string TF03_x;
        /// <summary>
        /// 主界面行动 - 搭桥 - 4 - -x
        /// </summary>
        public string TF04_x;
        /// <summary>
        /// 主界面行动 - 搭桥 - 5 - -x
        /// </summary>
        public string TF05_x;
        /// <summary>
        /// 主界面行动 - 搭桥进 - 6 - -x
        /// </summary>
        public string TF06_x;
        /// <summary>
        /// 主界面行动 - 搭桥出 - 7 - -x
        /// </summary>
        public string TF07_x;
        /// <summary>
        /// 主界面行动 - 短期限制动画名称 - -x
        /// </summary>
        public string ZS01_x;
        /// <summary>
        /// 主界面行动 - 长期限制动画名称, -x
        /// </summary>
        public string FZ01_x;
        #endregion

        #region 手脚位置(配饰用)

        /// <summary>
        /// 左手位置
        /// </summary>
        public string LH_01;
        /// <summary>
        /// 左手位置2
        /// </summary>
        public string LH_02;
        /// <summary>
        /// 右手位置
        /// </summary>
        public string RH_01;
        /// <summary>
        /// 右手位置2
        /// </summary>
        public string RH_02;
        /// <summary>
        /// 左脚位置
        /// </summary>
        public string LF_01;
        /// <summary>
        /// 左脚位置2
        /// </summary>
        public string LF_02;
        /// <summary>
        /// 右脚位置
        /// </summary>
        public string RF_01;
        /// <summary>
        /// 右脚位置2
        /// </summary>
        public string RF_02;

        #endregion

        /// <summary>
        /// Writes path into the one field that matches type. Assigning the same type again
        /// overwrites the earlier value. For example, SetByType(TF03_x, "a") followed by
        /// SetByType(TF03_x, "b") leaves TF03_x as "b" and changes no other field.
        /// </summary>
        public void SetByType(RoleShapeAvatarLocationType type, string path)
        {
            // Each case sets exactly one field and then breaks, so one call never touches more
            // than one slot. A new enum member needs its own case here and in GetByType, or the
            // two methods will drift apart.
            switch (type)
            {
                case RoleShapeAvatarLocationType.Default:
                    Default = path;
                    break;
                case RoleShapeAvatarLocationType.S_01:
                    S_01 = path;
                    break;
                case RoleShapeAvatarLocationType.S_02:
                    S_02 = path;
                    break;
                case RoleShapeAvatarLocationType.S_03:
                    S_03 = path;
                    break;
                case RoleShapeAvatarLocationType.S_04:
                    S_04 = path;
                    break;
                case RoleShapeAvatarLocationType.G_01:
                    G_01 = path;
                    break;
                case RoleShapeAvatarLocationType.LX01_x:
                    LX01_x = path;
                    break;
                case RoleShapeAvatarLocationType.YJ01_x:
                    YJ01_x = path;
                    break;
                case RoleShapeAvatarLocationType.MM01_x:
                    MM01_x = path;
                    break;
                case RoleShapeAvatarLocationType.HZ01_x:
                    HZ01_x = path;
                    break;
                case RoleShapeAvatarLocationType.TF01_x:
                    TF01_x = path;
                    break;
                case RoleShapeAvatarLocationType.TF02_x:
                    TF02_x = path;
                    break;
                case RoleShapeAvatarLocationType.TF03_x:
                    TF03_x = path;
                    break;
                case RoleShapeAvatarLocationType.TF04_x:
                    TF04_x = path;
                    break;
                case RoleShapeAvatarLocationType.TF05_x:
                    TF05_x = path;
                    break;
                case RoleShapeAvatarLocationType.TF06_x:
                    TF06_x = path;
                    break;
                case RoleShapeAvatarLocationType.TF07_x:
                    TF07_x = path;
                    break;
                case RoleShapeAvatarLocationType.ZS01_x:
                    ZS01_x = path;
                    break;
                case RoleShapeAvatarLocationType.FZ01_x:
                    FZ01_x = path;
                    break;
                case RoleShapeAvatarLocationType.LH_01:
                    LH_01 = path;
                    break;
                case RoleShapeAvatarLocationType.LH_02:
                    LH_02 = path;
                    break;
                case RoleShapeAvatarLocationType.RH_01:
                    RH_01 = path;
                    break;
                case RoleShapeAvatarLocationType.RH_02:
                    RH_02 = path;
                    break;
                case RoleShapeAvatarLocationType.LF_01:
                    LF_01 = path;
                    break;
                case RoleShapeAvatarLocationType.LF_02:
                    LF_02 = path;
                    break;
                case RoleShapeAvatarLocationType.RF_01:
                    RF_01 = path;
                    break;
                case RoleShapeAvatarLocationType.RF_02:
                    RF_02 = path;
                    break;
                // A type that matches no case is ignored without error and the object stays
                // unchanged. The caller gets no sign that the value was not stored.
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns the field that matches type, so it mirrors SetByType case for case. A slot that
        /// was never set still holds the default null for a string field. That means a null result
        /// cannot tell an unset slot apart from an unmatched type.
        /// </summary>
        public string GetByType(RoleShapeAvatarLocationType type)
        {
            // Each case returns straight away, so control reaches the code after the switch only
            // for a type that no case lists.
            switch (type)
            {
                case RoleShapeAvatarLocationType.Default:
                    return Default;
                case RoleShapeAvatarLocationType.S_01:
                    return S_01;
                case RoleShapeAvatarLocationType.S_02:
                    return S_02;
                case RoleShapeAvatarLocationType.S_03:
                    return S_03;
                case RoleShapeAvatarLocationType.S_04:
                    return S_04;
                case RoleShapeAvatarLocationType.G_01:
                    return G_01;
                case RoleShapeAvatarLocationType.LX01_x:
                    return LX01_x;
                case RoleShapeAvatarLocationType.YJ01_x:
                    return YJ01_x;
                case RoleShapeAvatarLocationType.MM01_x:
                    return MM01_x;
                case RoleShapeAvatarLocationType.HZ01_x:
                    return HZ01_x;
                case RoleShapeAvatarLocationType.TF01_x:
                    return TF01_x;
                case RoleShapeAvatarLocationType.TF02_x:
                    return TF02_x;
                case RoleShapeAvatarLocationType.TF03_x:
                    return TF03_x;
                case RoleShapeAvatarLocationType.TF04_x:
                    return TF04_x;
                case RoleShapeAvatarLocationType.TF05_x:
                    return TF05_x;
                case RoleShapeAvatarLocationType.TF06_x:
                    return TF06_x;
                case RoleShapeAvatarLocationType.TF07_x:
                    return TF07_x;
                case RoleShapeAvatarLocationType.ZS01_x:
                    return ZS01_x;
                case RoleShapeAvatarLocationType.FZ01_x:
                    return FZ01_x;
                case RoleShapeAvatarLocationType.LH_01:
                    return LH_01;
                case RoleShapeAvatarLocationType.LH_02:
                    return LH_02;
                case RoleShapeAvatarLocationType.RH_01:
                    return RH_01;
                case RoleShapeAvatarLocationType.RH_02:
                    return RH_02;
                case RoleShapeAvatarLocationType.LF_01:
                    return LF_01;
                case RoleShapeAvatarLocationType.LF_02:
                    return LF_02;
                case RoleShapeAvatarLocationType.RF_01:
                    return RF_01;
                case RoleShapeAvatarLocationType.RF_02:
                    return RF_02;
            }

            // Fallback for an unmatched type. GetByType(x) for such a type returns null even after
            // SetByType(x, path), because SetByType also ignored it.
            return null;
        }

        /// <summary>
        /// Deserializer that builds a fresh instance and fills every field from the reader node
        /// that has the same name. It returns object so it has the same shape as the other static
        /// helpers.
        /// </summary>
        public static object ReadRoleShapeAvatarInfo(Melvitor.IDataReader reader)
        {
            // A new instance is created on every call, so reading never changes an object that
            // already exists.
            RoleShapeAvatarInfo value = new RoleShapeAvatarInfo();

            // Each field takes whatever ReadString returns for its named node. The node name
            // string must stay identical to the one used in WriteRoleShapeAvatarInfo, or a value
            // that is written will not be read back.
            value.Default = Melvitor.ObjectType.ReadString(reader.Node("Default"));
            value.S_01 = Melvitor.ObjectType.ReadString(reader.Node("S_01"));
            value.S_02 = Melvitor.ObjectType.ReadString(reader.Node("S_02"));
            value.S_03 = Melvitor.ObjectType.ReadString(reader.Node("S_03"));
            value.S_04 = Melvitor.ObjectType.ReadString(reader.Node("S_04"));
            value.G_01 = Melvitor.ObjectType.ReadString(reader.Node("G_01"));
            value.LX01_x = Melvitor.ObjectType.ReadString(reader.Node("LX01_x"));
            value.YJ01_x = Melvitor.ObjectType.ReadString(reader.Node("YJ01_x"));
            value.MM01_x = Melvitor.ObjectType.ReadString(reader.Node("MM01_x"));
            value.HZ01_x = Melvitor.ObjectType.ReadString(reader.Node("HZ01_x"));
            value.TF01_x = Melvitor.ObjectType.ReadString(reader.Node("TF01_x"));
            value.TF02_x = Melvitor.ObjectType.ReadString(reader.Node("TF02_x"));
            value.TF03_x = Melvitor.ObjectType.ReadString(reader.Node("TF03_x"));
            value.TF04_x = Melvitor.ObjectType.ReadString(reader.Node("TF04_x"));
            value.TF05_x = Melvitor.ObjectType.ReadString(reader.Node("TF05_x"));
            value.TF06_x = Melvitor.ObjectType.ReadString(reader.Node("TF06_x"));
            value.TF07_x = Melvitor.ObjectType.ReadString(reader.Node("TF07_x"));
            value.ZS01_x = Melvitor.ObjectType.ReadString(reader.Node("ZS01_x"));
            value.FZ01_x = Melvitor.ObjectType.ReadString(reader.Node("FZ01_x"));
            value.LH_01 = Melvitor.ObjectType.ReadString(reader.Node("LH_01"));
            value.LH_02 = Melvitor.ObjectType.ReadString(reader.Node("LH_02"));
            value.RH_01 = Melvitor.ObjectType.ReadString(reader.Node("RH_01"));
            value.RH_02 = Melvitor.ObjectType.ReadString(reader.Node("RH_02"));
            value.LF_01 = Melvitor.ObjectType.ReadString(reader.Node("LF_01"));
            value.LF_02 = Melvitor.ObjectType.ReadString(reader.Node("LF_02"));
            value.RF_01 = Melvitor.ObjectType.ReadString(reader.Node("RF_01"));
            value.RF_02 = Melvitor.ObjectType.ReadString(reader.Node("RF_02"));


            // Every field in the returned object has been assigned from the reader, including any
            // that ReadString left null.
            return value;
        }

        /// <summary>
        /// Serializer and counterpart to ReadRoleShapeAvatarInfo: it writes every field under a
        /// node with the field's name. value must be a RoleShapeAvatarInfo or null. Any other type
        /// makes the cast throw InvalidCastException before anything is written.
        /// </summary>
        public static void WriteRoleShapeAvatarInfo(Melvitor.IDataWriter writer, object value)
        {
            RoleShapeAvatarInfo target = (RoleShapeAvatarInfo)value;
            // A null object writes no nodes at all, not 27 empty ones. A later read would then get
            // whatever ReadString returns for nodes that are absent.
            if (target == null)
            {
                return;
            }


            // The order and names here match the read method one to one. A round trip of write and
            // then read should give the same field values for strings that ReadString and
            // WriteString keep intact.
            Melvitor.ObjectType.WriteString(writer.Node("Default"), target.Default);
            Melvitor.ObjectType.WriteString(writer.Node("S_01"), target.S_01);
            Melvitor.ObjectType.WriteString(writer.Node("S_02"), target.S_02);
            Melvitor.ObjectType.WriteString(writer.Node("S_03"), target.S_03);
            Melvitor.ObjectType.WriteString(writer.Node("S_04"), target.S_04);
            Melvitor.ObjectType.WriteString(writer.Node("G_01"), target.G_01);
            Melvitor.ObjectType.WriteString(writer.Node("LX01_x"), target.LX01_x);
            Melvitor.ObjectType.WriteString(writer.Node("YJ01_x"), target.YJ01_x);
            Melvitor.ObjectType.WriteString(writer.Node("MM01_x"), target.MM01_x);
            Melvitor.ObjectType.WriteString(writer.Node("HZ01_x"), target.HZ01_x);
            Melvitor.ObjectType.WriteString(writer.Node("TF01_x"), target.TF01_x);
            Melvitor.ObjectType.WriteString(writer.Node("TF02_x"), target.TF02_x);
            Melvitor.ObjectType.WriteString(writer.Node("TF03_x"), target.TF03_x);
            Melvitor.ObjectType.WriteString(writer.Node("TF04_x"), target.TF04_x);
            Melvitor.ObjectType.WriteString(writer.Node("TF05_x"), target.TF05_x);
            Melvitor.ObjectType.WriteString(writer.Node("TF06_x"), target.TF06_x);
            Melvitor.ObjectType.WriteString(writer.Node("TF07_x"), target.TF07_x);
            Melvitor.ObjectType.WriteString(writer.Node("ZS01_x"), target.ZS01_x);
            Melvitor.ObjectType.WriteString(writer.Node("FZ01_x"), target.FZ01_x);
            Melvitor.ObjectType.WriteString(writer.Node("LH_01"), target.LH_01);
            Melvitor.ObjectType.WriteString(writer.Node("LH_02"), target.LH_02);
            Melvitor.ObjectType.WriteString(writer.Node("RH_01"), target.RH_01);
            Melvitor.ObjectType.WriteString(writer.Node("RH_02"), target.RH_02);
            Melvitor.ObjectType.WriteString(writer.Node("LF_01"), target.LF_01);
            Melvitor.ObjectType.WriteString(writer.Node("LF_02"), target.LF_02);
            Melvitor.ObjectType.WriteString(writer.Node("RF_01"), target.RF_01);
            Melvitor.ObjectType.WriteString(writer.Node("RF_02"), target.RF_02);

        }

        /// <summary>
        /// Copies all fields from source into target, and returns target. autoNew decides the
        /// result when source is null. Because the strings are copied by reference, the copy shares
        /// string instances with source. Strings are immutable, so later assignments to either
        /// object do not show up in the other.
        /// </summary>
        public static object CloneRoleShapeAvatarInfo(object source, object target, bool autoNew)
        {
            // A null source never touches target. With autoNew true the caller gets a new,
            // all-null instance. With autoNew false it gets null, and any target that was passed
            // in is neither returned nor changed.
            if (source == null)
            {
                if (autoNew)
                {
                    return new RoleShapeAvatarInfo();
                }
                else
                {
                    return null;
                }
            }

            // The cast throws InvalidCastException when source is not a RoleShapeAvatarInfo. The
            // same holds for target on the next line.
            RoleShapeAvatarInfo s = (RoleShapeAvatarInfo)source;
            
            // A target that is given is filled in place and is the same reference that comes back.
            // Only when target is null is a new instance made. Clone(s, t, false) with a non-null
            // t therefore returns t itself, with all 27 fields overwritten.
            RoleShapeAvatarInfo t = target != null ? (RoleShapeAvatarInfo)target : new RoleShapeAvatarInfo();
            
            // Each field is assigned without any check, so null values in source overwrite
            // non-null values in target.
            t.Default = s.Default;
            t.S_01 = s.S_01;
            t.S_02 = s.S_02;
            t.S_03 = s.S_03;
            t.S_04 = s.S_04;
            t.G_01 = s.G_01;
            t.LX01_x = s.LX01_x;
            t.YJ01_x = s.YJ01_x;
            t.MM01_x = s.MM01_x;
            t.HZ01_x = s.HZ01_x;
            t.TF01_x = s.TF01_x;
            t.TF02_x = s.TF02_x;
            t.TF03_x = s.TF03_x;
            t.TF04_x = s.TF04_x;
            t.TF05_x = s.TF05_x;
            t.TF06_x = s.TF06_x;
            t.TF07_x = s.TF07_x;
            t.ZS01_x = s.ZS01_x;
            t.FZ01_x = s.FZ01_x;
            t.LH_01 = s.LH_01;
            t.LH_02 = s.LH_02;
            t.RH_01 = s.RH_01;
            t.RH_02 = s.RH_02;
            t.LF_01 = s.LF_01;
            t.LF_02 = s.LF_02;
            t.RF_01 = s.RF_01;
            t.RF_02 = s.RF_02;


            // Returns either the caller's target or the new instance made above. In both cases it
            // holds exactly source's 27 values.
            return t;
        }


        /// <summary>
        /// Value equality across all 27 fields. Both arguments are cast first, so a non-null
        /// argument of another type throws InvalidCastException instead of returning false.
        /// </summary>
        public static bool ObjectEqualsRoleShapeAvatarInfo(object obj1, object obj2)
        {
            RoleShapeAvatarInfo o1 = (RoleShapeAvatarInfo)obj1;
            RoleShapeAvatarInfo o2 = (RoleShapeAvatarInfo)obj2;

            // Two nulls count as equal. This lets a missing object compare equal to another
            // missing one.
            if (o1 == null && o2 == null)
            {
                return true;
            }
            else if (o1 == null || o2 == null)
            {
                // Exactly one null never equals an instance, not even one whose fields are all
                // null.
                return false;
            }

            // The string != operator compares contents ordinally and is case-sensitive. "A"
            // against "a" returns false here at the first field, and null against "" also differs.
            // The checks stop at the first field that differs, so the later fields are not
            // compared.
            if (o1.Default != o2.Default) return false;
            if (o1.S_01 != o2.S_01) return false;
            if (o1.S_02 != o2.S_02) return false;
            if (o1.S_03 != o2.S_03) return false;
            if (o1.S_04 != o2.S_04) return false;
            if (o1.G_01 != o2.G_01) return false;
            if (o1.LX01_x != o2.LX01_x) return false;
            if (o1.YJ01_x != o2.YJ01_x) return false;
            if (o1.MM01_x != o2.MM01_x) return false;
            if (o1.HZ01_x != o2.HZ01_x) return false;
            if (o1.TF01_x != o2.TF01_x) return false;
            if (o1.TF02_x != o2.TF02_x) return false;
            if (o1.TF03_x != o2.TF03_x) return false;
            if (o1.TF04_x != o2.TF04_x) return false;
            if (o1.TF05_x != o2.TF05_x) return false;
            if (o1.TF06_x != o2.TF06_x) return false;
            if (o1.TF07_x != o2.TF07_x) return false;
            if (o1.ZS01_x != o2.ZS01_x) return false;
            if (o1.FZ01_x != o2.FZ01_x) return false;
            if (o1.LH_01 != o2.LH_01) return false;
            if (o1.LH_02 != o2.LH_02) return false;
            if (o1.RH_01 != o2.RH_01) return false;
            if (o1.RH_02 != o2.RH_02) return false;
            if (o1.LF_01 != o2.LF_01) return false;
            if (o1.LF_02 != o2.LF_02) return false;
            if (o1.RF_01 != o2.RF_01) return false;
            if (o1.RF_02 != o2.RF_02) return false;
            // Reached only when all 27 pairs matched, whether as equal strings or as nulls on both
            // sides.
            return true;

        }

        /// <summary>
        /// Passes each field to the exchanger under its field name and stores back what the
        /// exchanger returns. This lets a single call both read and write the object in place. A
        /// null object is left alone and makes no Exchange calls.
        /// </summary>
        public static void ExchangeRoleShapeAvatarInfo(object obj, Melvitor.IExchange ex)
        {
            // As elsewhere, an argument of another type throws InvalidCastException here.
            RoleShapeAvatarInfo target = (RoleShapeAvatarInfo)obj;
            if (target == null)
            {
                return;
            }


            // Whatever Exchange returns replaces the field, even null. A returned value that is
            // not a string makes the (string) cast throw, and the fields already exchanged before
            // that point keep their new values. The key strings must match those used by the read
            // and write methods if the same data flows through both paths.
            target.Default = (string)ex.Exchange("Default", target.Default);
            target.S_01 = (string)ex.Exchange("S_01", target.S_01);
            target.S_02 = (string)ex.Exchange("S_02", target.S_02);
            target.S_03 = (string)ex.Exchange("S_03", target.S_03);
            target.S_04 = (string)ex.Exchange("S_04", target.S_04);
            target.G_01 = (string)ex.Exchange("G_01", target.G_01);
            target.LX01_x = (string)ex.Exchange("LX01_x", target.LX01_x);
            target.YJ01_x = (string)ex.Exchange("YJ01_x", target.YJ01_x);
            target.MM01_x = (string)ex.Exchange("MM01_x", target.MM01_x);
            target.HZ01_x = (string)ex.Exchange("HZ01_x", target.HZ01_x);
            target.TF01_x = (string)ex.Exchange("TF01_x", target.TF01_x);
            target.TF02_x = (string)ex.Exchange("TF02_x", target.TF02_x);
            target.TF03_x = (string)ex.Exchange("TF03_x", target.TF03_x);
            target.TF04_x = (string)ex.Exchange("TF04_x", target.TF04_x);
            target.TF05_x = (string)ex.Exchange("TF05_x", target.TF05_x);
            target.TF06_x = (string)ex.Exchange("TF06_x", target.TF06_x);
            target.TF07_x = (string)ex.Exchange("TF07_x", target.TF07_x);
            target.ZS01_x = (string)ex.Exchange("ZS01_x", target.ZS01_x);
            target.FZ01_x = (string)ex.Exchange("FZ01_x", target.FZ01_x);
            target.LH_01 = (string)ex.Exchange("LH_01", target.LH_01);
            target.LH_02 = (string)ex.Exchange("LH_02", target.LH_02);
            target.RH_01 = (string)ex.Exchange("RH_01", target.RH_01);
            target.RH_02 = (string)ex.Exchange("RH_02", target.RH_02);
            target.LF_01 = (string)ex.Exchange("LF_01", target.LF_01);
            target.LF_02 = (string)ex.Exchange("LF_02", target.LF_02);
            target.RF_01 = (string)ex.Exchange("RF_01", target.RF_01);
            target.RF_02 = (string)ex.Exchange("RF_02", target.RF_02);

        }

    }
}
