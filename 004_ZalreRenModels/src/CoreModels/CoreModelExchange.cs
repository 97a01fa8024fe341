/*
 * Defines four plain data classes that hold string slots keyed by enum values, and gives each
 * class a set of static routines to read, write, clone, compare and exchange it through the
 * Melvitor reader, writer and exchange interfaces. Within each class, every routine visits the
 * fields in one fixed order and uses node names that match the field names, so Read, Write and
 * Exchange agree on the keys. RoleShapeIconInfo nests three other model classes and does not
 * handle their fields itself: it hands each nested field to a type-info entry on
 * CoreModelFormatter. The static routines take and return model instances as object, so callers
 * must pass the matching class or null; any other type fails the cast.
 */
using System;
using System.Collections.Generic;
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// Holds one string per RoleShapeBmAvatarLocationType value, twenty in all, with each field
    /// named after its enum member; SetByType and GetByType map an enum value to its field, and the
    /// static routines below serialize, copy and compare all twenty fields.
    /// </summary>
    public class RoleShapeBmAvatarInfo
    {
        public String Default;
        public String BM_S_01;
        public String BM_S_02;
        public String BM_S_03;
        public String BM_G_01;
        public String BM_LX01_x;
        public String BM_TF01_x;
        public String BM_TF02_x;
        public String BM_TF03_x;
        public String BM_TF04_x;
        public String BM_ZS01_x;
        public String BM_FZ01_x;
        public String BM_LH_01;
        public String BM_LH_02;
        public String BM_RH_01;
        public String BM_RH_02;
        public String BM_LF_01;
        public String BM_LF_02;
        public String BM_RF_01;
        public String BM_RF_02;

        /// <summary>
        /// Stores path in the field that matches type. An enum value with no case, for example one
        /// cast from an out-of-range integer, falls through the switch and nothing changes. Each
        /// case must stay in step with GetByType, or a value set under one key could not be read
        /// back under the same key.
        /// </summary>
        public void SetByType(RoleShapeBmAvatarLocationType type, String path)
        {
            switch (type)
            {
                case RoleShapeBmAvatarLocationType.Default:
                    Default = path;
                    break;
                case RoleShapeBmAvatarLocationType.BM_S_01:
                    BM_S_01 = path;
                    break;
                case RoleShapeBmAvatarLocationType.BM_S_02:
                    BM_S_02 = path;
                    break;
                case RoleShapeBmAvatarLocationType.BM_S_03:
                    BM_S_03 = path;
                    break;
                case RoleShapeBmAvatarLocationType.BM_G_01:
                    BM_G_01 = path;
                    break;
                case RoleShapeBmAvatarLocationType.BM_LX01_x:
                    BM_LX01_x = path;
                    break;
                case RoleShapeBmAvatarLocationType.BM_TF01_x:
                    BM_TF01_x = path;
                    break;
                case RoleShapeBmAvatarLocationType.BM_TF02_x:
                    BM_TF02_x = path;
                    break;
                case RoleShapeBmAvatarLocationType.BM_TF03_x:
                    BM_TF03_x = path;
                    break;
                case RoleShapeBmAvatarLocationType.BM_TF04_x:
                    BM_TF04_x = path;
                    break;
                case RoleShapeBmAvatarLocationType.BM_ZS01_x:
                    BM_ZS01_x = path;
                    break;
                case RoleShapeBmAvatarLocationType.BM_FZ01_x:
                    BM_FZ01_x = path;
                    break;
                case RoleShapeBmAvatarLocationType.BM_LH_01:
                    BM_LH_01 = path;
                    break;
                case RoleShapeBmAvatarLocationType.BM_LH_02:
                    BM_LH_02 = path;
                    break;
                case RoleShapeBmAvatarLocationType.BM_RH_01:
                    BM_RH_01 = path;
                    break;
                case RoleShapeBmAvatarLocationType.BM_RH_02:
                    BM_RH_02 = path;
                    break;
                case RoleShapeBmAvatarLocationType.BM_LF_01:
                    BM_LF_01 = path;
                    break;
                case RoleShapeBmAvatarLocationType.BM_LF_02:
                    BM_LF_02 = path;
                    break;
                case RoleShapeBmAvatarLocationType.BM_RF_01:
                    BM_RF_01 = path;
                    break;
                case RoleShapeBmAvatarLocationType.BM_RF_02:
                    BM_RF_02 = path;
                    break;
            }
        }

        /// <summary>
        /// Returns the field that SetByType writes for the same type, so SetByType(t, p) followed
        /// by GetByType(t) yields p. A field that was never set returns null, because C# reference
        /// fields start out null.
        /// </summary>
        public string GetByType(RoleShapeBmAvatarLocationType type)
        {
            switch (type)
            {
                case RoleShapeBmAvatarLocationType.Default:
                    return Default;
                case RoleShapeBmAvatarLocationType.BM_S_01:
                    return BM_S_01;
                case RoleShapeBmAvatarLocationType.BM_S_02:
                    return BM_S_02;
                case RoleShapeBmAvatarLocationType.BM_S_03:
                    return BM_S_03;
                case RoleShapeBmAvatarLocationType.BM_G_01:
                    return BM_G_01;
                case RoleShapeBmAvatarLocationType.BM_LX01_x:
                    return BM_LX01_x;
                case RoleShapeBmAvatarLocationType.BM_TF01_x:
                    return BM_TF01_x;
                case RoleShapeBmAvatarLocationType.BM_TF02_x:
                    return BM_TF02_x;
                case RoleShapeBmAvatarLocationType.BM_TF03_x:
                    return BM_TF03_x;
                case RoleShapeBmAvatarLocationType.BM_TF04_x:
                    return BM_TF04_x;
                case RoleShapeBmAvatarLocationType.BM_ZS01_x:
                    return BM_ZS01_x;
                case RoleShapeBmAvatarLocationType.BM_FZ01_x:
                    return BM_FZ01_x;
                case RoleShapeBmAvatarLocationType.BM_LH_01:
                    return BM_LH_01;
                case RoleShapeBmAvatarLocationType.BM_LH_02:
                    return BM_LH_02;
                case RoleShapeBmAvatarLocationType.BM_RH_01:
                    return BM_RH_01;
                case RoleShapeBmAvatarLocationType.BM_RH_02:
                    return BM_RH_02;
                case RoleShapeBmAvatarLocationType.BM_LF_01:
                    return BM_LF_01;
                case RoleShapeBmAvatarLocationType.BM_LF_02:
                    return BM_LF_02;
                case RoleShapeBmAvatarLocationType.BM_RF_01:
                    return BM_RF_01;
                case RoleShapeBmAvatarLocationType.BM_RF_02:
                    return BM_RF_02;
            }
            // Only an enum value with no case above reaches this line. Callers get null, the same
            // result as an unset slot, so the two cases cannot be told apart.
            return null;
        }

        /// <summary>
        /// Always builds a fresh instance and fills all twenty fields from child nodes named
        /// exactly like the fields. These key strings must match the ones used by the Write and
        /// Exchange routines.
        /// </summary>
        public static object ReadRoleShapeBmAvatarInfo(IDataReader reader)
        {
            // Reads run in field declaration order; what ReadString yields for an absent node is
            // up to the reader implementation.
            RoleShapeBmAvatarInfo target = new RoleShapeBmAvatarInfo();target.Default = reader.Node("Default").ReadString();target.BM_S_01 = reader.Node("BM_S_01").ReadString();target.BM_S_02 = reader.Node("BM_S_02").ReadString();target.BM_S_03 = reader.Node("BM_S_03").ReadString();target.BM_G_01 = reader.Node("BM_G_01").ReadString();target.BM_LX01_x = reader.Node("BM_LX01_x").ReadString();target.BM_TF01_x = reader.Node("BM_TF01_x").ReadString();target.BM_TF02_x = reader.Node("BM_TF02_x").ReadString();target.BM_TF03_x = reader.Node("BM_TF03_x").ReadString();target.BM_TF04_x = reader.Node("BM_TF04_x").ReadString();target.BM_ZS01_x = reader.Node("BM_ZS01_x").ReadString();target.BM_FZ01_x = reader.Node("BM_FZ01_x").ReadString();target.BM_LH_01 = reader.Node("BM_LH_01").ReadString();target.BM_LH_02 = reader.Node("BM_LH_02").ReadString();target.BM_RH_01 = reader.Node("BM_RH_01").ReadString();target.BM_RH_02 = reader.Node("BM_RH_02").ReadString();target.BM_LF_01 = reader.Node("BM_LF_01").ReadString();target.BM_LF_02 = reader.Node("BM_LF_02").ReadString();target.BM_RF_01 = reader.Node("BM_RF_01").ReadString();target.BM_RF_02 = reader.Node("BM_RF_02").ReadString();return target;
        }

        /// <summary>
        /// Writes each field under a child node of the same name, in the same order the Read
        /// routine reads them.
        /// </summary>
        public static void WriteRoleShapeBmAvatarInfo(IDataWriter writer, object value)
        {
            RoleShapeBmAvatarInfo target = (RoleShapeBmAvatarInfo)value;
            // A null value writes no nodes at all, whereas an instance whose fields are all null
            // still writes all twenty node names.
            if (target == null)
            {
                return;
            }
            writer.Node("Default").WriteString(target.Default);writer.Node("BM_S_01").WriteString(target.BM_S_01);writer.Node("BM_S_02").WriteString(target.BM_S_02);writer.Node("BM_S_03").WriteString(target.BM_S_03);writer.Node("BM_G_01").WriteString(target.BM_G_01);writer.Node("BM_LX01_x").WriteString(target.BM_LX01_x);writer.Node("BM_TF01_x").WriteString(target.BM_TF01_x);writer.Node("BM_TF02_x").WriteString(target.BM_TF02_x);writer.Node("BM_TF03_x").WriteString(target.BM_TF03_x);writer.Node("BM_TF04_x").WriteString(target.BM_TF04_x);writer.Node("BM_ZS01_x").WriteString(target.BM_ZS01_x);writer.Node("BM_FZ01_x").WriteString(target.BM_FZ01_x);writer.Node("BM_LH_01").WriteString(target.BM_LH_01);writer.Node("BM_LH_02").WriteString(target.BM_LH_02);writer.Node("BM_RH_01").WriteString(target.BM_RH_01);writer.Node("BM_RH_02").WriteString(target.BM_RH_02);writer.Node("BM_LF_01").WriteString(target.BM_LF_01);writer.Node("BM_LF_02").WriteString(target.BM_LF_02);writer.Node("BM_RF_01").WriteString(target.BM_RF_01);writer.Node("BM_RF_02").WriteString(target.BM_RF_02);
        }

        /// <summary>
        /// Copies source into target and returns target. When source is null, target is ignored and
        /// autoNew chooses between a new empty instance and null. When target is null, a new
        /// instance receives the copy, so Clone(x, null, false) gives a fresh copy of x.
        /// </summary>
        public static object CloneRoleShapeBmAvatarInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new RoleShapeBmAvatarInfo() : null;
            }

            RoleShapeBmAvatarInfo instance = (RoleShapeBmAvatarInfo)source;
            // A target that is given is overwritten in place, so existing references to it see the
            // new values.
            RoleShapeBmAvatarInfo targetCasted = target != null ? (RoleShapeBmAvatarInfo)target : new RoleShapeBmAvatarInfo();
            // Assignment copies string references. Strings cannot change in place, so the copy and
            // the source stay independent.
            targetCasted.Default = instance.Default;targetCasted.BM_S_01 = instance.BM_S_01;targetCasted.BM_S_02 = instance.BM_S_02;targetCasted.BM_S_03 = instance.BM_S_03;targetCasted.BM_G_01 = instance.BM_G_01;targetCasted.BM_LX01_x = instance.BM_LX01_x;targetCasted.BM_TF01_x = instance.BM_TF01_x;targetCasted.BM_TF02_x = instance.BM_TF02_x;targetCasted.BM_TF03_x = instance.BM_TF03_x;targetCasted.BM_TF04_x = instance.BM_TF04_x;targetCasted.BM_ZS01_x = instance.BM_ZS01_x;targetCasted.BM_FZ01_x = instance.BM_FZ01_x;targetCasted.BM_LH_01 = instance.BM_LH_01;targetCasted.BM_LH_02 = instance.BM_LH_02;targetCasted.BM_RH_01 = instance.BM_RH_01;targetCasted.BM_RH_02 = instance.BM_RH_02;targetCasted.BM_LF_01 = instance.BM_LF_01;targetCasted.BM_LF_02 = instance.BM_LF_02;targetCasted.BM_RF_01 = instance.BM_RF_01;targetCasted.BM_RF_02 = instance.BM_RF_02;
            return targetCasted;
        }


        /// <summary>
        /// Compares two instances field by field with string ==, which in C# compares contents
        /// ordinally. Two separately read copies with the same text therefore count as equal.
        /// </summary>
        public static bool ObjectEqualsRoleShapeBmAvatarInfo(object obj1, object obj2)
        {
            RoleShapeBmAvatarInfo a1 = (RoleShapeBmAvatarInfo)obj1;RoleShapeBmAvatarInfo a2 = (RoleShapeBmAvatarInfo)obj2;
            // Two nulls count as equal. One null against an instance counts as unequal, whatever
            // that instance's fields hold.
            if (a1 == null && a2 == null)
                return true;
            if (a1 == null || a2 == null)
                return false;
            // Returns at the first differing field. A null field equals only another null field,
            // so an empty string is not equal to null.
            if (a1.Default != a2.Default) return false;if (a1.BM_S_01 != a2.BM_S_01) return false;if (a1.BM_S_02 != a2.BM_S_02) return false;if (a1.BM_S_03 != a2.BM_S_03) return false;if (a1.BM_G_01 != a2.BM_G_01) return false;if (a1.BM_LX01_x != a2.BM_LX01_x) return false;if (a1.BM_TF01_x != a2.BM_TF01_x) return false;if (a1.BM_TF02_x != a2.BM_TF02_x) return false;if (a1.BM_TF03_x != a2.BM_TF03_x) return false;if (a1.BM_TF04_x != a2.BM_TF04_x) return false;if (a1.BM_ZS01_x != a2.BM_ZS01_x) return false;if (a1.BM_FZ01_x != a2.BM_FZ01_x) return false;if (a1.BM_LH_01 != a2.BM_LH_01) return false;if (a1.BM_LH_02 != a2.BM_LH_02) return false;if (a1.BM_RH_01 != a2.BM_RH_01) return false;if (a1.BM_RH_02 != a2.BM_RH_02) return false;if (a1.BM_LF_01 != a2.BM_LF_01) return false;if (a1.BM_LF_02 != a2.BM_LF_02) return false;if (a1.BM_RF_01 != a2.BM_RF_01) return false;if (a1.BM_RF_02 != a2.BM_RF_02) return false;
            return true;
        }

        /// <summary>
        /// Passes each field through ex.Exchange under its node name and stores the returned value
        /// back into that field. The exchange therefore sees the current value and may replace it.
        /// A null instance is skipped.
        /// </summary>
        public static void ExchangeRoleShapeBmAvatarInfo(object obj, IExchange ex)
        {
            RoleShapeBmAvatarInfo target = (RoleShapeBmAvatarInfo)obj;
            if (target == null)
            {
                return;
            }
            // The casts to string require Exchange to return a string or null for these keys; any
            // other returned type throws InvalidCastException.
            target.Default = (System.String)ex.Exchange("Default", target.Default);target.BM_S_01 = (System.String)ex.Exchange("BM_S_01", target.BM_S_01);target.BM_S_02 = (System.String)ex.Exchange("BM_S_02", target.BM_S_02);target.BM_S_03 = (System.String)ex.Exchange("BM_S_03", target.BM_S_03);target.BM_G_01 = (System.String)ex.Exchange("BM_G_01", target.BM_G_01);target.BM_LX01_x = (System.String)ex.Exchange("BM_LX01_x", target.BM_LX01_x);target.BM_TF01_x = (System.String)ex.Exchange("BM_TF01_x", target.BM_TF01_x);target.BM_TF02_x = (System.String)ex.Exchange("BM_TF02_x", target.BM_TF02_x);target.BM_TF03_x = (System.String)ex.Exchange("BM_TF03_x", target.BM_TF03_x);target.BM_TF04_x = (System.String)ex.Exchange("BM_TF04_x", target.BM_TF04_x);target.BM_ZS01_x = (System.String)ex.Exchange("BM_ZS01_x", target.BM_ZS01_x);target.BM_FZ01_x = (System.String)ex.Exchange("BM_FZ01_x", target.BM_FZ01_x);target.BM_LH_01 = (System.String)ex.Exchange("BM_LH_01", target.BM_LH_01);target.BM_LH_02 = (System.String)ex.Exchange("BM_LH_02", target.BM_LH_02);target.BM_RH_01 = (System.String)ex.Exchange("BM_RH_01", target.BM_RH_01);target.BM_RH_02 = (System.String)ex.Exchange("BM_RH_02", target.BM_RH_02);target.BM_LF_01 = (System.String)ex.Exchange("BM_LF_01", target.BM_LF_01);target.BM_LF_02 = (System.String)ex.Exchange("BM_LF_02", target.BM_LF_02);target.BM_RF_01 = (System.String)ex.Exchange("BM_RF_01", target.BM_RF_01);target.BM_RF_02 = (System.String)ex.Exchange("BM_RF_02", target.BM_RF_02);
        }

    }
    /// <summary>
    /// Groups an enum subtype and a button icon string with three nested models. The nested fields
    /// are read, written, cloned and compared through CoreModelFormatter type-info entries rather
    /// than by calling their classes directly.
    /// </summary>
    public class RoleShapeIconInfo
    {
        public RoleShapeSubType Type;
        public String ButtonIcon;
        public RoleShapeInfo Icon;
        public RoleShapeAvatarInfo Avatar;
        public RoleShapeBmAvatarInfo BmAvatar;
        /// <summary>
        /// Reads Type through ReadEnum with the RoleShapeSubType type, then ButtonIcon, and then
        /// hands the Icon, Avatar and BmAvatar child nodes to the matching type-info Read. The
        /// returned enum object is cast through System.Enum before it is unboxed to
        /// RoleShapeSubType.
        /// </summary>
        public static object ReadRoleShapeIconInfo(IDataReader reader)
        {
            RoleShapeIconInfo target = new RoleShapeIconInfo();target.Type = (RoleShapeSubType)(System.Enum)reader.Node("Type").ReadEnum(typeof(RoleShapeSubType));target.ButtonIcon = reader.Node("ButtonIcon").ReadString();target.Icon = (RoleShapeInfo)ZalreRen.Models.CoreModels.CoreModelFormatter.RoleShapeInfoTypeInfo.Read(reader.Node("Icon"));target.Avatar = (RoleShapeAvatarInfo)ZalreRen.Models.CoreModels.CoreModelFormatter.RoleShapeAvatarInfoTypeInfo.Read(reader.Node("Avatar"));target.BmAvatar = (RoleShapeBmAvatarInfo)ZalreRen.Models.CoreModels.CoreModelFormatter.RoleShapeBmAvatarInfoTypeInfo.Read(reader.Node("BmAvatar"));
            return target;
        }

        /// <summary>
        /// Writes the fields in the same order and under the same node names that Read uses. Each
        /// nested model goes to its type-info Write along with its own child node. A null
        /// RoleShapeIconInfo writes nothing.
        /// </summary>
        public static void WriteRoleShapeIconInfo(IDataWriter writer, object value)
        {
            RoleShapeIconInfo target = (RoleShapeIconInfo)value;
            if (target == null)
            {
                return;
            }
            writer.Node("Type").WriteEnum((System.Enum)target.Type);writer.Node("ButtonIcon").WriteString(target.ButtonIcon);ZalreRen.Models.CoreModels.CoreModelFormatter.RoleShapeInfoTypeInfo.Write(writer.Node("Icon"), target.Icon);ZalreRen.Models.CoreModels.CoreModelFormatter.RoleShapeAvatarInfoTypeInfo.Write(writer.Node("Avatar"), target.Avatar);ZalreRen.Models.CoreModels.CoreModelFormatter.RoleShapeBmAvatarInfoTypeInfo.Write(writer.Node("BmAvatar"), target.BmAvatar);
        }

        /// <summary>
        /// Type and ButtonIcon are copied directly. Each nested model is cloned through its
        /// type-info entry with a null target and the caller's autoNew. The target's nested fields
        /// are therefore reassigned to whatever those clones return, rather than being filled in
        /// place.
        /// </summary>
        public static object CloneRoleShapeIconInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new RoleShapeIconInfo() : null;
            }

            RoleShapeIconInfo instance = (RoleShapeIconInfo)source;
            RoleShapeIconInfo targetCasted = target != null ? (RoleShapeIconInfo)target : new RoleShapeIconInfo();
            targetCasted.Type = instance.Type;targetCasted.ButtonIcon = instance.ButtonIcon;targetCasted.Icon = (RoleShapeInfo)ZalreRen.Models.CoreModels.CoreModelFormatter.RoleShapeInfoTypeInfo.Clone(instance.Icon, null, autoNew);targetCasted.Avatar = (RoleShapeAvatarInfo)ZalreRen.Models.CoreModels.CoreModelFormatter.RoleShapeAvatarInfoTypeInfo.Clone(instance.Avatar, null, autoNew);targetCasted.BmAvatar = (RoleShapeBmAvatarInfo)ZalreRen.Models.CoreModels.CoreModelFormatter.RoleShapeBmAvatarInfoTypeInfo.Clone(instance.BmAvatar, null, autoNew);
            return targetCasted;
        }


        /// <summary>
        /// Compares Type and ButtonIcon by value, then defers each nested model to its type-info
        /// ObjectEquals, and stops at the first mismatch. Two nulls are equal, and a null against
        /// an instance is not.
        /// </summary>
        public static bool ObjectEqualsRoleShapeIconInfo(object obj1, object obj2)
        {
            RoleShapeIconInfo a1 = (RoleShapeIconInfo)obj1;RoleShapeIconInfo a2 = (RoleShapeIconInfo)obj2;
            if (a1 == null && a2 == null)
                return true;
            if (a1 == null || a2 == null)
                return false;
            if (a1.Type != a2.Type) return false;if (a1.ButtonIcon != a2.ButtonIcon) return false;if (!CoreModelFormatter.RoleShapeInfoTypeInfo.ObjectEquals(a1.Icon, a2.Icon)) return false;if (!CoreModelFormatter.RoleShapeAvatarInfoTypeInfo.ObjectEquals(a1.Avatar, a2.Avatar)) return false;if (!CoreModelFormatter.RoleShapeBmAvatarInfoTypeInfo.ObjectEquals(a1.BmAvatar, a2.BmAvatar)) return false;
            return true;
        }

        /// <summary>
        /// Exchanges the enum field, the string field and each nested model as one value per key.
        /// The nested models are passed whole to ex.Exchange rather than being walked field by
        /// field here.
        /// </summary>
        public static void ExchangeRoleShapeIconInfo(object obj, IExchange ex)
        {
            RoleShapeIconInfo target = (RoleShapeIconInfo)obj;
            if (target == null)
            {
                return;
            }
            // Type goes into Exchange boxed, and the returned object must unbox to
            // RoleShapeSubType through the System.Enum cast or the cast throws. The nested values
            // must come back as their own model types or null.
            target.Type = (RoleShapeSubType)(System.Enum)ex.Exchange("Type", target.Type);target.ButtonIcon = (System.String)ex.Exchange("ButtonIcon", target.ButtonIcon);target.Icon = (ZalreRen.Models.CoreModels.RoleShapeInfo)ex.Exchange("Icon", target.Icon);target.Avatar = (ZalreRen.Models.CoreModels.RoleShapeAvatarInfo)ex.Exchange("Avatar", target.Avatar);target.BmAvatar = (ZalreRen.Models.CoreModels.RoleShapeBmAvatarInfo)ex.Exchange("BmAvatar", target.BmAvatar);
        }

    }
    /// <summary>
    /// Holds one string per RoleShapeLocationType value, fourteen in all. SetByType and GetByType
    /// map enum values to these fields, and the static routines below handle them in the same
    /// pattern as RoleShapeBmAvatarInfo.
    /// </summary>
    public class RoleShapeInfo
    {
        public string Default;
        public string MZ01;
        public string LS01;
        public string TF01;
        public string MM01;
        public string YJ01;
        public string BZ01;
        public string HZ01;
        public string ZB01;
        public string LX01;
        public string STSP01;
        public string ST01;
        public string TF01_2;
        public string MZ01_2;

        /// <summary>
        /// Stores path in the field that matches type. The switch lists STSP01 last while the
        /// serialization routines place it before ST01, so the case order here carries no meaning.
        /// An enum value with no case is ignored.
        /// </summary>
        public void SetByType(RoleShapeLocationType type, String path)
        {
            switch (type)
            {
                case RoleShapeLocationType.Default:
                    Default = path;
                    break;
                case RoleShapeLocationType.MZ01:
                    MZ01 = path;
                    break;
                case RoleShapeLocationType.LS01:
                    LS01 = path;
                    break;
                case RoleShapeLocationType.TF01:
                    TF01 = path;
                    break;
                case RoleShapeLocationType.MM01:
                    MM01 = path;
                    break;
                case RoleShapeLocationType.YJ01:
                    YJ01 = path;
                    break;
                case RoleShapeLocationType.BZ01:
                    BZ01 = path;
                    break;
                case RoleShapeLocationType.HZ01:
                    HZ01 = path;
                    break;
                case RoleShapeLocationType.ZB01:
                    ZB01 = path;
                    break;
                case RoleShapeLocationType.LX01:
                    LX01 = path;
                    break;
                case RoleShapeLocationType.ST01:
                    ST01 = path;
                    break;
                case RoleShapeLocationType.TF01_2:
                    TF01_2 = path;
                    break;
                case RoleShapeLocationType.MZ01_2:
                    MZ01_2 = path;
                    break;
                case RoleShapeLocationType.STSP01:
                    STSP01 = path;
                    break;
            }
        }

        /// <summary>
        /// Mirror of SetByType: returns the field written for the same type, or null when that
        /// field was never set.
        /// </summary>
        public string GetByType(RoleShapeLocationType type)
        {
            switch (type)
            {
                case RoleShapeLocationType.Default:
                    return Default;
                case RoleShapeLocationType.MZ01:
                    return MZ01;
                case RoleShapeLocationType.LS01:
                    return LS01;
                case RoleShapeLocationType.TF01:
                    return TF01;
                case RoleShapeLocationType.MM01:
                    return MM01;
                case RoleShapeLocationType.YJ01:
                    return YJ01;
                case RoleShapeLocationType.BZ01:
                    return BZ01;
                case RoleShapeLocationType.HZ01:
                    return HZ01;
                case RoleShapeLocationType.ZB01:
                    return ZB01;
                case RoleShapeLocationType.LX01:
                    return LX01;
                case RoleShapeLocationType.ST01:
                    return ST01;
                case RoleShapeLocationType.TF01_2:
                    return TF01_2;
                case RoleShapeLocationType.MZ01_2:
                    return MZ01_2;
                case RoleShapeLocationType.STSP01:
                    return STSP01;
            }
            // Only an enum value with no case reaches this line, and it yields null just like an
            // unset slot.
            return null;
        }

        /// <summary>
        /// Reads the fourteen fields from nodes with the same names into a new instance. STSP01 is
        /// read before ST01, the same order that Write, Clone, the equality check and Exchange use.
        /// </summary>
        public static object ReadRoleShapeInfo(IDataReader reader)
        {
            RoleShapeInfo target = new RoleShapeInfo();target.Default = reader.Node("Default").ReadString();target.MZ01 = reader.Node("MZ01").ReadString();target.LS01 = reader.Node("LS01").ReadString();target.TF01 = reader.Node("TF01").ReadString();target.MM01 = reader.Node("MM01").ReadString();target.YJ01 = reader.Node("YJ01").ReadString();target.BZ01 = reader.Node("BZ01").ReadString();target.HZ01 = reader.Node("HZ01").ReadString();target.ZB01 = reader.Node("ZB01").ReadString();target.LX01 = reader.Node("LX01").ReadString();target.STSP01 = reader.Node("STSP01").ReadString();target.ST01 = reader.Node("ST01").ReadString();target.TF01_2 = reader.Node("TF01_2").ReadString();target.MZ01_2 = reader.Node("MZ01_2").ReadString();
            return target;
        }

        /// <summary>
        /// Writes the fourteen fields under their own names in the order Read expects; a null value
        /// writes nothing.
        /// </summary>
        public static void WriteRoleShapeInfo(IDataWriter writer, object value)
        {
            RoleShapeInfo target = (RoleShapeInfo)value;
            if (target == null)
            {
                return;
            }
            writer.Node("Default").WriteString(target.Default);writer.Node("MZ01").WriteString(target.MZ01);writer.Node("LS01").WriteString(target.LS01);writer.Node("TF01").WriteString(target.TF01);writer.Node("MM01").WriteString(target.MM01);writer.Node("YJ01").WriteString(target.YJ01);writer.Node("BZ01").WriteString(target.BZ01);writer.Node("HZ01").WriteString(target.HZ01);writer.Node("ZB01").WriteString(target.ZB01);writer.Node("LX01").WriteString(target.LX01);writer.Node("STSP01").WriteString(target.STSP01);writer.Node("ST01").WriteString(target.ST01);writer.Node("TF01_2").WriteString(target.TF01_2);writer.Node("MZ01_2").WriteString(target.MZ01_2);
        }

        /// <summary>
        /// Unlike the other Clone routines here, target and autoNew have defaults.
        /// CloneRoleShapeInfo(x) therefore returns a new copy of x, and CloneRoleShapeInfo(null)
        /// returns null.
        /// </summary>
        public static object CloneRoleShapeInfo(object source, object target = null, bool autoNew = false)
        {
            if (source == null)
            {
                return autoNew ? new RoleShapeInfo() : null;
            }

            RoleShapeInfo instance = (RoleShapeInfo)source;
            RoleShapeInfo targetCasted = target != null ? (RoleShapeInfo)target : new RoleShapeInfo();
            // Strings are copied by reference; a target that is given is overwritten in place.
            targetCasted.Default = instance.Default;targetCasted.MZ01 = instance.MZ01;targetCasted.LS01 = instance.LS01;targetCasted.TF01 = instance.TF01;targetCasted.MM01 = instance.MM01;targetCasted.YJ01 = instance.YJ01;targetCasted.BZ01 = instance.BZ01;targetCasted.HZ01 = instance.HZ01;targetCasted.ZB01 = instance.ZB01;targetCasted.LX01 = instance.LX01;targetCasted.STSP01 = instance.STSP01;targetCasted.ST01 = instance.ST01;targetCasted.TF01_2 = instance.TF01_2;targetCasted.MZ01_2 = instance.MZ01_2;
            return targetCasted;
        }


        /// <summary>
        /// Compares the fourteen fields with ordinal string == and returns false at the first
        /// difference. Two nulls are equal, and a null against an instance is not.
        /// </summary>
        public static bool ObjectEqualsRoleShapeInfo(object obj1, object obj2)
        {
            RoleShapeInfo a1 = (RoleShapeInfo)obj1;RoleShapeInfo a2 = (RoleShapeInfo)obj2;
            if (a1 == null && a2 == null)
                return true;
            if (a1 == null || a2 == null)
                return false;
            if (a1.Default != a2.Default) return false;if (a1.MZ01 != a2.MZ01) return false;if (a1.LS01 != a2.LS01) return false;if (a1.TF01 != a2.TF01) return false;if (a1.MM01 != a2.MM01) return false;if (a1.YJ01 != a2.YJ01) return false;if (a1.BZ01 != a2.BZ01) return false;if (a1.HZ01 != a2.HZ01) return false;if (a1.ZB01 != a2.ZB01) return false;if (a1.LX01 != a2.LX01) return false;if (a1.STSP01 != a2.STSP01) return false;if (a1.ST01 != a2.ST01) return false;if (a1.TF01_2 != a2.TF01_2) return false;if (a1.MZ01_2 != a2.MZ01_2) return false;
            return true;
        }

        /// <summary>
        /// Each field goes through ex.Exchange under its name, and the returned string is stored
        /// back. A null instance is left untouched.
        /// </summary>
        public static void ExchangeRoleShapeInfo(object obj, IExchange ex)
        {
            RoleShapeInfo target = (RoleShapeInfo)obj;
            if (target == null)
            {
                return;
            }
            target.Default = (System.String)ex.Exchange("Default", target.Default);target.MZ01 = (System.String)ex.Exchange("MZ01", target.MZ01);target.LS01 = (System.String)ex.Exchange("LS01", target.LS01);target.TF01 = (System.String)ex.Exchange("TF01", target.TF01);target.MM01 = (System.String)ex.Exchange("MM01", target.MM01);target.YJ01 = (System.String)ex.Exchange("YJ01", target.YJ01);target.BZ01 = (System.String)ex.Exchange("BZ01", target.BZ01);target.HZ01 = (System.String)ex.Exchange("HZ01", target.HZ01);target.ZB01 = (System.String)ex.Exchange("ZB01", target.ZB01);target.LX01 = (System.String)ex.Exchange("LX01", target.LX01);target.STSP01 = (System.String)ex.Exchange("STSP01", target.STSP01);target.ST01 = (System.String)ex.Exchange("ST01", target.ST01);target.TF01_2 = (System.String)ex.Exchange("TF01_2", target.TF01_2);target.MZ01_2 = (System.String)ex.Exchange("MZ01_2", target.MZ01_2);
        }

    }
    /// <summary>
    /// Holds an ordered list of strings. Order matters, because the equality check compares items
    /// by index.
    /// </summary>
    public class RoleShapeTempInfo
    {
        /// <summary>
        /// Initialized here so that Read can Add without creating a list, and so that a newly built
        /// instance holds an empty list rather than null.
        /// </summary>
        public List<string> Shapes = new List<string>();
        public static object ReadRoleShapeTempInfo(IDataReader reader)
        {
            // Appends one string per item under the Shapes node, keeping the reader's order. With
            // no items the list stays empty.
            RoleShapeTempInfo target = new RoleShapeTempInfo();foreach (var item_Shapes in reader.Nodes("Shapes"))
            {
                target.Shapes.Add(item_Shapes.ReadString());
            }
            return target;
        }

        /// <summary>
        /// Writes Shapes as an array node whose item count is known before any item is written. A
        /// null RoleShapeTempInfo writes nothing at all.
        /// </summary>
        public static void WriteRoleShapeTempInfo(IDataWriter writer, object value)
        {
            RoleShapeTempInfo target = (RoleShapeTempInfo)value;
            if (target == null)
            {
                return;
            }
            // A null list is written as an empty Shapes array. A value written with Shapes null
            // therefore reads back with an empty list, not null.
            if (target.Shapes != null)
            {
                // The array writer is opened with the item count up front, and then each string is
                // written as one item in list order; for example, a list of three strings opens
                // with count 3 and writes three items.
                IDataArrayWriter item_Shapes;item_Shapes = writer.Nodes("Shapes", target.Shapes.Count);foreach (System.String value_Shapes in target.Shapes)
                {
                    item_Shapes.Item().WriteString(value_Shapes);
                }
            // Finish closes the array after the last item. The null branch below also calls it, so
            // every path that writes Shapes closes its array.
            item_Shapes.Finish();
            }
            else
            {
                writer.Nodes("Shapes", 0).Finish();
            }
        }

        /// <summary>
        /// Copies the source strings into the target's existing list after clearing it, so the
        /// target keeps its own list object. For example, a target holding [a, b, c] cloned from a
        /// source holding [x] ends up holding [x].
        /// </summary>
        public static object CloneRoleShapeTempInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new RoleShapeTempInfo() : null;
            }

            RoleShapeTempInfo instance = (RoleShapeTempInfo)source;
            RoleShapeTempInfo targetCasted = target != null ? (RoleShapeTempInfo)target : new RoleShapeTempInfo();
            // Clearing must come first, or the source items would be appended after the target's
            // old ones.
            targetCasted.Shapes.Clear();foreach (System.String key_Shapes in instance.Shapes)
            {
                                targetCasted.Shapes.Add(key_Shapes);
            }
            return targetCasted;
        }


        /// <summary>
        /// Two nulls are equal, and a null against an instance is not. Otherwise the lists must
        /// have the same count and the same string at each index.
        /// </summary>
        public static bool ObjectEqualsRoleShapeTempInfo(object obj1, object obj2)
        {
            RoleShapeTempInfo a1 = (RoleShapeTempInfo)obj1;RoleShapeTempInfo a2 = (RoleShapeTempInfo)obj2;
            if (a1 == null && a2 == null)
                return true;
            if (a1 == null || a2 == null)
                return false;
            // The count check comes first so the indexed loop stays within both lists. For
            // example, [a, b] and [b, a] have equal counts but fail at index 0, and [a] and [a, b]
            // fail on count.
            if (a1.Shapes.Count != a2.Shapes.Count) return false;            for (int i_Shapes = 0; i_Shapes < a1.Shapes.Count; i_Shapes++)
            {if (a1.Shapes[i_Shapes] != a2.Shapes[i_Shapes]) return false;}
            return true;
        }

        /// <summary>
        /// The whole list is passed to ex.Exchange as one value. Whatever list object comes back
        /// replaces Shapes, whereas Clone keeps the target's own list.
        /// </summary>
        public static void ExchangeRoleShapeTempInfo(object obj, IExchange ex)
        {
            RoleShapeTempInfo target = (RoleShapeTempInfo)obj;
            if (target == null)
            {
                return;
            }
            target.Shapes = (System.Collections.Generic.List<System.String>)ex.Exchange("Shapes", target.Shapes);
        }

    }
}
