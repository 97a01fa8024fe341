// Stand-in for the phone's sign-in SDK (the native plug-in behind the game's GSdk bridge). There is no SDK account here; what
// its user center does is kept: the user signs out or switches account, and the SDK reports it to the game as the native SDK
// does, by a message to the bridge object (UnitySendMessage). The console's `sdk logout|switch` is that user center.
namespace UnityEngine
{
    public static class SignInSdk
    {
        /// <summary>The object the SDK's callbacks are sent to.</summary>
        public const string BridgeObject = "GSdk";

        /// <summary>The user signs out: the bridge hears OnLogoutSucess.</summary>
        public static bool Logout(out string error) => Report("OnLogoutSucess", out error);

        /// <summary>The user switches account: the bridge hears OnChangeUsnSucc.</summary>
        public static bool SwitchAccount(out string error) => Report("OnChangeUsnSucc", out error);

        static bool Report(string callback, out string error)
        {
            var bridge = GameObject.Find(BridgeObject);
            error = bridge == null ? $"no object {BridgeObject}" : null;
            bridge?.SendMessage(callback, "");
            return bridge != null;
        }
    }
}
