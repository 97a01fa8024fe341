/*
 * Fallback IGameSDK for when no platform SDK is present. HasSdk is false, and each call only logs
 * a short Chinese label prefixed with "SDK:", also showing it as a tip when IsShowMsg is true.
 */
using ZalreRen.ClientHelper;

namespace ZalreRen.SDK
{
    public class DefaultSDK : IGameSDK
    {
        /// <summary>
        /// Off by default, so calls are only logged.
        /// </summary>
        public bool IsShowMsg = false;
        public override bool HasSdk => false;

        public override void ChangeUsn()
        {
            ShowMsg("账号切换");
        }

        public override void InitSDK()
        {
            ShowMsg("初始化sdk");
        }

        public override void IsCanPay(SdkParams.CanPayParams args)
        {
            ShowMsg("判断是否可以支付");
        }

        public override void JoinQQGroup()
        {
            ShowMsg("加入QQ群");
        }

        public override void LevelUp(SdkParams.LevelUpParams args)
        {
            ShowMsg("升级");
        }

        public override void Login()
        {
            ShowMsg("登录");
        }

        /// <summary>
        /// Returns false, the same result AndroidSDK gives when a feature is unsupported;
        /// ShowAccountCenter and SDKExit below do the same.
        /// </summary>
        public override bool Logout()
        {
            ShowMsg("登出");
            return false;
        }

        public override void Pay(SdkParams.PayParams args)
        {
            ShowMsg("充值");
        }

        public override void QueryAuth()
        {
            ShowMsg("判断是否已实名和是否成年");
        }

        public override bool SDKExit()
        {
            ShowMsg("退出");
            return false;
        }

        public override bool ShowAccountCenter()
        {
            ShowMsg("用户中心");
            return false;
        }

        public override void StartCsc(SdkParams.StartCscParams args)
        {
            ShowMsg("客服中心");
        }

        public override void StartUserCenter()
        {
            ShowMsg("用户中心");
        }

        public override void SubmitGameData(SdkParams.ExtraGameData data)
        {
            ShowMsg("角色信息上报");
        }

        public override void SubRoleInfo(SdkParams.SubRoleInfoParams args)
        {
            ShowMsg("角色信息上报");
        }

        public override void TestSDK()
        {
            ShowMsg("TestSDK");
        }
        
        /// <summary>
        /// Each override goes through here; TipMgr shows the message only when IsShowMsg is set.
        /// </summary>
        private void ShowMsg(string sdkMsg)
        {
            sdkMsg = "SDK:" + sdkMsg;
            LogHelperClient.Log(sdkMsg);
            if (IsShowMsg)
                TipMgr.ShowMsg(sdkMsg);
        }
    }
}
