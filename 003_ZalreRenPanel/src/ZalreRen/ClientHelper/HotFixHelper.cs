/*
 * Runs methods of classes loaded into HotFixSubSystem.appdomain, finding each one by class name,
 * method name and argument count. Two static dictionaries cache the resolved methods and one
 * shared instance per class, so repeated calls skip the type lookup and the instantiation. The
 * static variants push only the arguments. The instance variants first get the cached instance and
 * push it ahead of the arguments. After invoking, the generic variants read the return value as T.
 */
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using ZalreRen.System;

namespace ZalreRen.ClientHelper
{
    /// <summary>
    /// 热更帮助
    /// 
    /// 单方法使用ilruntime会有严重的性能问题
    /// 因此整个调用加上实例化做成缓存
    /// </summary>
    public static class HotFixHelper
    {
        /// <summary>
        /// 实例化热更类缓存
        /// </summary>
        static Dictionary<string, ILTypeInstance> _InstantiateClassDic = new Dictionary<string, ILTypeInstance>();
        /// <summary>
        /// Resolved methods, keyed by class, method and argument count joined with underscores:
        /// class Foo, method Bar and two arguments give Foo_Bar_2. Overloads with the same argument
        /// count share one key.
        /// </summary>
        static Dictionary<string, ILRuntime.CLR.Method.IMethod> _ClassMethodDic = new Dictionary<string, ILRuntime.CLR.Method.IMethod>();

        /// <summary>
        /// 获取方法
        /// </summary>
        private static ILRuntime.CLR.Method.IMethod GetMethod(string className, string methodStr, int argCount)
        {
            // On a miss, the method is looked up on the type registered under className in
            // LoadedTypes. Whatever that lookup returns, including null, is stored, so later calls
            // reuse it without looking again.
            if (_ClassMethodDic.ContainsKey(className + "_" + methodStr + "_" + argCount.ToString()))
            {
                return _ClassMethodDic[className + "_" + methodStr + "_" + argCount.ToString()];
            }
            else
            {
                var method = HotFixSubSystem.appdomain.LoadedTypes[className].GetMethod(methodStr, argCount);
                _ClassMethodDic.Add(className + "_" + methodStr + "_" + argCount.ToString(), method);
                return method;
            }
        }

        /// <summary>
        /// 获取某个类实例
        /// </summary>
        private static ILTypeInstance GetClassInstance(string className)
        {
            ILTypeInstance classInstance;
            // Only the first request for a class creates an instance. Every later call gets the
            // same object back, so state that one call sets on it is seen by the next call until
            // ClearData.
            if (!_InstantiateClassDic.ContainsKey(className))
            {
                classInstance = HotFixSubSystem.appdomain.Instantiate(className);
                _InstantiateClassDic.Add(className, classInstance);
            }
            else
            {
                classInstance = _InstantiateClassDic[className];
            }
            return classInstance;
        }

        /// <summary>
        /// 清空缓存数据
        /// </summary>
        public static void ClearData()
        {
            // After clearing, the next call for any class resolves its methods again and creates a
            // fresh instance, so earlier instances are no longer reached through this helper.
            _InstantiateClassDic.Clear();
            _ClassMethodDic.Clear();
        }

        /// <summary>
        /// 静态方法调用
        /// </summary>
        public static void VoidStaticMethod(string className, string methodStr)
        {
            var method = GetMethod(className, methodStr, 0);
            // With no instance and no arguments, the method is invoked directly, without opening
            // an invocation context.
            HotFixSubSystem.appdomain.Invoke(method, null);
        }

        /// <summary>
        /// 静态方法调用
        /// </summary>
        public static void VoidStaticMethod(string className, string methodStr, object[] args)
        {
            var method = GetMethod(className, methodStr, args.Length);
            // Arguments are pushed in array order, which must match the parameter order. Their
            // count also picks the cached method. The context is disposed when the using block
            // ends.
            using (var ctx = HotFixSubSystem.appdomain.BeginInvoke(method))
            {
                for (int i = 0; i < args.Length; i++)
                {
                    ctx.PushObject(args[i]);
                }
                ctx.Invoke();
            }
        }

        /// <summary>
        /// 静态方法返回泛型
        /// </summary>
        public static T GetStaticMethodObject<T>(string className, string methodStr)
        {
            var method = GetMethod(className, methodStr, 0);

            using (var ctx = HotFixSubSystem.appdomain.BeginInvoke(method))
            {
                ctx.Invoke();
                // The return value is read only after Invoke has run the call.
                return ctx.ReadObject<T>();
            }
        }

        /// <summary>
        /// 静态方法返回泛型
        /// </summary>
        public static T GetStaticMethodObject<T>(string className, string methodStr, object[] args)
        {
            var method = GetMethod(className, methodStr, args.Length);

            using (var ctx = HotFixSubSystem.appdomain.BeginInvoke(method))
            {
                for (int i = 0; i < args.Length; i++)
                {
                    ctx.PushObject(args[i]);
                }
                ctx.Invoke();
                return ctx.ReadObject<T>();
            }
        }

        /// <summary>
        /// 方法返回泛型
        /// </summary>
        public static T GetMethodObject<T>(string className, string methodStr)
        {
            var classInstance = GetClassInstance(className);
            var method = GetMethod(className, methodStr, 0);

            using (var ctx = HotFixSubSystem.appdomain.BeginInvoke(method))
            {
                // The cached instance is pushed first as the receiver, ahead of any arguments.
                ctx.PushObject(classInstance);
                ctx.Invoke();
                return ctx.ReadObject<T>();
            }
        }

        /// <summary>
        /// 方法返回泛型
        /// </summary>
        public static T GetMethodObject<T>(string className, string methodStr, object[] args)
        {
            var classInstance = GetClassInstance(className);
            var method = GetMethod(className, methodStr, args.Length);

            using (var ctx = HotFixSubSystem.appdomain.BeginInvoke(method))
            {
                ctx.PushObject(classInstance);
                for (int i = 0; i < args.Length; i++)
                {
                    ctx.PushObject(args[i]);
                }
                ctx.Invoke();
                return ctx.ReadObject<T>();
            }
        }

        /// <summary>
        /// 方法调用
        /// </summary>
        public static void VoidMethod(string className, string methodStr)
        {
            var classInstance = GetClassInstance(className);
            var method = GetMethod(className, methodStr, 0);

            using (var ctx = HotFixSubSystem.appdomain.BeginInvoke(method))
            {
                ctx.PushObject(classInstance);
                ctx.Invoke();
            }
        }

        /// <summary>
        /// 方法调用
        /// </summary>
        public static void GetMethod(string className, string methodStr, object[] args)
        {
            // Invokes an instance method with arguments: the instance is pushed first, then the
            // arguments in order, and nothing is read back.
            var classInstance = GetClassInstance(className);
            var method = GetMethod(className, methodStr, args.Length);

            using (var ctx = HotFixSubSystem.appdomain.BeginInvoke(method))
            {
                ctx.PushObject(classInstance);
                for (int i = 0; i < args.Length; i++)
                {
                    ctx.PushObject(args[i]);
                }
                ctx.Invoke();
            }
        }
    }
}
