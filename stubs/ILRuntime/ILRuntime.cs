// Stand-in for ILRuntime (the hot-update interpreter). The stand-in player runs no hot-update code: LoadAssembly only records
// and logs, LoadedTypes stays empty, Invoke logs that nothing ran and returns null.
using System;
using System.Collections.Generic;
using System.IO;
using ILRuntime.CLR.Method;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.Runtime.Intepreter;

namespace ILRuntime.CLR.TypeSystem
{
    public interface IType
    {
        IMethod GetMethod(string name, int paramCount, bool declaredOnly = false);
    }
}

namespace ILRuntime.CLR.Method
{
    public interface IMethod
    {
        string Name { get; }
    }
}

namespace ILRuntime.Runtime.Intepreter
{
    public class ILTypeInstance
    {
    }
}

namespace ILRuntime.Mono.Cecil.Cil
{
    public interface ISymbolReaderProvider { }
}

namespace ILRuntime.Mono.Cecil.Pdb
{
    public class PdbReaderProvider : ILRuntime.Mono.Cecil.Cil.ISymbolReaderProvider { }
}

namespace ILRuntime.Runtime.Debugger
{
    public class DebugService
    {
        /// <summary>
        /// Only logs the port; ILRuntime's DebugService starts a debugger server that listens on
        /// it.
        /// </summary>
        public void StartDebugService(int port) => UnityEngine.Debug.Log($"[ILRuntime] no debugger in the stand-in player (port {port})");
    }
}

namespace ILRuntime.Runtime.Enviorment
{
    public class DelegateManager
    {
        readonly Dictionary<Type, Func<Delegate, Delegate>> convertors = new Dictionary<Type, Func<Delegate, Delegate>>();
        public void RegisterDelegateConvertor<T>(Func<Delegate, Delegate> action) => convertors[typeof(T)] = action;
    }

    public sealed class InvocationContext : IDisposable
    {
        readonly IMethod method;
        readonly List<object> args = new List<object>();
        internal InvocationContext(IMethod m) { method = m; }
        public void PushObject(object obj, bool isBox = true) => args.Add(obj);
        public void Invoke() => UnityEngine.Debug.LogWarning($"[ILRuntime] hot-update code is not available: {method?.Name ?? "(no method)"} not run");
        /// <summary>
        /// Always returns default(T), so any result read after Invoke is null or zero, where
        /// ILRuntime returns the interpreted method's value.
        /// </summary>
        public T ReadObject<T>() => default;
        public void Dispose() { }
    }

    public class AppDomain
    {
        public Dictionary<string, IType> LoadedTypes { get; } = new Dictionary<string, IType>();
        public DelegateManager DelegateManager { get; } = new DelegateManager();
        public ILRuntime.Runtime.Debugger.DebugService DebugService { get; } = new ILRuntime.Runtime.Debugger.DebugService();
        /// <summary>Bytes of the assemblies handed over (nothing is interpreted).</summary>
        public long LoadedBytes { get; private set; }
        public void LoadAssembly(Stream stream, Stream symbol, ILRuntime.Mono.Cecil.Cil.ISymbolReaderProvider symbolReader)
        {
            LoadedBytes += stream?.Length ?? 0;
            UnityEngine.Debug.LogWarning($"[ILRuntime] stand-in: hot-update assembly ({stream?.Length ?? 0} bytes) not interpreted");
        }
        /// <summary>
        /// Returns null for every type name, where ILRuntime's AppDomain creates an instance of the
        /// loaded type.
        /// </summary>
        public ILTypeInstance Instantiate(string type, object[] args = null)
        {
            UnityEngine.Debug.LogWarning($"[ILRuntime] hot-update type {type} is not available");
            return null;
        }
        public object Invoke(string type, string method, object instance, params object[] p)
        {
            UnityEngine.Debug.LogWarning($"[ILRuntime] hot-update code is not available: {type}.{method} not run");
            return null;
        }
        public object Invoke(IMethod m, object instance, params object[] p)
        {
            UnityEngine.Debug.LogWarning($"[ILRuntime] hot-update code is not available: {m?.Name ?? "(no method)"} not run");
            return null;
        }
        public InvocationContext BeginInvoke(IMethod m) => new InvocationContext(m);
    }
}
