// Stand-in for Sirenix Odin Inspector attributes (Sirenix.OdinInspector): editor-only markers, no behaviour.
using System;

namespace Sirenix.OdinInspector
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public sealed class ShowInInspectorAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)] public sealed class ReadOnlyAttribute : Attribute { }
}
