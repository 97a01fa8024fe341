/*
 * Registers a convertor that lets ILRuntime turn a script delegate into a UnityAction, which
 * invokes it as an Action.
 */
using System;


namespace ZalreRen.System
{
	public class ILRuntimeDelegateHelp
	{
		public static void RegisterDelegate(ILRuntime.Runtime.Enviorment.AppDomain appdomain)
		{
			//UnityEngine.Events.UnityAction
			appdomain.DelegateManager.RegisterDelegateConvertor<UnityEngine.Events.UnityAction>((act) =>
			{
				return new UnityEngine.Events.UnityAction(() =>
				{
					((Action)act)();
				});
			});
		}
	}
}
