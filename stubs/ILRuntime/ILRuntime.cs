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
        string Name { get; }
        string FullName { get; }
        Type TypeForCLR { get; }
        IMethod GetMethod(string name, int paramCount, bool declaredOnly = false);
    }
}

namespace ILRuntime.CLR.Method
{
    public interface IMethod
    {
        string Name { get; }
        int ParameterCount { get; }
        bool IsStatic { get; }
        IType DeclearingType { get; }
    }
}

namespace ILRuntime.Runtime.Intepreter
{
    public class ILTypeInstance
    {
        public IType Type { get; internal set; }
        public object this[int index] { get => null; set { } }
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
        public bool IsDebuggerAttached => false;
        public void StartDebugService(int port) => UnityEngine.Debug.Log($"[ILRuntime] no debugger in the stand-in player (port {port})");
        public void StopDebugService() { }
    }
}

namespace ILRuntime.Runtime.Enviorment
{
    public class DelegateManager
    {
        readonly Dictionary<Type, Func<Delegate, Delegate>> convertors = new Dictionary<Type, Func<Delegate, Delegate>>();
        public void RegisterDelegateConvertor<T>(Func<Delegate, Delegate> action) => convertors[typeof(T)] = action;
        public void RegisterMethodDelegate<T1>() { }
        public void RegisterMethodDelegate<T1, T2>() { }
        public void RegisterMethodDelegate<T1, T2, T3>() { }
        public void RegisterFunctionDelegate<TResult>() { }
        public void RegisterFunctionDelegate<T1, TResult>() { }
        public void RegisterFunctionDelegate<T1, T2, TResult>() { }
        public int ConvertorCount => convertors.Count;
    }

    public abstract class CrossBindingAdaptor { public abstract Type BaseCLRType { get; } public abstract Type AdaptorType { get; } }

    public sealed class InvocationContext : IDisposable
    {
        readonly IMethod method;
        readonly List<object> args = new List<object>();
        internal InvocationContext(IMethod m) { method = m; }
        public void PushObject(object obj, bool isBox = true) => args.Add(obj);
        public void PushInteger(int v) => args.Add(v);
        public void PushInteger(long v) => args.Add(v);
        public void PushFloat(float v) => args.Add(v);
        public void PushDouble(double v) => args.Add(v);
        public void PushBool(bool v) => args.Add(v);
        public void Invoke() => UnityEngine.Debug.LogWarning($"[ILRuntime] hot-update code is not available: {method?.Name ?? "(no method)"} not run");
        public T ReadObject<T>() => default;
        public int ReadInteger() => 0;
        public float ReadFloat() => 0;
        public bool ReadBool() => false;
        public void Dispose() { }
    }

    public class AppDomain
    {
        public Dictionary<string, IType> LoadedTypes { get; } = new Dictionary<string, IType>();
        public DelegateManager DelegateManager { get; } = new DelegateManager();
        public ILRuntime.Runtime.Debugger.DebugService DebugService { get; } = new ILRuntime.Runtime.Debugger.DebugService();
        public int UnityMainThreadID { get; set; }
        /// <summary>Bytes of the assemblies handed over (nothing is interpreted).</summary>
        public long LoadedBytes { get; private set; }

        public void LoadAssembly(Stream stream) => LoadAssembly(stream, null, null);
        public void LoadAssembly(Stream stream, Stream symbol, ILRuntime.Mono.Cecil.Cil.ISymbolReaderProvider symbolReader)
        {
            LoadedBytes += stream?.Length ?? 0;
            UnityEngine.Debug.LogWarning($"[ILRuntime] stand-in: hot-update assembly ({stream?.Length ?? 0} bytes) not interpreted");
        }
        public void RegisterCrossBindingAdaptor(CrossBindingAdaptor adaptor) { }
        public void RegisterCLRMethodRedirection(System.Reflection.MethodBase mi, Delegate func) { }
        public void RegisterValueTypeBinder(Type t, object binder) { }
        public IType GetType(string fullname) => LoadedTypes.TryGetValue(fullname, out var t) ? t : null;
        public ILTypeInstance Instantiate(string type, object[] args = null)
        {
            UnityEngine.Debug.LogWarning($"[ILRuntime] hot-update type {type} is not available");
            return null;
        }
        public T Instantiate<T>(string type, object[] args = null) => default;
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
        public void Dispose() { }
    }
}
