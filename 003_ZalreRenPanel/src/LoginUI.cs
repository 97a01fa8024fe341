/*
 * Drives the login screen. It waits for config data to load, logs a player in from the typed name
 * or from the SDK login callback, and then moves on to role creation or the map scene.
 * NetworkSubSystem.isConnectLoginServer chooses between two paths. When it is set, a
 * NetworkLoginSystem connects to the login server, RegLogin logs in to server selection, and the
 * enter button later selects a game server. When it is not set, the panel builds a day-bound MD5
 * and connects straight to the game. Both paths call setPlayerData before GotoMap, because GotoMap
 * reads the DataManager cache that setPlayerData initialises.
 */
using Melvitor.UnityRex;
using DG.Tweening;
using Melvitor.Rex;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using static ZalreRen.SDK.SdkParams;
using ZalreRen.System;

public class LoginUI : BasePanel ,IRexHandler<ZalreRen.System.LoginResquest>
{
    public Button loginBtn;
    public Button enterBtn;
    public Button gongGaoBtn;
    public Text serverName;
    public Button mapBtn;
    public Button uiBtn;
    public Button selectBtn;
    public InputField inputName;
    public Image titleImg;
    public Text tip;

    public RectTransform LoginGroup;
    public Image progress;
    public RectTransform HotFixGroup;
    /// <summary>
    /// Built the first time a login is attempted, from the NetworkSubSystem public or local IP and
    /// its default port. It is then reused by later logins and by the enter button.
    /// </summary>
    public NetworkLoginSystem networkLoginSystem;

    public CanvasGroup Panel;
    public Transform Panel2;
    /// <summary>
    /// Id of the server that UpdateView labels. It is set from Data.LastLoginServerId after a login
    /// and from Data.ServerId when the selection changes.
    /// </summary>
    string serverId;

    public RectTransform ViewObj;
    public RectTransform loadConfigTip;
    
    [Header("Sdk Btns")]
    public Button CscBtn;
    public Button UserCenterBtn;
    public Button QGroupBtn;
    public Button SdkLoginBtn;

    protected override void Awake()
    {
    }
    /// <summary>
    /// Logs in to the server-selection step with the given user name and token. On success it swaps
    /// Panel for Panel2, hides the SDK button and refreshes the label from the last server used.
    /// Both callers create and connect networkLoginSystem before calling this.
    /// </summary>
    void RegLogin(string str, string token = "123")
    {
        var future = new Melvitor.Future<Melvitor.EmptyResult>();
        future.OnResult(EmptyResult =>
         {
             TipMgr.ShowMsg("登录成功");
             Panel2.gameObject.SetActive(true);
             Panel.gameObject.SetActive(false);
             SdkLoginBtn.gameObject.SetActive(false);
             this.serverId = Data.LastLoginServerId;
             UpdateView();
         }).OnError(error =>
         {
             TipMgr.ShowMsg("登录失败");
         });
        networkLoginSystem.LoginGameToSelectServer(str, future, token);
    }

    /// <summary>
    /// Every subscription is collected in Listeners. The button and SDK handlers below repeat the
    /// same connect-then-login logic for typed and SDK users.
    /// </summary>
    public override void AddListeners()
    {
        base.AddListeners();
        Listeners += loginBtn.AsRexListener().Subscribe(_ =>
        {
            var networkSystem = Get<NetworkSubSystem>();
            var str = inputName.text;
            // The login system is built once and kept, so a second click reuses it and its Client
            // connection.
            if (networkLoginSystem == null)
            {
                var ip = networkSystem.UsePublicIP ? networkSystem.PublicIP : networkSystem.LocalIP;
                networkLoginSystem = new NetworkLoginSystem(ip, networkSystem.DefaultPort, networkSystem);
            }
            if (networkSystem.isConnectLoginServer)
            {
                // RegLogin runs only from the connect success callback, so a failed connect shows
                // a tip and never attempts the login.
                if (!networkLoginSystem.Client.IsConnected)
                {
                    var future = new Melvitor.Future<Melvitor.EmptyResult>();
                    future.OnResult(EmptyResult =>
                    {
                        RegLogin(str);
                    }).OnError(error =>
                    {
                        TipMgr.ShowMsg("连接失败");
                    });
                    networkLoginSystem.HandleConnect(future);
                }
                else
                {
                    RegLogin(str);
                }
              
            }
            else
            {
                // Direct game path. The success callback stores player data and goes to the map,
                // while a failure is only logged.
                var future = new Melvitor.Future<Melvitor.EmptyResult>();
                future.OnResult(EmptyResult =>
                {
                    tip.gameObject.SetActive(true);
                    tip.text = "成功";
                    loginBtn.gameObject.SetActive(false);
                    setPlayerData(str);
                    GotoMap();
                }).OnError(error =>
                {
                    LogHelperClient.Log(error.Message);
                });
                var data = Melvitor.Rex.Mapping.RexMapper.Global.Get<DataManager>();
                var now = DateTime.UtcNow;
                // Only the UTC year, month and day are kept, so the MD5 is the same for every
                // login on one UTC day. For example, 23:59 and 00:01 UTC fall on different days
                // and give different hashes.
                DateTime date = new DateTime(now.Year,now.Month,now.Day);
                networkSystem.userId = str;
                // A non-numeric name gives playerId 0. For input "42" the hashed text is "4242";
                // for "bob" it is "bob0".
                networkSystem.playerId = int.TryParse(str, out int parsedId) ? parsedId : 0;
                networkSystem.MD5 = data.MakeLoginMD5("LOGIN_SALT_PLACEHOLDER", str + networkSystem.playerId.ToString(), date);
                networkSystem.HandleConnect("", future);
            }

        });


        //sdk登录成功
        Listeners += Rexes.SdkLoginSucess.AsRexListener().Subscribe(o =>
        {
            // Arg1 carries the SDK user as JSON. It is parsed into SdkLoginArgs and then drives
            // the same two paths as the login button, with the SDK user id and token in place of
            // the typed name.
            var user = Newtonsoft.Json.JsonConvert.DeserializeObject<SdkLoginArgs>(o.Arg1);
            LogHelperClient.Log("sdk登录:" + user.userID);
            LogHelperClient.Log("sdk登录json:" + user.ToString());
            var networkSystem = Get<NetworkSubSystem>();
            if (networkLoginSystem == null)
            {
                var ip = networkSystem.UsePublicIP ? networkSystem.PublicIP : networkSystem.LocalIP;
                networkLoginSystem = new NetworkLoginSystem(ip, networkSystem.DefaultPort, networkSystem);
            }
            if (networkSystem.isConnectLoginServer)
            {
                if (!networkLoginSystem.Client.IsConnected)
                {
                    var future = new Melvitor.Future<Melvitor.EmptyResult>();
                    future.OnResult(EmptyResult =>
                    {
                        RegLogin(user.userID.ToString(), user.token);
                    }).OnError(error =>
                    {
                        TipMgr.ShowMsg("连接失败");
                    });
                    networkLoginSystem.HandleConnect(future);
                }
                else 
                {
                    RegLogin(user.userID.ToString(),  user.token);
                } 
            }
            else
            {
                var future = new Melvitor.Future<Melvitor.EmptyResult>();
                future.OnResult(EmptyResult =>
                {
                    tip.gameObject.SetActive(true);
                    tip.text = "成功";
                    loginBtn.gameObject.SetActive(false);
                    // On this path the player data is stored under the SDK username, while the
                    // connected path logs in with the numeric userID.
                    setPlayerData(user.username);
                    GotoMap();
                }).OnError(error =>
                {
                    LogHelperClient.Log(error.Message);
                });
                var data = Melvitor.Rex.Mapping.RexMapper.Global.Get<DataManager>();
                var now = DateTime.UtcNow;
                DateTime date = new DateTime(now.Year, now.Month, now.Day);
                networkSystem.hasSDK = false;

                networkSystem.userId = user.username;
                networkSystem.playerId = user.userID;
                networkSystem.sdkUserId = user.userID;
                // The hashed text is the username followed by the numeric user id, the same shape
                // used for typed names.
                networkSystem.MD5 = data.MakeLoginMD5("LOGIN_SALT_PLACEHOLDER", networkSystem.userId + networkSystem.playerId.ToString(), date);
                networkSystem.sdkToken = user.token;
                networkSystem.sdkLoginTimestamp = user.timestamp;
               
                networkSystem.HandleConnect("", future);
            }
            // Hidden on both paths as soon as the event arrives, before any login result.
            SdkLoginBtn.gameObject.SetActive(false);
        });
        //sdk切换账号
        Listeners += Rexes.SdkChangeUsnSucess.AsRexListener().Subscribe(o =>
        {
            // Account switch and logout are handled the same way: close the connection with
            // reconnect turned off, report the logout to statistics, then reopen this panel so
            // Open resets the login UI.
            if (Get<NetworkSubSystem>().isConnectLoginServer)
            {
                Get<NetworkSubSystem>().Client.Close("返回登录");
                Get<NetworkSubSystem>().isNeedReConnect = false;
                GSdk.Statistic.OnLoginOut();
            }
            Open();
        });
        //sdk登出
        Listeners += Rexes.SdkLoginOutSucess.AsRexListener().Subscribe(o =>
        {
            if (Get<NetworkSubSystem>().isConnectLoginServer)
            {
                Get<NetworkSubSystem>().Client.Close("返回登录");
                Get<NetworkSubSystem>().isNeedReConnect = false;
                GSdk.Statistic.OnLoginOut();
            }
            Open();
        });
        Listeners += SdkLoginBtn.AsRexListener().Subscribe(o =>
        {
            // Stopping by name before starting means repeated clicks never leave two ShowSdkLogin
            // runs active at once.
            StopCoroutine("ShowSdkLogin");
            StartCoroutine("ShowSdkLogin");
        });

        Listeners += mapBtn.AsRexListener().Subscribe(_ =>
        {
            GotoMap();
        });

        Listeners += uiBtn.AsRexListener().Subscribe(_ =>
        {
            GotoFight();
        });
        Listeners += gongGaoBtn.AsRexListener().Subscribe(_ =>
        {
            // The typed name is passed as RoleId to the notice panel.
            UIManager.Instance.Show("Panel_LoginGongGao",new OpenParam() { RoleId=inputName.text});
        });
        Listeners += enterBtn.AsRexListener().Subscribe(_ =>
        {
            var networkSystem = Get<NetworkSubSystem>();
            var str = inputName.text;

            var future = new Melvitor.Future<Melvitor.EmptyResult>();
            future.OnResult(EmptyResult =>
                {
                    tip.gameObject.SetActive(true);
                    tip.text = "成功";
                    loginBtn.gameObject.SetActive(false);
                    setPlayerData(str);
                    GotoMap();
                }).OnError(error =>
                {
                    LogHelperClient.Log(error.Message);
                });
            // Precondition: networkLoginSystem must already exist from an earlier login through
            // the connected path.
            networkLoginSystem.SelectGameServer(future);
          
        });

        Listeners += selectBtn.AsRexListener().Subscribe(_ =>
        {
            UIManager.Instance.Show(SelectServerPanel.Name);
        });
        // Raised when the server selection changes; the label is refreshed from Data.ServerId.
        Listeners += Rexes.SelectServerUpdate.AsRexListener().Subscribe(o =>
        {
            
            serverId = Data.ServerId;
            UpdateView();
        });


        Listeners += CscBtn.AsRexListener().Subscribe(o =>
        {
            GSdk.Ins.StartCsc(new StartCscParams { gameName = "", zoneName = "", roleName = "" });
        });

        Listeners += UserCenterBtn.AsRexListener().Subscribe(o =>
        {
            GSdk.Ins.ShowAccountCenter();
        });
        Listeners += QGroupBtn.AsRexListener().Subscribe(o =>
        {
            GSdk.Ins.JoinQQGroup();
        });
        // Config data has loaded, so the view is revealed and the loading tip that Start showed is
        // hidden.
        Listeners += Rexes.LoadDataEnd.AsRexListener().Subscribe(o =>
        {
            ViewObj.gameObject.SetActive(true);
            loadConfigTip.gameObject.SetActive(false);
        });

    }

    /// <summary>
    /// Hides the login view and shows the loading tip, registers this panel as the LoginResquest
    /// handler, and only then requests config data.
    /// </summary>
    protected override void Start()
    {
        base.Start();
        ViewObj.gameObject.SetActive(false);
        loadConfigTip.gameObject.SetActive(true);
        this.ProvideHandler(this);
        OnLoadConfigData();
      }

    /// <summary>
    /// Builds the label as the server name, three spaces, then a state word. With a non-negative
    /// LoginServerIndexs that server is used: an empty serverIP appends a maintenance note with no
    /// state. With a negative index, only servers that have an IP are considered, and the scan
    /// stops at the one whose id equals serverId.
    /// </summary>
    public void UpdateView()
    {
        var serverName = "";
        var state = "";
        if (Data.LoginServerIndexs >= 0)
        {
            if (Data.serverInfos[Data.LoginServerIndexs].serverIP.Length > 0)
            {
                serverName = Data.serverInfos[Data.LoginServerIndexs].serverName;
                // serverBusyLv 10000 gives 爆满, while 9999 gives 新服.
                state = Data.serverInfos[Data.LoginServerIndexs].serverBusyLv >= 10000 ? "爆满" : "新服";
            }
            else
            {
                serverName = Data.serverInfos[Data.LoginServerIndexs].serverName + "/维护中";
            }
        }
        else
        {
            int hasServer = 0;
            for (int i = 0; i < Data.serverInfos.Count; i++)
            {
                if (Data.serverInfos[i].serverIP.Length > 0)
                {
                    if (serverId == Data.serverInfos[i].serverId )
                    {
                        serverName = Data.serverInfos[i].serverName;
                        state = Data.serverInfos[i].serverBusyLv >= 10000 ? "爆满" : "新服";
                        break;
                    }
                    else
                    {
                        state = Data.serverInfos[hasServer].serverBusyLv >= 10000 ? "爆满" : "新服";
                        serverName = Data.serverInfos[hasServer].serverName;
                        hasServer = hasServer + 1;
                    }
                }
            }
        }

        LogHelperClient.Log("服务器名:" + serverName);
        this.serverName.text = serverName + "   " + state;
    }

    /// <summary>
    /// Resets the panel to its initial state on every open, which the account-switch and logout
    /// handlers rely on. With an SDK, the manual panel stays invisible and ignores input while the
    /// SDK login starts. Without one, the panel is shown and the user name last saved by
    /// setPlayerData is filled in.
    /// </summary>
    public override void Open(OpenParam openParam = null)
    {
        base.Open(openParam);
        inputName.placeholder.GetComponent<Text>().text = "输入用户名";
        loginBtn.gameObject.SetActive(true);
        tip.gameObject.SetActive(false);
        Panel2.gameObject.SetActive(false);
        Panel.gameObject.SetActive(true);
        mapBtn.gameObject.SetActive(false);
        uiBtn.gameObject.SetActive(false);
        mapBtn.GetComponentInChildren<Text>(true).text = "获取地图数据";
        uiBtn.GetComponentInChildren<Text>(true).text = "进入UI界面";
        HotFixGroup.gameObject.SetActive(false);
        LoginGroup.gameObject.SetActive(true);
        if (GSdk.Ins.HasSdk)
        {
            Panel.alpha = 0;
            Panel.interactable = false;
            Panel.blocksRaycasts = false;
            StopCoroutine("ShowSdkLogin");
            StartCoroutine("ShowSdkLogin");
        }
        else
        {
            Panel.alpha = 1;
            Panel.interactable = true;
            Panel.blocksRaycasts =true;
            if (PlayerPrefs.HasKey("UserId"))
            {
                // SetTextWithoutNotify fills the field without raising its change events.
                inputName.SetTextWithoutNotify(PlayerPrefs.GetString("UserId"));
            }
            this.SdkLoginBtn.gameObject.SetActive(false);
        }
        LogHelperClient.LogWarning("LogUI Open");
    }
    /// <summary>
    /// Runs as a coroutine so the callers can stop and restart it by name. It shows the SDK button
    /// and then starts the SDK login.
    /// </summary>
    IEnumerator ShowSdkLogin()
    {
        yield return 3;
        SdkLoginBtn.gameObject.SetActive(true);
        GSdk.Ins.Login();
    }
    IEnumerator HandleConnect()
    {
        yield return new WaitForSeconds(1);
        var networkSystem = Get<NetworkSubSystem>();
        if (networkSystem.isConnectLoginServer)
        {
            if (networkLoginSystem == null)
            {
                var ip = networkSystem.UsePublicIP ? networkSystem.PublicIP : networkSystem.LocalIP;
                networkLoginSystem = new NetworkLoginSystem(ip, networkSystem.DefaultPort, networkSystem);
            }
            networkLoginSystem.HandleConnect(null);
        }
    }

    /// <summary>
    /// Hides this panel through UIManager, creates the loading panel under this panel's parent, and
    /// has it load the scene by build index.
    /// </summary>
    void showLoadingScene(int index, bool isanyKey = false)
    {
        UIManager.Instance.Hide("Panel_Login");
        var loadingScene = Produce<GameObject>("UI/loading/LoadingPanel");
        LoadScenePanel la = loadingScene.GetComponent<LoadScenePanel>();
        loadingScene.transform.SetParent(gameObject.transform.parent);
        la.LoadScene(index, isanyKey);
    }
 
    /// <summary>
    /// Initialises DataManager from the game login result and data cache held by NetworkSubSystem.
    /// It saves the id so Open can prefill it next time, then sets SystemStarted.
    /// </summary>
    void setPlayerData(string uid)
    {
        var dm = Get<DataManager>();
        var networkSystem = Get<NetworkSubSystem>();
        dm.InitByLoginData(networkSystem.gameLoginResult, networkSystem.DataCache, uid);
        // Save writes the preference immediately rather than waiting for a normal application
        // quit.
        PlayerPrefs.SetString("UserId", uid);
        PlayerPrefs.Save();
        Rexes.SystemStarted.Value = true;

    }
    /// <summary>
    /// Routes the player after login. A character that is not active yet has its full data loaded
    /// and opens role creation. An active one reports its login and changes to the map scene when a
    /// current map exists. A Data.ServerId that is not a number is reported as server 0.
    /// </summary>
    void GotoMap()
    {
        var dm = Get<DataManager>();
        var networkSystem = Get<NetworkSubSystem>();
        var model = dm.dataCache.Data.Charater;
        int server = 0;
        int.TryParse(Data.ServerId, out server);

        // A negative index is raised to 0 so the name lookup below stays in range, and an empty
        // server list yields 无 instead of indexing.
        if (Data.LoginServerIndexs<0)
        {
            Data.LoginServerIndexs = 0;
        }
        else
        {
            Data.LoginServerIndexs = Data.LoginServerIndexs;
        }
        var ServerName= Data.serverInfos.Count >0 ? Data.serverInfos[Data.LoginServerIndexs].serverName: "无";
        var app = Get<AppSubSystem>();
        GSdk.Statistic.OnLogin(networkSystem.userId,app.Notice);
        if (!dm.dataCache.Data.IsCharacterActive)
        {
            // A character that is not active yet is reported with player id 0 and level 0.
            GSdk.SubmitGameData(1, 0, "无", server, ServerName, 0, "无", 0, 0, 0, 0, 0, "无", 0, 0, "无", 0, "无", 0);
            Data.GetCharactersAllData(new List<string>() { Data.dataCache.Data.Charater.Info },()=> 
            {
                dm.dataCache.Data.Charater.Init(dm.dataCache);
                // The role shape comes from the first DynamicAttr entry, and both avatar infos
                // start from its Default.
                Data.dataCache.Data.Charater.RoleShape = Data.dataCache.Data.Charater.GetInfoObject().BaseInfo.DynamicAttr[0].GetRoleShapeObject();
                Data.dataCache.Data.Charater.RoleShapeAvatar = new ZalreRen.Models.CoreModels.RoleShapeAvatarInfo() { Default= Data.dataCache.Data.Charater.RoleShape.Default };
                Data.dataCache.Data.Charater.RoleShapeBmAvatar = new ZalreRen.Models.CoreModels.RoleShapeBmAvatarInfo() { Default = Data.dataCache.Data.Charater.RoleShape.Default };

                UIManager.Instance.Show(ZalreRenPanel.RoleCreatePanel.Name);
                // Close runs only inside the callback, so the login panel stays up until the
                // character data has arrived.
                Close();
            });
        }
        else
        {
            GSdk.SubmitGameData(1, networkSystem.playerId, Data.dataCache.Data.PlayerName, server, ServerName, 0, "无", 0, model.Lv, 0, 0, 0, "无", 0, 0, "无", 0, "无", 0);
            var currMap= dm.dataCache?.CurrentMapData?.Map;
            // With no current map, nothing further happens and the login panel stays open.
            if (currMap != null)
            {
                GSdk.SubmitGameData(3, networkSystem.playerId, Data.dataCache.Data.PlayerName, server, ServerName, 0, "无", 0, model.Lv, 0, 0, 0, "无", 0, 0, "无", 0, "无", 0);
                dm.currMap = currMap;
                dm.isShowedPlayGameFirstLogMsg = false;
                UIManager.Instance.ChangeScene("GameMapScene");
            }
        }

    }

    /// <summary>
    /// Uses the same loading-panel setup as showLoadingScene, but loads FightScene by name and does
    /// not hide this panel.
    /// </summary>
    private void GotoFight()
    {
        GameObject loadingScene = Produce<GameObject>("UI/loading/LoadingPanel");
        LoadScenePanel la = loadingScene.GetComponent<LoadScenePanel>();
        loadingScene.transform.SetParent(gameObject.transform.parent);
        la.LoadScene("FightScene", false);
    }

    /// <summary>
    /// Requests config data through LoadData with a future. The result and any failure are only
    /// logged, and the LoadDataEnd listener reveals the view separately.
    /// </summary>
    void OnLoadConfigData()
    {
        var data = new Melvitor.Future<Melvitor.EmptyResult>();
        Rexes.LoadData.Invoke(data);
        data.OnResult(_ => LogHelperClient.Log("数据读取返回")).OnError(err =>
        {
            LogHelperClient.Log("数据读取失败");
        });
    }

    /// <summary>
    /// Reached through the ProvideHandler registration in Start; it shows the request's text in the
    /// tip.
    /// </summary>
    void IRexHandler<LoginResquest>.Handle(LoginResquest value)
    {
        tip.gameObject.SetActive(true);
        tip.text = value.Text;
    }
}
