/*
 * Defines one role-shape button entry (a sub-type, an icon string and a name) together with the
 * static read, write, clone, equality and exchange routines that UIViewModelFormatter registers
 * for this type. Each routine takes and returns object so it fits the delegate signatures given to
 * the type family, and each routine casts to this class first. Read, write and exchange all use
 * the node names Type, Icon and Name, so renaming one of them means renaming it in all three.
 */
using System;
using Melvitor;
using ZalreRen.Models.CoreModels;

namespace ZalreRen
{
    public class RoleShapeButtonIconInfo
    {
        public RoleShapeSubType Type;
        public string Icon;
        public string Name;

        /// <summary>
        /// Builds a new instance from the child nodes Type, Icon and Name; ReadEnum returns the
        /// enum boxed, and it is cast to RoleShapeSubType.
        /// </summary>
        public static object ReadRoleShapeButtonIconInfo(IDataReader reader)
        {
            return new RoleShapeButtonIconInfo
            {
                Type = (RoleShapeSubType)ObjectType.ReadEnum(reader.Node("Type"), typeof(RoleShapeSubType)),
                Icon = ObjectType.ReadString(reader.Node("Icon")),
                Name = ObjectType.ReadString(reader.Node("Name")),
            };
        }

        /// <summary>
        /// A null value writes nothing, not even empty child nodes; a non-null value of another
        /// type makes the cast throw InvalidCastException.
        /// </summary>
        public static void WriteRoleShapeButtonIconInfo(IDataWriter writer, object value)
        {
            var info = (RoleShapeButtonIconInfo)value;
            if (info == null)
            {
                return;
            }
            ObjectType.WriteEnum(writer.Node("Type"), info.Type);
            ObjectType.WriteString(writer.Node("Icon"), info.Icon);
            ObjectType.WriteString(writer.Node("Name"), info.Name);
        }

        /// <summary>
        /// With a null source, autoNew chooses between a blank instance and null; otherwise the
        /// given target is overwritten in place, or a new one is made when target is null, and the
        /// two strings are shared by reference, which .NET string immutability allows.
        /// </summary>
        public static object CloneRoleShapeButtonIconInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new RoleShapeButtonIconInfo() : null;
            }
            var from = (RoleShapeButtonIconInfo)source;
            var to = target != null ? (RoleShapeButtonIconInfo)target : new RoleShapeButtonIconInfo();
            to.Type = from.Type;
            to.Icon = from.Icon;
            to.Name = from.Name;
            return to;
        }

        /// <summary>
        /// Two nulls count as equal and a single null as unequal; strings compare by value with ==,
        /// so two separately read copies with the same text are equal.
        /// </summary>
        public static bool ObjectEqualsRoleShapeButtonIconInfo(object obj1, object obj2)
        {
            var left = (RoleShapeButtonIconInfo)obj1;
            var right = (RoleShapeButtonIconInfo)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            return left.Type == right.Type
                && left.Icon == right.Icon
                && left.Name == right.Name;
        }

        /// <summary>
        /// Each field goes through the exchanger under the same names that read and write use, and
        /// the returned value replaces the field, so the exchanger must hand back the field's own
        /// type or the casts throw.
        /// </summary>
        public static void ExchangeRoleShapeButtonIconInfo(object obj, IExchange ex)
        {
            var info = (RoleShapeButtonIconInfo)obj;
            if (info == null)
            {
                return;
            }
            info.Type = (RoleShapeSubType)ex.Exchange("Type", info.Type);
            info.Icon = (string)ex.Exchange("Icon", info.Icon);
            info.Name = (string)ex.Exchange("Name", info.Name);
        }
    }
}
