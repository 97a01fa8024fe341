/*
 * Entry point for registering ILRuntime cross-binding adaptors on an AppDomain; it registers none.
 */
using System;

namespace ZalreRen.System
{
	public class ILRuntimeAdapterHelp
	{
		public static void RegisterCrossBindingAdaptor(ILRuntime.Runtime.Enviorment.AppDomain appdomain)
		{
		}

	}
}
