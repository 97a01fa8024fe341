// Stand-in for SRDebugger: the option-container registry (SRDebug.Instance) and the option attributes. No debug panel is shown;
// its options page is the console command "options": it lists the options of the registered containers (SRDebug.Containers)
// by category and name, and calls one by its name.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace SRDebugger
{
    [AttributeUsage(AttributeTargets.Property)]
    public class IncrementAttribute : Attribute { public readonly double Increment; public IncrementAttribute(double increment) { Increment = increment; } }
    [AttributeUsage(AttributeTargets.Property)]
    public class NumberRangeAttribute : Attribute { public readonly double Min, Max; public NumberRangeAttribute(double min, double max) { Min = min; Max = max; } }
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public class SortAttribute : Attribute { public readonly int SortPriority; public SortAttribute(int priority) { SortPriority = priority; } }

    public interface IDebugService
    {
        void AddOptionContainer(object container);
    }

    internal sealed class DebugService : IDebugService
    {
        internal readonly List<object> containers = new List<object>();
        internal DebugService() => UnityEngine.ConsoleScreen.AddCommand("options", "options [name]             the debugger's options (category: name); with a name, calls that option", OptionsPage);

        /// <summary>The options page: each option (a public method without parameters) of the containers, with its category.</summary>
        void OptionsPage(string name)
        {
            var options = from c in containers
                          from m in c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                          where m.GetParameters().Length == 0 && m.ReturnType == typeof(void) && !m.IsSpecialName
                          select (Container: c, Method: m, Category: m.GetCustomAttribute<CategoryAttribute>()?.Category ?? "Default");
            if (name.Length == 0)
                foreach (var o in options) UnityEngine.ConsoleScreen.Out.WriteLine($"{o.Category}: {o.Method.Name}");
            else if (options.FirstOrDefault(o => o.Method.Name == name) is { Method: not null } option)
            {
                option.Method.Invoke(option.Container, null);
                UnityEngine.ConsoleScreen.Out.WriteLine($"called {option.Category}: {name}");
            }
            else UnityEngine.ConsoleScreen.Out.WriteLine($"no option '{name}' (options lists them)");
        }
        public void AddOptionContainer(object container) { if (container != null && !containers.Contains(container)) containers.Add(container); }
    }
}

public delegate void SROptionsPropertyChanged(object sender, string propertyName);

public static class SRDebug
{
    static readonly SRDebugger.DebugService service = new SRDebugger.DebugService();
    public static SRDebugger.IDebugService Instance => service;
    /// <summary>The option containers added so far (stand-in helper for tests and the console).</summary>
    public static IReadOnlyList<object> Containers => service.containers;
}
