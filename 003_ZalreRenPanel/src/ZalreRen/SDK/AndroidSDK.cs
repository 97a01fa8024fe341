/*
 * Android implementation of IGameSDK that forwards each call to a Java method on the current Unity
 * activity, passing parameter objects as JSON strings built with Newtonsoft. LevelUp and
 * SubmitGameData also turn that JSON into a string dictionary and send it as a Umeng analytics
 * event. Logout, ShowAccountCenter and SDKExit first ask the Java side whether the feature is
 * supported; when it is not, they return false without calling it.
 */
using Newtonsoft.Json;
using UnityEngine;
using ZalreRen.ClientHelper;

namespace ZalreRen.SDK
{
    public class AndroidSDK : IGameSDK
    {
        private AndroidJavaObject _sdk;

        private AndroidJavaObject GetAndroidJavaObject()
        {
            //拿到UnityPlayer的AndroidJavaClass对象
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            //拿到Activity 静态成员变量拿到Activity 对象
            return jc.GetStatic<AndroidJavaObject>("currentActivity"); //获取当前类
        }

        /// <summary>
        /// The activity is fetched on first use and cached in _sdk; later calls reuse it.
        /// </summary>
        private AndroidJavaObject sdk => _sdk ??= GetAndroidJavaObject();

        public override bool HasSdk => true;

        public override void ChangeUsn()
        {
            sdk.Call("changeUsn");
        }

        public override void InitSDK()
        {
            sdk.Call("initSDK");
        }

        public override void LevelUp(SdkParams.LevelUpParams args)
        {
            // The same JSON goes to Java and, as a string-keyed dictionary, to the levelUp
            // analytics event.
            string str = JsonConvert.SerializeObject(args);
            sdk.Call("levelUp", str);

            var dict = StringHelper.DeserializeStringToDictionary<string, string>(str);

            Umeng.Analytics.Event("levelUp", dict);
        }

        public override void Login()
        {
            sdk.Call("login");
        }
        public override void Pay(SdkParams.PayParams args)
        {
            var orderJson = JsonConvert.SerializeObject(args);
            sdk.Call("pay", orderJson);
        }

        public override void QueryAuth()
        {
            sdk.Call("QueryAuth");
        }

        public override void StartCsc(SdkParams.StartCscParams args)
        {
            var str = JsonConvert.SerializeObject(args);
            sdk.Call("startCsc",str);
        }

        public override void IsCanPay(SdkParams.CanPayParams args)
        {
            sdk.Call("isCanPay", args);
        }

        public override void TestSDK()
        {
            sdk.Call("TestSDK");
        }

        public override void SubRoleInfo(SdkParams.SubRoleInfoParams args)
        {
            string argsJson  = JsonConvert.SerializeObject(args);
            sdk.Call("subRoleInfo", argsJson);
        }

        public override void StartUserCenter()
        {
            sdk.Call("startUserCenter");
        }

        public override void JoinQQGroup()
        {
            // The bool returned by the Java method is discarded.
            sdk.Call<bool>("joinQQGroup");
        }

        /// <summary>
        /// false means the channel reports no logout support and nothing was called; true only
        /// means the call was made.
        /// </summary>
        public override bool Logout()
        {
            if(!IsSupportLogout())
                return false;

            sdk.Call("logout");
            return true;
        }

        public override bool ShowAccountCenter()
        {
            if(!IsSupportAccountCenter())
                return false;

            sdk.Call("showAccountCenter");
            return true;
        }

        public override void SubmitGameData(SdkParams.ExtraGameData args)
        {
            var ExtraGameDataJson = JsonConvert.SerializeObject(args);
            // If the Java call or the analytics conversion fails, the exception and the JSON are
            // logged instead of thrown; LevelUp has no such guard.
            try
            {
                sdk.Call("submitExtraData", ExtraGameDataJson);

                var dict = StringHelper.DeserializeStringToDictionary<string, string>(ExtraGameDataJson);

                Umeng.Analytics.Event("player", dict);
            }
            catch (global::System.Exception e)
            {
                Debug.LogError(e);
                Debug.LogError($"ExtraGameDataJson:{ExtraGameDataJson}");
            }
        }

        public override bool SDKExit()
        {
            if(!IsSupportExit())
                return false;

            sdk.Call("exit");
            return true;
        }

        public bool IsSupportExit()
        {
            return sdk.Call<bool>("isSupportExit");
        }

        public bool IsSupportAccountCenter()
        {
            return sdk.Call<bool>("isSupportAccountCenter");
        }

        public bool IsSupportLogout()
        {
            return sdk.Call<bool>("isSupportLogout");
        }
    }
}
