/*
 * Sends the login module's requests and passes incoming results on to events. Each Send method
 * rejects a null request, then hands it to Request.Send with the request and response types and
 * returns the IFuture for that response. The constructor registers one receiver per result type.
 * Each receiver casts the incoming object to that type and raises the matching event, and does
 * nothing when nobody has subscribed. All the login variants share UserLoginResultV2, so they
 * share one future type and one event.
 */
using System;
using Melvitor;
using Melvitor.Networking;

namespace LanneVik.LoginModel
{
	/// <summary>
	/// LoginModelSender
	/// </summary>
	public class LoginModelSender : NetworkSender
	{
		/// <summary>
		/// 构造器
		/// </summary>
		public LoginModelSender()
		{
            
            // Receivers are keyed by the runtime Type, and each lambda casts to the same type it
            // is registered under. Changing the key without the cast, or the cast without the key,
            // makes the cast fail when that message is dispatched.
            RegisterReceiver(typeof(CheckVersionResultV2),
                (o) =>
                {
                    // The null-conditional call means a result that arrives with no subscribers is
                    // dropped here without error. A handler added after the result arrived never
                    // sees it.
                    CheckVersionResultV2Notify?.Invoke((CheckVersionResultV2)o);
                });
            
            // This one event covers the result type of every login Send method below. The event
            // passes only the result object, so a handler can't tell from the argument alone which
            // login variant it answers.
            RegisterReceiver(typeof(UserLoginResultV2),
                (o) =>
                {
                    UserLoginResultV2Notify?.Invoke((UserLoginResultV2)o);
                });
            
            // Pairs with SendGetGonggao, whose future resolves to the same GetGonggaoResult type.
            RegisterReceiver(typeof(GetGonggaoResult),
                (o) =>
                {
                    GetGonggaoResultNotify?.Invoke((GetGonggaoResult)o);
                });
            
            // Pairs with SendGetServersState, which returns an IFuture of this type.
            RegisterReceiver(typeof(GetServersStateResult),
                (o) =>
                {
                    GetServersStateResultNotify?.Invoke((GetServersStateResult)o);
                });
            
            // ServerInfosNotify is the only registered type with no matching Send method in this
            // class, so this event is where it surfaces here. The doubled Notify in the event name
            // comes from the type name plus the Notify suffix that every event here uses.
            RegisterReceiver(typeof(ServerInfosNotify),
                (o) =>
                {
                    ServerInfosNotifyNotify?.Invoke((ServerInfosNotify)o);
                });
            
            // Pairs with SendGetRoleInfos.
            RegisterReceiver(typeof(GetRoleInfosResult),
                (o) =>
                {
                    GetRoleInfosResultNotify?.Invoke((GetRoleInfosResult)o);
                });
            
            // Pairs with SendSendLoginServerId. That name doubles Send for the same reason the
            // ServerInfos event doubles Notify.
            RegisterReceiver(typeof(SendLoginServerIdResult),
                (o) =>
                {
                    SendLoginServerIdResultNotify?.Invoke((SendLoginServerIdResult)o);
                });
            
		}

#region Receive

        /// <summary>
        /// 检查客户端版本，若版本太低返回新的下载地址;客户端不调用
        /// </summary>
        public event Action<CheckVersionResultV2> CheckVersionResultV2Notify;

        
        /// <summary>
        /// 客户端登录的返回;客户端不调用
        /// </summary>
        public event Action<UserLoginResultV2> UserLoginResultV2Notify;

        
        /// <summary>
        /// 客户端不调用
        /// </summary>
        public event Action<GetGonggaoResult> GetGonggaoResultNotify;

        
        /// <summary>
        /// 客户端不调用
        /// </summary>
        public event Action<GetServersStateResult> GetServersStateResultNotify;

        
        /// <summary>
        /// 现在再重发一次
        /// </summary>
        public event Action<ServerInfosNotify> ServerInfosNotifyNotify;

        
        /// <summary>
        /// 客户端不调用
        /// </summary>
        public event Action<GetRoleInfosResult> GetRoleInfosResultNotify;

        
        /// <summary>
        /// 客户端不调用
        /// </summary>
        public event Action<SendLoginServerIdResult> SendLoginServerIdResultNotify;

        
#endregion

#region Send

        
        /// <summary>
        /// 检查版本发送 103
        /// </summary>
        public IFuture<CheckVersionResultV2> SendCheckVersionV2(CheckVersionV2 request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            // The null check throws straight to the caller before anything is sent. A null request
            // therefore never produces a future at all.
            if (request == null)
                throw new ArgumentNullException();
            
            // method defaults to default(NetworkDeliveryMethods), which is the enum's zero value,
            // and channel defaults to 1. Both pass through unchanged. The second type argument
            // fixes the type the returned IFuture carries.
            return Request.Send<CheckVersionV2, CheckVersionResultV2>(request, method, channel);
        }
        
        
        /// <summary>
        /// 注册并登录的发送 105
        /// </summary>
        public IFuture<UserLoginResultV2> SendRegistAndLoginV2(RegistAndLoginV2 request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request == null)
                throw new ArgumentNullException();
            
            // This method and the SDK variant below send different request types but return the
            // same UserLoginResultV2 future type as the other login calls.
            return Request.Send<RegistAndLoginV2, UserLoginResultV2>(request, method, channel);
        }
        
        
        /// <summary>
        /// 注册并登录的发送 50512
        /// </summary>
        public IFuture<UserLoginResultV2> SendRegistAndLoginSdkV2(RegistAndLoginSdkV2 request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request == null)
                throw new ArgumentNullException();
            
            // Only the request type differs from the method above. Callers choose the variant
            // through the request class they build, because overloads here are told apart by
            // parameter type.
            return Request.Send<RegistAndLoginSdkV2, UserLoginResultV2>(request, method, channel);
        }
        
        
        /// <summary>
        /// 发送 106
        /// </summary>
        public IFuture<UserLoginResultV2> SendPasswordLoginV2(PasswordLoginV2 request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request == null)
                throw new ArgumentNullException();
            
            // The null check is the only validation. The request's fields go to Request.Send
            // exactly as the caller filled them.
            return Request.Send<PasswordLoginV2, UserLoginResultV2>(request, method, channel);
        }
        
        
        /// <summary>
        /// 第三方登陆发送 107
        /// </summary>
        public IFuture<UserLoginResultV2> SendPlatformLoginV2(PlatformLoginV2 request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request == null)
                throw new ArgumentNullException();
            
            return Request.Send<PlatformLoginV2, UserLoginResultV2>(request, method, channel);
        }
        
        
        /// <summary>
        /// 发送 109
        /// </summary>
        public IFuture<UserLoginResultV2> SendAndroidMachineCodeLoginV2(AndroidMachineCodeLoginV2 request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request == null)
                throw new ArgumentNullException();
            
            // The Android machine-code and CP variants each take their own request class, so
            // handing one to another's method fails at compile time, not at runtime.
            return Request.Send<AndroidMachineCodeLoginV2, UserLoginResultV2>(request, method, channel);
        }
        
        
        /// <summary>
        /// 发送 110
        /// </summary>
        public IFuture<UserLoginResultV2> SendAndroidCPLoginV2(AndroidCPLoginV2 request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request == null)
                throw new ArgumentNullException();
            
            return Request.Send<AndroidCPLoginV2, UserLoginResultV2>(request, method, channel);
        }
        
        
        /// <summary>
        /// 发送 112
        /// </summary>
        public IFuture<UserLoginResultV2> SendAndroidCPLoginV2_1(AndroidCPLoginV2_1 request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request == null)
                throw new ArgumentNullException();
            
            // AndroidCPLoginV2_1 is a separate request type from AndroidCPLoginV2 and has its own
            // method, although both produce UserLoginResultV2.
            return Request.Send<AndroidCPLoginV2_1, UserLoginResultV2>(request, method, channel);
        }
        
        
        /// <summary>
        /// [有用到] 发送 50511
        /// </summary>
        public IFuture<UserLoginResultV2> SendMD5LoginV2(MD5LoginV2 request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request == null)
                throw new ArgumentNullException();
            
            return Request.Send<MD5LoginV2, UserLoginResultV2>(request, method, channel);
        }
        
        
        /// <summary>
        /// 发送 114
        /// </summary>
        public IFuture<UserLoginResultV2> SendRegisterV2(RegisterV2 request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request == null)
                throw new ArgumentNullException();
            
            // Registration also resolves to UserLoginResultV2, so its answer reaches the same
            // login event as the sign-in calls.
            return Request.Send<RegisterV2, UserLoginResultV2>(request, method, channel);
        }
        
        
        /// <summary>
        /// 发送 115
        /// </summary>
        public IFuture<UserLoginResultV2> SendIosGameCenterLogin(IosGameCenterLogin request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request == null)
                throw new ArgumentNullException();
            
            // Each platform login from here on follows the same pattern. Adding a variant needs a
            // new request type and a method like this one. The constructor's receivers don't
            // change, because the result type is shared.
            return Request.Send<IosGameCenterLogin, UserLoginResultV2>(request, method, channel);
        }
        
        
        /// <summary>
        /// 发送 117
        /// </summary>
        public IFuture<UserLoginResultV2> SendFaceBookLogin(FaceBookLogin request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request == null)
                throw new ArgumentNullException();
            
            return Request.Send<FaceBookLogin, UserLoginResultV2>(request, method, channel);
        }
        
        
        /// <summary>
        /// 发送 118
        /// </summary>
        public IFuture<UserLoginResultV2> SendGooglePlayLogin(GooglePlayLogin request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request == null)
                throw new ArgumentNullException();
            
            return Request.Send<GooglePlayLogin, UserLoginResultV2>(request, method, channel);
        }
        
        
        /// <summary>
        /// 发送 119
        /// </summary>
        public IFuture<UserLoginResultV2> SendUWPLogin(UWPLogin request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request == null)
                throw new ArgumentNullException();
            
            return Request.Send<UWPLogin, UserLoginResultV2>(request, method, channel);
        }
        
        
        /// <summary>
        /// 发送 120
        /// </summary>
        public IFuture<UserLoginResultV2> SendMobShareLogin(MobShareLogin request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request == null)
                throw new ArgumentNullException();
            
            return Request.Send<MobShareLogin, UserLoginResultV2>(request, method, channel);
        }
        
        
        /// <summary>
        /// 发送 121
        /// </summary>
        public IFuture<UserLoginResultV2> SendMobShareFastLogin(MobShareFastLogin request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request == null)
                throw new ArgumentNullException();
            
            // The fast and normal MobShare variants differ only in request type.
            return Request.Send<MobShareFastLogin, UserLoginResultV2>(request, method, channel);
        }
        
        
        /// <summary>
        /// 发送 134
        /// </summary>
        public IFuture<UserLoginResultV2> SendOhayooLogin(OhayooLogin request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request == null)
                throw new ArgumentNullException();
            
            // This is the last method that resolves to UserLoginResultV2.
            return Request.Send<OhayooLogin, UserLoginResultV2>(request, method, channel);
        }
        
        
        /// <summary>
        /// 请求最新的公告内容 30553
        /// </summary>
        public IFuture<GetGonggaoResult> SendGetGonggao(GetGonggao request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request == null)
                throw new ArgumentNullException();
            
            // From here on, each request has its own result type, and each result type matches one
            // receiver registered in the constructor.
            return Request.Send<GetGonggao, GetGonggaoResult>(request, method, channel);
        }
        
        
        /// <summary>
        /// 请求服务器组以及服务器的状态 30555
        /// </summary>
        public IFuture<GetServersStateResult> SendGetServersState(GetServersState request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request == null)
                throw new ArgumentNullException();
            
            // The same channel and delivery defaults apply as for the login calls. Pass them
            // explicitly to send on another channel.
            return Request.Send<GetServersState, GetServersStateResult>(request, method, channel);
        }
        
        
        /// <summary>
        /// 请求角色信息 30557
        /// </summary>
        public IFuture<GetRoleInfosResult> SendGetRoleInfos(GetRoleInfos request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request == null)
                throw new ArgumentNullException();
            
            // The returned future is typed to GetRoleInfosResult, the same type the
            // GetRoleInfosResultNotify event carries.
            return Request.Send<GetRoleInfos, GetRoleInfosResult>(request, method, channel);
        }
        
        
        /// <summary>
        /// 要求客户端发送最近登录的服务器id 30559
        /// </summary>
        public IFuture<SendLoginServerIdResult> SendSendLoginServerId(SendLoginServerId request, NetworkDeliveryMethods method = default(NetworkDeliveryMethods), int channel = 1)
        {
            if (request == null)
                throw new ArgumentNullException();
            
            // The future resolves to SendLoginServerIdResult, whose receiver raises
            // SendLoginServerIdResultNotify.
            return Request.Send<SendLoginServerId, SendLoginServerIdResult>(request, method, channel);
        }
        
#endregion


    }

}
