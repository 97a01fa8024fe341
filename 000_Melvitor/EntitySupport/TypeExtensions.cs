using System;
using System.Linq;

namespace Melvitor.Helpers
{
    /// <summary>
    /// Type names as C# writes them.
    /// </summary>
    public static class TypeExtensions
    {
        /// <summary>
        /// The type's name in C# form, e.g. "EntityComponent&lt;Position&gt;" or "int[]"; with
        /// fullName, namespace-qualified.
        /// </summary>
        public static string GetTypeCSCodeName(this Type type, bool fullName = false)
        {
            if (type == null)
                return "null";
            if (type.IsArray)
                return GetTypeCSCodeName(type.GetElementType(), fullName) + "[" + new string(',', type.GetArrayRank() - 1) + "]";
            if (type.IsGenericParameter)
                return type.Name;

            string name = type.Name;
            int tick = name.IndexOf('`');
            if (tick >= 0)
                name = name.Substring(0, tick);
            if (type.IsNested)
                name = GetTypeCSCodeName(type.DeclaringType, fullName) + "." + name;
            else if (fullName && !string.IsNullOrEmpty(type.Namespace))
                name = type.Namespace + "." + name;

            if (type.IsGenericType)
            {
                var args = type.GetGenericArguments();
                // A nested type shows only the arguments it adds to its declaring type.
                int inherited = type.IsNested ? type.DeclaringType.GetGenericArguments().Length : 0;
                if (args.Length > inherited)
                    name += "<" + string.Join(",", args.Skip(inherited).Select(a => GetTypeCSCodeName(a, fullName))) + ">";
            }
            return name;
        }
    }
}
