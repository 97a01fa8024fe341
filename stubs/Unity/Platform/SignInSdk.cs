// Stand-in for the phone's sign-in SDK (the native plug-in behind the game's GSdk bridge). There is no SDK account here; what
// its user center does is kept: the user signs out or switches account, and the SDK reports it to the game as the native SDK
// does, by a message to the bridge object (UnitySendMessage). The console command `sdk logout|switch` is that user center.
namespace UnityEngine
{
    public static class SignInSdk
    {
        /// <summary>The object the SDK's callbacks are sent to.</summary>
        public const string BridgeObject = "GSdk";

        public const string Help = "sdk logout|switch          the sign-in SDK's user center: signs out / switches account (reported to the game)";

        /// <summary>The user center's action: "logout" (the bridge hears OnLogoutSucess) or "switch" (OnChangeUsnSucc).</summary>
        public static void UserCenter(string action)
        {
            var callback = action == "logout" ? "OnLogoutSucess" : action == "switch" ? "OnChangeUsnSucc" : null;
            var bridge = GameObject.Find(BridgeObject);
            if (callback == null)
                ConsoleScreen.Out.WriteLine("sdk needs logout or switch");
            else if (bridge == null)
                ConsoleScreen.Out.WriteLine($"sdk failed: no object {BridgeObject}");
            else
            {
                bridge.SendMessage(callback, "");
                ConsoleScreen.Out.WriteLine($"sdk {action}");
            }
        }
    }
}
