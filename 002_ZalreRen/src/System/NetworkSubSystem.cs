/*
 * Connects the client to the game server over one shared TCP client and keeps that connection
 * alive. Awake registers the model updater families, attaches a sender per model to the client and
 * publishes each sender. HandleConnect keeps the caller's future, and Client_Connected sends a
 * login whose result settles that future unless the connection is a reconnect. The close and error
 * handlers raise isNeedReConnect, and Update turns it into a new Connect to the same endpoint. The
 * UpdateActionSec callback runs health checks and pings every PingSec seconds.
 */
using Melvitor;
using Melvitor.Synchonizing;
using Melvitor.UnityRex;
using UnityEngine;
using System.Net;
using Melvitor.Crypto;
using ZalreRen.Protocols;
using System;
using Melvitor.Networking;
using System.Runtime.CompilerServices;
using Melvitor.Collections;
using ZalreRen.Models.InventoryModels;
using ZalreRen.GM;
using ZalreRen.Models.AnimaWineModels;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.TalentModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.RecipeModel;
using ZalreRen.Models.EquipModels;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.SectModels;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.MailModel;

namespace ZalreRen.System
{
    public class NetworkSubSystem : RexSubSystem, IZalreRenClient
	{
		public ClientPlayerDataCache DataCache { get; } = new ClientPlayerDataCache();

		/// <summary>
		/// Created once in OnSystemAwake and shared by every sender through SetRequester, so no
		/// sender can be used before awake has run.
		/// </summary>
		public TcpNetworkClient Client { get; private set; }
		public ProtocolSender MainSender { get; private set; }
		public InventoryModelSender InentorySender { get; private set; }
		public GMSender GMSender { get; private set; }
		public MapModelSender MapModelSender { get; private set; }
		public AnimaWineModelSender AnimaWineSender { get; private set; }
		public CoreModelSender CoreModelSender { get; private set; }
		public TalentModelSender  TalentSender { get; private set; }

        public QuestModelSender QuestModelSender { get; private set; }

        public RecipeModelSender RecipeSender { get; private set; }

        public EquipModelSender EquipSender { get; private set; }
        public BattleModelSender BattleSender { get; private set; }
        public SectModelSender SectModelSender { get; private set; }
        public CityModelSender CityModelSender { get; private set; }

        public MailModelSender MailModelSender { get; private set; }

        /// <summary>
        /// Chosen over PublicIP when UsePublicIP is false, and parsed with IPAddress.Parse, so it
        /// must be a literal address; a host name makes Parse throw before Connect is reached.
        /// </summary>
        [Header("Network")]
        public string LocalIP = "127.0.0.1";
        /// <summary>
        /// Read only when UsePublicIP is set, and then it must hold a literal address for the same
        /// IPAddress.Parse call.
        /// </summary>
        public string PublicIP = "";

        [Header("是否连接登录服")]
        public bool isConnectLoginServer;

        /// <summary>
        /// Port used by HandleConnect and by Update's reconnect when isConnectLoginServer is true;
        /// DefaultClientPort is used otherwise.
        /// </summary>
        [Header("默认的登录服端口")]
        public int DefaultPort = 2005;

        [Header("默认的游戏服端口 不走登录服 走这端口")]
        public int DefaultClientPort = 7001;

        // The login server's address as the first sign-in used it (the server choice then points
        // LocalIP/DefaultPort at the game server; a sign-in after logging out goes here again).
        [NonSerialized] public string LoginServerIP;
        [NonSerialized] public int LoginServerPort;

        public bool UseUdp;
        [Header("使用外网IP")]
        public bool UsePublicIP;

        [Header("热更C#地址")]
        public string HotFixIP = "http://127.0.0.1";

        [Header("热更C#代码")] 
        public int HotFixPort = 60431;
        /// <summary>
        /// Passed to the TcpNetworkClient constructor during awake, so changing it afterwards has
        /// no effect on the live client.
        /// </summary>
        public bool Compressed;

        [Header("是否正式版")]
        public bool Release;

        public bool UseSceondGameServer;

		/// <summary>
		/// When Aes_Key is empty no AesKey is built and the client gets null; Aes_Iv is only read
		/// together with a non-empty key.
		/// </summary>
		[Header("Aes")]
		public string Aes_Key = "";
		public string Aes_Iv = "";

        /// <summary>
        /// Compared against Time.time seconds in OnUpdateActionSec. With 3, a ping goes out on the
        /// first callback more than 3 seconds after the previous check.
        /// </summary>
        [Header("Misc")]
        public int PingSec = 3;


        private DateTime _serverTime;
        /// <summary>
        /// Synchronised from GameLoginResult.ServerTime on every successful login, including logins
        /// after a reconnect.
        /// </summary>
        public RemoteDateTime ServerTime { get; set; } = new RemoteDateTime();


        ///////////////////////////// Connection
        Melvitor.Future<EmptyResult> _connectFuture;
        string _machineCode;


        /// <summary>
        /// Time.time of the last ping check, set at the end of awake so the first ping waits a full
        /// PingSec.
        /// </summary>
        float _lastHeatBeat;

        /// <summary>
        /// Order matters: the client must exist before families, events and senders attach to it.
        /// The ConnectGameServer listener is added last, so no connect can start half wired.
        /// DontDestroyOnLoad keeps the connection across scene loads.
        /// </summary>
        protected override void OnSystemAwake()
        {
            base.OnSystemAwake();
            DontDestroyOnLoad(gameObject);

            // network client
            Client = SetupTcpNetworkClient();

            Client.ChannelTimeOutSpan = TimeSpan.FromSeconds(700);
            Client.TimeSpanWeak = TimeSpan.FromSeconds(300);

            // All families are registered during awake, before any connect can be requested, so
            // they are in place for the first incoming packet.
            Client.RegisterUpdaterFamily(new ProtocolUpdaterFamily());
            Client.RegisterUpdaterFamily(new InventoryModelUpdaterFamily());
            Client.RegisterUpdaterFamily(new GMUpdaterFamily());
            Client.RegisterUpdaterFamily(new AnimaWineModelUpdaterFamily());
            Client.RegisterUpdaterFamily(new MapModelUpdaterFamily());
            Client.RegisterUpdaterFamily(new CoreModelUpdaterFamily());
            Client.RegisterUpdaterFamily(new TalentModelUpdaterFamily());
            Client.RegisterUpdaterFamily(new QuestModelUpdaterFamily());
            Client.RegisterUpdaterFamily(new RecipeModelUpdaterFamily());
            Client.RegisterUpdaterFamily(new EquipModelUpdaterFamily());
            Client.RegisterUpdaterFamily(new BattleModelUpdaterFamily());
            Client.RegisterUpdaterFamily(new SectModelUpdaterFamily());
            Client.RegisterUpdaterFamily(new CityModelUpdaterFamily());
            Client.RegisterUpdaterFamily(new MailModelUpdaterFamily());
            Client.RegisterUpdaterFamily(new ZalreRen.Models.GameSystemModel.GameSystemModelUpdaterFamily());
            Client.RegisterUpdaterFamily(new ZalreRen.Models.RefineEffectModel.RefineValueModelUpdaterFamily());

            Client.Closed += Client_Closed;
            Client.Connected += Client_Connected;
            Client.NetworkError += Client_NetworkError;
            Client.NetworkClosed += Client_NetworkClosed;

            // Each sender is bound to the same Client, so every model's requests share one
            // connection and one login session.
            MainSender = new ProtocolSender();
            MainSender.SetRequester(Client);
			//大厅相关的

            InentorySender = new InventoryModelSender();
            InentorySender.SetRequester(Client);

            AnimaWineSender = new AnimaWineModelSender();
            AnimaWineSender.SetRequester(Client);

            CoreModelSender = new CoreModelSender();
            CoreModelSender.SetRequester(Client);

            TalentSender = new TalentModelSender();
            TalentSender.SetRequester(Client);

            GMSender = new GMSender();
            GMSender.SetRequester(Client);

            MapModelSender = new MapModelSender();
            MapModelSender.SetRequester(Client);

            QuestModelSender = new QuestModelSender();
            QuestModelSender.SetRequester(Client);

            RecipeSender = new RecipeModelSender();
            RecipeSender.SetRequester(Client);

            EquipSender = new EquipModelSender();
            EquipSender.SetRequester(Client);

            BattleSender = new BattleModelSender();
            BattleSender.SetRequester(Client);

            SectModelSender = new SectModelSender();
            SectModelSender.SetRequester(Client);

            CityModelSender = new CityModelSender();
            CityModelSender.SetRequester(Client);

            MailModelSender = new MailModelSender();
            MailModelSender.SetRequester(Client);

            //provide mainSender to RexApplication
            Provide(MainSender);

			//大厅相关的
			Provide(InentorySender);
            Provide(AnimaWineSender);
            
            Provide(CoreModelSender);
            Provide(TalentSender);
            Provide(GMSender);
            Provide(MapModelSender);
            Provide(QuestModelSender);

            Provide(RecipeSender);
            Provide(EquipSender);
            Provide(BattleSender);
            Provide(SectModelSender);
            Provide(CityModelSender);

            Provide(MailModelSender);
            // Provided both as the concrete type and as IZalreRenClient so consumers can resolve
            // either one.
            Provide(this);
            Provide<IZalreRenClient>(this);

            Rexes.ConnectGameServer.AddActionListener((name, future) =>
            {
                HandleConnect(name, future);
            });


            UnityRexApplication.UpdateActionSec.AddActionListener(OnUpdateActionSec);


            _lastHeatBeat = Time.time;
        }

        /// <summary>
        /// Handle connecting
        /// </summary>
        public void HandleConnect(string name, Melvitor.Future<EmptyResult> future)
        {
            // A still-pending caller is failed with CancelledByUser before its future is replaced,
            // so only the newest caller waits for the login.
            if (_connectFuture != null)
            {
                _connectFuture.SetError(new ErrorResult() { StatusCode = StatusCodes.CancelledByUser.ToString() });
            }

            _connectFuture = future;

            string ip = UsePublicIP ? PublicIP : LocalIP;
            _machineCode = SystemInfo.deviceUniqueIdentifier;

            // Clearing the flag marks this attempt as caller-driven, which makes Client_Connected
            // settle the stored future after login.
            Client.IsReconnecting = false;

            // Used only for the log line; Connect recomputes the same choice.
            var para_port = isConnectLoginServer ? DefaultPort : DefaultClientPort;
            UnityRexDevice.Instance.AddLogByThread(Melvitor.LogMessageType.Info , $"game HandleConnect...{ip} {para_port}");
            Client.Connect(new IPEndPoint(IPAddress.Parse(ip), isConnectLoginServer ? DefaultPort : DefaultClientPort));
        }


        private void HandleConnected()
        {
            UnityRexDevice.Instance.AddLogByThread(Melvitor.LogMessageType.Debug, "Client HandleConnected.");
        }

        /// <summary>
        /// Selects which login message Client_Connected sends: the SDK login when true, the plain
        /// GameLogin otherwise.
        /// </summary>
        public bool hasSDK;

        private void Client_Connected(object sender, EventArgs e)
        {
            UnityRexDevice.Instance.AddLogByThread(Melvitor.LogMessageType.Debug, "Client Client_Connected.");
            // Clearing isNeedReConnect drops any reconnect queued by an earlier close or error,
            // since the link is up again.
            Client.ReconnectEnabled = true;
            isNeedReConnect = false;
            // Captured now because the login callbacks run later, after Update or HandleConnect
            // may have changed Client.IsReconnecting.
            var IsReconnecting = Client.IsReconnecting;
            UnityRexDevice.Instance.AddLogByThread(Melvitor.LogMessageType.Info, "Signing in to game server...");
            var serverTime = DateTime.UtcNow;

            // The SDK login carries playerId as UserId and userId as UserName, with sdkToken as
            // Sign. The plain login maps userId and playerId to their matching fields.
            if (hasSDK)
            {
                // send login
                MainSender
                    .SendGameSdkLogin(new GameSdkLogin
                    {
                        UserId = this.playerId,    // sdk userId
                        UserName = this.userId,
                        Sign = this.sdkToken,
                        Timestamp = this.sdkLoginTimestamp,
                        MD5 = this.MD5
                    })
                    .OnResult(loginResult =>
                    {
                        HandleLogin(loginResult);

                        // After a reconnect no caller is waiting, so the future is left alone;
                        // HandleLogin still refreshes the login result and server time.
                        if (!IsReconnecting)
                            PickupConnectFuture()?.SetResult(EmptyResult.Empty);
                    })
                    .OnError(loginErr =>
                    {
                        // Login errors go to Handle, defined outside this class, whether or not a
                        // caller future is waiting.
                        Handle(loginErr);
                        if (!IsReconnecting)
                            PickupConnectFuture()?.SetError(loginErr);
                    });
            }
            else
            {
                // send login
                MainSender
                    .SendGameLogin(new GameLogin
                    {
                        UserId = this.userId,
                        PlayerId = this.playerId,
                        MD5 = this.MD5
                    })
                    .OnResult(loginResult =>
                    {
                        HandleLogin(loginResult);

                        if (!IsReconnecting)
                            PickupConnectFuture()?.SetResult(EmptyResult.Empty);
                    })
                    .OnError(loginErr =>
                    {
                        Handle(loginErr);
                        if (!IsReconnecting)
                            PickupConnectFuture()?.SetError(loginErr);
                    });
            }
        }

        /// <summary>
        /// Fails the pending connect with NetworkError so a caller awaiting HandleConnect sees the
        /// failure, then queues a reconnect for Update.
        /// </summary>
        private void Client_NetworkError(object sender, EventArgs e)
        {
            Client.IsReconnecting = false;
            isNeedReConnect = true;
            UnityRexDevice.Instance.AddLogByThread(Melvitor.LogMessageType.Debug, "Client Client_NetworkError.");
            PickupConnectFuture()?.SetError(new ErrorResult() { StatusCode = StatusCodes.NetworkError.ToString(), Message = "Connect failed" });
        }

        /// <summary>
        /// Queues a reconnect but leaves any pending connect future unsettled.
        /// </summary>
        private void Client_NetworkClosed(object sender, EventArgs e)
        {
            Client.IsReconnecting = false;
            isNeedReConnect = true;
            UnityRexDevice.Instance.AddLogByThread(Melvitor.LogMessageType.Debug, "Client Client_NetworkClosed.");
        }

        /// <summary>
        /// Also publishes NetworkError through Rexes.NetworkError; HandleLogin resets it to 0 once
        /// a login succeeds.
        /// </summary>
        private void Client_Closed(object sender, EventArgs e)
        {
            Rexes.NetworkError.Value = (int)StatusCodes.NetworkError;
            isNeedReConnect = true;
            Client.IsReconnecting = false;
            UnityRexDevice.Instance.AddLogByThread(Melvitor.LogMessageType.Debug, "Client Client_Closed.");
        }

        /// <summary>
        /// Raised by the three close/error handlers and cleared by Update when it starts an
        /// attempt, or by Client_Connected.
        /// </summary>
        public bool isNeedReConnect;
        /// <summary>
        /// Setting IsReconnecting before Connect allows only one attempt at a time and tells
        /// Client_Connected not to settle caller futures. The endpoint is rebuilt from the current
        /// fields, so changes to LocalIP or the ports apply to the next reconnect. PrintLogs runs
        /// every frame regardless of connection state.
        /// </summary>
        private void Update()
        {
            if (isNeedReConnect && !Client.IsReconnecting)
            {
                UnityRexDevice.Instance.AddLogByThread(Melvitor.LogMessageType.Debug , "Client ReConnect.");
                Client.IsReconnecting = true;
                isNeedReConnect = false;
                string ip = UsePublicIP ? PublicIP : LocalIP;
                Client.Connect(new IPEndPoint(IPAddress.Parse(ip), isConnectLoginServer ? DefaultPort : DefaultClientPort));
            }

            UnityRexDevice.Instance.PrintLogs();
        }

        /// <summary>
        /// Take-and-clear, so each future is settled at most once. A second pickup returns null,
        /// which the callers' ?. skips.
        /// </summary>
        private Future<EmptyResult> PickupConnectFuture()
        {
            var future = _connectFuture;
            _connectFuture = null;

            return future;
        }

        /// <summary>
        /// The key stays null unless Aes_Key is non-empty; Compressed and the key are fixed into
        /// the client here.
        /// </summary>
        private TcpNetworkClient SetupTcpNetworkClient()
        {
            UnityRexDevice.Instance.AddLogByThread(LogMessageType.Info , "Use tcp network");
            AesKey key = null;

            if (!string.IsNullOrEmpty(Aes_Key))
            {
                key = new AesKey(Aes_Key, Aes_Iv);
            }

            var tcpClient = new TcpNetworkClient(Melvitor.PacketFormats.ClsDual, Compressed, key, true, true);
			tcpClient.Name = "GameRoomTcpClient";
            return tcpClient;
        }

        private bool reconnect;

        /// <summary>
        /// HealthCheck runs on every callback, while pings are throttled by PingSec. They are sent
        /// only when the socket is connected and DataCache.Data is non-null.
        /// </summary>
        private void OnUpdateActionSec()
        {
            this.Client.HealthCheck();

            if (Time.time - this._lastHeatBeat > PingSec)
            {
                this._lastHeatBeat = Time.time;

                if (this.Client.IsConnected)
                {
                    if (DataCache.Data != null)
                    {
                        this.MainSender.SendPing(new Ping());
                    }
                }

                // While reconnect is true, SecCount counts PingSec intervals. After 30 of them
                // (about 90 seconds with PingSec 3) both are reset.
                if (reconnect)
                {
                    SecCount++;
                }

                if (reconnect && SecCount >= 30)
                {
                    reconnect = false;
                    SecCount = 0;
                }
            }
        }
        private int SecCount;


        /// <summary>
        /// Stores the result, re-bases ServerTime on the server's clock, and clears the
        /// NetworkError value set by Client_Closed.
        /// </summary>
        private void HandleLogin(GameLoginResult r)
        {
            this.gameLoginResult = r;
            this.ServerTime.UpdateRemoteNow(r.ServerTime);

            Rexes.NetworkError.Value = 0;
        }


        /// <summary>
        /// Credentials are read in Client_Connected on every connect, so a reconnect resends the
        /// same values. They must be set before HandleConnect.
        /// </summary>
        public long playerId;
        public long sdkUserId;

        public string userId = "";

        public string MD5 = "";

        public GameLoginResult gameLoginResult;
        public string sdkToken = "";
        public string sdkLoginTimestamp = "";
    }
}
