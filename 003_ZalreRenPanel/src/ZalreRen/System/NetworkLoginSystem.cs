/*
 * Drives the client side of login against the login server. It connects a TCP client; on connect
 * it fetches announcements and checks the version; it then registers and logs in, through either
 * the SDK token path or the plain path. Finally it asks for a game-server login and hands the
 * connection over to NetworkSubSystem. Each stage is started with a caller's Future<EmptyResult>,
 * stored in _connectFuture and completed once through PickupConnectFuture. The stages run in the
 * order HandleConnect, LoginGameToSelectServer, SelectGameServer, because later stages read
 * DataManager fields and playUid set by earlier ones.
 */
using Melvitor;
using Melvitor.Networking;
using System.Net;
using Melvitor.Rex;
using Melvitor.Rex.Mapping;
using System;

using LanneVik.LoginModel;
using ZalreRen.System;
using Melvitor.UnityRex;
using UnityEngine;
using ZalreRen.ClientHelper;

namespace ZalreRen.System
{
    /// <summary>
    /// 网络服务器系统
    /// </summary>
    public class NetworkLoginSystem
    {
        public bool Compressed;
        public NetworkClient Client { get; private set; }

        //服务器ip登陆
        public string LoginServerIP = "127.0.0.1";
        public int LoginServerPort = 2003;
        public string Aes_Key = "";
        public string Aes_Iv = "";
        /// <summary>
        /// Set to true just before this class closes the client itself, and reset to false by
        /// Client_Closed.
        /// </summary>
        bool isInitiative = false;//是否是主动离线
        string playUid = "";//玩家账号
        Melvitor.Future<EmptyResult> _connectLoginFuture;
        /// <summary>
        /// Holds the one pending stage's future. Each new stage fails any future still stored here
        /// with StatusCodes.InProgress before replacing it.
        /// </summary>
        Melvitor.Future<EmptyResult> _connectFuture;
        public long PlayerId;


        LanneVik.LoginModel.LoginModelSender loginModelSender;
        NetworkSubSystem net;
        /// <summary>
        /// The NetworkSubSystem's own values win and are written back. If net.LoginServerIP is null
        /// it becomes ip, and if net.LoginServerPort is 0 it becomes port; for example, port 2003
        /// with a net port of 0 sets both to 2003.
        /// </summary>
        public NetworkLoginSystem(string ip,int port, NetworkSubSystem net)
        {
            this.LoginServerIP = net.LoginServerIP ??= ip;
            this.LoginServerPort = net.LoginServerPort = net.LoginServerPort != 0 ? net.LoginServerPort : port;
            this.net = net;
            Client = SetupTcpNetworkClient();

            Client.RegisterUpdaterFamily(new LoginModelUpdaterFamily());
            loginModelSender = new LoginModelSender();
            loginModelSender.SetRequester(Client);

            // Connected starts the announcement and version steps that complete HandleConnect's
            // future.
            Client.Closed += Client_Closed;
            Client.Connected += Client_Connected;
            UnityRexApplication.UpdateActionSec.AddActionListener(OnUpdateActionSec);
        }

        public void HandleConnect(Melvitor.Future<EmptyResult> future)
        {
            if (_connectFuture != null)
            {
                _connectFuture.SetError(new ErrorResult() { StatusCode = StatusCodes.InProgress.ToString() });
            }
            _connectFuture = future;

            string ip = LoginServerIP;

            Client.IsReconnecting = false;
            UnityRexDevice.Instance.AddLogByThread(Melvitor.LogMessageType.Info, string.Format("login HandleConnect...{0} {1}", ip, LoginServerPort));

            // IPAddress.Parse throws on a value that is not a literal address, such as a host
            // name, before any connect attempt.
            Client.Connect(new IPEndPoint(IPAddress.Parse(ip), LoginServerPort));
        }

        public void Client_Connected(object sender, EventArgs e)
        {
            var client = Client;

            // Reconnect is enabled only after a successful connect, and the shared network error
            // flag is cleared to 0.
            client.ReconnectEnabled = true;
            Rexes.NetworkError.Value = 0;

            UnityRexDevice.Instance.AddLogByThread(Melvitor.LogMessageType.Info, "Signing in to game server...");

            // Announcements are fetched first and stored in DataManager, then the version check
            // runs and its result completes the caller's future. An announcement failure fails the
            // future instead.
            var getGonggaoFuture = loginModelSender.SendGetGonggao(new GetGonggao { clientSaveMessageId = 0 }, NetworkDeliveryMethods.ReliableOrdered, 1).OnResult(getGonggaoResult => {

                UnityRexDevice.Instance.AddLogByThread(Melvitor.LogMessageType.Info, "getGonggaoResult:" + getGonggaoResult);
                RexMapper.Global.Get<DataManager>().GonggaoInfos = getGonggaoResult.msgList;

                loginModelSender.SendCheckVersionV2(new CheckVersionV2(), NetworkDeliveryMethods.ReliableOrdered, 1).OnResult(checkVersionResultV2 =>
                 {
                     checkVersionResultV2.GameResVersion = "";
                     PickupConnectFuture()?.SetResult(EmptyResult.Empty);

                 });
            });
            getGonggaoFuture.OnError(err =>
            {
                LogHelperClient.Log("数据读取失败SendGetGonggao(new GetGonggao");
                PickupConnectFuture()?.SetError(err);
            });
        }
        public void LoginGameToSelectServer(string name,Melvitor.Future<EmptyResult> future, string token = "123")
        {
            if (_connectFuture != null)
            {
                _connectFuture.SetError(new ErrorResult() { StatusCode = StatusCodes.InProgress.ToString() });
            }
            _connectFuture = future;
            //登录进来保存账户
            playUid = name;
            //请求获取服务器列表
            loginModelSender.SendGetServersState(new GetServersState() { serverGroup = 0, serverListVersion = 0 }, NetworkDeliveryMethods.ReliableOrdered, 1).OnResult(getServersStateResult =>
              {
                  // Login is sent only after the server-state reply arrives, and that reply's
                  // content is only logged. The SDK path sends the caller's token; the other path
                  // sends a fixed password string through CreateLoginStruct.
                  if (GSdk.Ins.HasSdk)
                  {
                      var r = CreateU8SdkLoginStruct(playUid, token, "0.1");
                      //用户登陆请求
                      loginModelSender.SendRegistAndLoginSdkV2(r, NetworkDeliveryMethods.ReliableOrdered, 1).OnResult(loginResult =>
                      {
                          var dataMgr = RexMapper.Global.Get<DataManager>();

                          // Relies on GonggaoInfos set during Client_Connected. When announcements
                          // are present, the last entry's msgId is saved; for example, three
                          // entries save GonggaoInfos[2].msgId.
                          int gonggaocishu = dataMgr.GonggaoInfos.Count;

                          if (gonggaocishu > 0)
                          {
                              PlayerPrefs.SetInt("GongGaoMsgId", dataMgr.GonggaoInfos[gonggaocishu - 1].msgId);
                              PlayerPrefs.Save();
                          }
                          PlayerPrefs.SetString("FristLoginTime", loginResult.Time.ToString());//存入玩家登陆时间记录
                          PlayerPrefs.Save();

                          // SelectGameServer later reads PlayerId and LastLoginServerId, which are
                          // stored here.
                          PlayerId = loginResult.PlayerId;
                          dataMgr.serverCacheIds = loginResult.ServerIds;
                          dataMgr.LastLoginServerId = loginResult.LastLoginServerId;
                          UnityRexDevice.Instance.AddLogByThread(Melvitor.LogMessageType.Info, "getServersStateResult:" + getServersStateResult);
                          PickupConnectFuture()?.SetResult(EmptyResult.Empty);
                      }).OnError(err => PickupConnectFuture()?.SetError(err));
                  }
                  else
                  {
                      var r = CreateLoginStruct(playUid, "123", "0.1");
                      //用户登陆请求
                      loginModelSender.SendRegistAndLoginV2(r, NetworkDeliveryMethods.ReliableOrdered, 1).OnResult(loginResult =>
                      {
                          var dataMgr = RexMapper.Global.Get<DataManager>();

                          int gonggaocishu = dataMgr.GonggaoInfos.Count;

                          if (gonggaocishu > 0)
                          {
                              PlayerPrefs.SetInt("GongGaoMsgId", dataMgr.GonggaoInfos[gonggaocishu - 1].msgId);
                              PlayerPrefs.Save();
                          }
                          PlayerPrefs.SetString("FristLoginTime", loginResult.Time.ToString());//存入玩家登陆时间记录
                          PlayerPrefs.Save();

                          PlayerId = loginResult.PlayerId;
                          dataMgr.serverCacheIds = loginResult.ServerIds;
                          dataMgr.LastLoginServerId = loginResult.LastLoginServerId;
                          UnityRexDevice.Instance.AddLogByThread(Melvitor.LogMessageType.Info, "getServersStateResult:" + getServersStateResult);
                          PickupConnectFuture()?.SetResult(EmptyResult.Empty);
                      }).OnError(err => PickupConnectFuture()?.SetError(err));
                  }
              });

        }
        public void SelectGameServer(Melvitor.Future<EmptyResult> future)
        {
            if (_connectFuture != null)
            {
                _connectFuture.SetError(new ErrorResult() { StatusCode = StatusCodes.InProgress.ToString() });
            }
            _connectFuture = future;
            //打开游戏服
            ServerInfo serverInfo;
            SendLoginServerId sendLogin = new SendLoginServerId();
            DataManager data = RexMapper.Global.Get<DataManager>();
            int dataIndex = 0;
            // A non-negative LoginServerIndexs chooses the server directly. Otherwise the list is
            // scanned, among entries that have an address, for the last server logged into.
            if (data.LoginServerIndexs >= 0)
            {
                dataIndex = data.LoginServerIndexs;
            }
            else
            {
                // Example: with three entries that all have addresses and a LastLoginServerId
                // equal to the second's id, dataIndex is 0 after the first entry, then becomes 1
                // and the loop breaks. With no match, it ends at 2.
                int dataIndexCount = 0;
                for (int i = 0; i < data.serverInfos.Count; i++)
                {
                    if (data.serverInfos[i].serverIP.Length > 0)
                    {
                        if (data.LastLoginServerId == data.serverInfos[i].serverId)
                        {
                            dataIndex = i;
                            break;
                        }
                        dataIndex = dataIndexCount;
                        dataIndexCount++;
                    }
                }
            }
            serverInfo = data.serverInfos[dataIndex];
            // An empty address marks a server under maintenance: a message is shown and the
            // request is not sent.
            if (serverInfo.serverIP.Length <= 0)//服务器维护中
            {
                TipMgr.ShowMsg("服务器维护中");
                return;
            }
            sendLogin.UserId = playUid;
            sendLogin.ServerId = serverInfo.serverId;
            sendLogin.Password = data.MakeMD5("123");

            var utcNow = DateTime.UtcNow;
            // Only the UTC date goes into the hash, so the value stays the same for one UTC day
            // and changes at midnight UTC.
            var md5Time = new DateTime(utcNow.Year, utcNow.Month, utcNow.Day);
            sendLogin.MD5 = data.MakeLoginMD5("YOUR_LOGIN_KEY", playUid, md5Time);

            loginModelSender.SendSendLoginServerId(sendLogin, NetworkDeliveryMethods.ReliableOrdered, 1).OnResult(sendLoginServerIdResult =>
            {
                //关闭当前服务器
                isInitiative = true;
                // isInitiative was set just before Close, so this disconnect is marked as one this
                // class started.
                Client.Close("主动断开");


                // Hands the login off: net.isNeedReConnect is cleared, and NetworkSubSystem
                // receives the user id, the player id and a hash over the user id joined with the
                // player id.
                net.isNeedReConnect = false;//取消服务器自动重连

                net.userId = playUid;
                net.playerId = PlayerId;
                net.MD5 = data.MakeLoginMD5("YOUR_LOGIN_KEY", playUid + PlayerId.ToString(), md5Time);//游戏服登陆md5

                ServerInfo loginServer = data.serverInfos[dataIndex];
                net.LocalIP = loginServer.serverIP;
                // Port 2001 is remapped to 2101 only when net.UseSceondGameServer is set; any
                // other port is used as listed.
                if (loginServer.serverPort == 2001 && net.UseSceondGameServer)
                {
                    net.DefaultPort = 2101;
                }
                else
                {
                    net.DefaultPort = loginServer.serverPort;
                }

                // The same pending future is passed on, so NetworkSubSystem's connect decides when
                // SelectGameServer's caller is completed.
                net.HandleConnect(net.userId,_connectFuture);
            });
        }

        /// <summary>
        /// Builds the plain login request. The password goes through MakeMD5, and the request hash
        /// covers the key, the user id and the current UTC date.
        /// </summary>
        public RegistAndLoginV2 CreateLoginStruct(string userId, string password, string appVersion)
        {
            string key = "YOUR_LOGIN_KEY";
            var dataMgr = RexMapper.Global.Get<DataManager>();
            RegistAndLoginV2 r = new RegistAndLoginV2
            {
                UserId = userId,
                Password = dataMgr.MakeMD5(password),
                AppVersion = appVersion,
            };
            var utcNow = DateTime.UtcNow;
            var md5Time = new DateTime(utcNow.Year, utcNow.Month, utcNow.Day);
            r.MD5 = dataMgr.MakeLoginMD5(key, userId, md5Time);
            r.UserId = userId;
            r.UserId = userId;
            r.UserId = userId;
            return r;
        }

        /// <summary>
        /// Builds the SDK login request with the raw token and no hash.
        /// </summary>
        public RegistAndLoginSdkV2 CreateU8SdkLoginStruct(string userId, string token, string appVersion)
        {
            var dataMgr = RexMapper.Global.Get<DataManager>();
            RegistAndLoginSdkV2 r = new RegistAndLoginSdkV2
            {
                UserId = userId,
                Token = token,
                AppVersion = appVersion,
            };
            return r;
        }


        private void Client_Closed(object sender, EventArgs e)
        {
            UnityRexDevice.Instance.AddLogByThread(LogMessageType.Error, "NetworkLoginSystem Client disconnected.");
            isInitiative = false;

        }


        private void  ConfirmClick(string indexStr)
        {
            Debug.LogError("重连中");
        }

        /// <summary>
        /// An AesKey is built only when Aes_Key is non-empty; otherwise null is passed to the TCP
        /// client.
        /// </summary>
        private NetworkClient SetupTcpNetworkClient()
        {
            UnityRexDevice.Instance.AddLogByThread(LogMessageType.Info, "Use tcp network");

            Melvitor.Crypto.AesKey aes = null;
            if (!string.IsNullOrEmpty(Aes_Key))
            {
                aes = new Melvitor.Crypto.AesKey(Aes_Key, Aes_Iv);
            }

            var c = new TcpNetworkClient(PacketFormats.DesireBit, Compressed, aes, true, true);
            c.Name = "GameRoomTcpClient";
            return c;
        }

        private void OnUpdateActionSec()
        {
            // Runs on each UnityRexApplication.UpdateActionSec tick, the listener registered in
            // the constructor.
            Client.HealthCheck();
        }


        void HandleLogin(UserLoginResultV2 r)
        {

            //游戏版本检查
            loginModelSender.SendCheckVersionV2(new CheckVersionV2(), NetworkDeliveryMethods.ReliableOrdered, 1).OnResult(checkVersionResultV2 =>
              {
                  checkVersionResultV2.GameResVersion = "";
              });
        }

        /// <summary>
        /// Takes the pending future and clears the field, so only the first result or error
        /// completes it and later calls get null.
        /// </summary>
        Melvitor.Future<EmptyResult> PickupConnectFuture()
        {
            var future = _connectFuture;
            _connectFuture = null;
            return future;
        }
    }
}
