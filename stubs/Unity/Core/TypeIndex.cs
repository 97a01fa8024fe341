// Part of the Unity stand-in: finds game types by name across the loaded assemblies (Unity does this from its script metadata).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class TypeIndex
    {
        static bool IsSystem(Assembly a)
        {
            var n = a.GetName().Name ?? "";
            return a.IsDynamic || n.StartsWith("System") || n.StartsWith("Microsoft") || n == "mscorlib" || n == "netstandard"
                || n.StartsWith("xunit") || n.StartsWith("Newtonsoft") || n.StartsWith("testhost") || n.StartsWith("NuGet");
        }

        public static IEnumerable<Type> AllTypes()
        {
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (IsSystem(a)) continue;
                Type[] ts;
                try { ts = a.GetTypes(); } catch (ReflectionTypeLoadException e) { ts = e.Types.Where(t => t != null).ToArray(); }
                foreach (var t in ts) yield return t;
            }
        }

        public static Type FindByName(string name, Type baseType) =>
            AllTypes().FirstOrDefault(t => (t.Name == name || t.FullName == name) && baseType.IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition);
    }
}
