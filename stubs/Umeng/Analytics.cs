// Stand-in for the Umeng analytics SDK (Umeng.Analytics, Umeng.GA): not available in the stand-in player; each call logs
// that nothing was sent and records the event locally (Analytics.Sent) so tests can see what the game reported.
using System.Collections.Generic;

namespace Umeng
{
    public static class Analytics
    {
        /// <summary>Events the game tried to send (name, attributes); none leave the machine.</summary>
        public static readonly List<(string name, Dictionary<string, string> attributes)> Sent = new List<(string, Dictionary<string, string>)>();
        static void Log(string what) => UnityEngine.Debug.Log($"[Umeng] not available: {what} not sent");
        public static void Event(string eventId, Dictionary<string, string> attributes) { Sent.Add((eventId, attributes)); Log("event " + eventId); }
        public static void Start() => Log("start");
        public static void onPause() => Log("onPause");
        public static void onResume() => Log("onResume");
        public static void onKillProcess() => Log("onKillProcess");
    }

    public static class GA
    {
        public static void SetUserLevel(int level) => UnityEngine.Debug.Log($"[Umeng.GA] not available: user level {level} not sent");
        public static void ProfileSignIn(string userId, string provider) => UnityEngine.Debug.Log($"[Umeng.GA] not available: sign-in of {userId} ({provider}) not sent");
        public static void ProfileSignOff() => UnityEngine.Debug.Log("[Umeng.GA] not available: sign-off not sent");
    }
}
