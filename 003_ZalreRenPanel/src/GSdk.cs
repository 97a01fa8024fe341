/*
 * Gives static, lazily created access to the platform game SDK and to a statistics SDK. It also
 * receives SDK callbacks as string-argument methods on a MonoBehaviour and forwards login, logout
 * and account-change results to Rexes events. SubmitGameData packs role and server details into an
 * ExtraGameData struct and hands it to the current game SDK.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
using ZalreRen.Models.ViewModels;
using static ZalreRen.SDK.SdkParams;
using ZalreRen.SDK;
using System.Collections.Generic;


public class GSdk : MonoBehaviour
{   
    static IGameSDK _sdk;
    static IStatisticSDK _statisticSdk;

    /// <summary>
    /// Created on first read and then reused. Android builds get AndroidSDK and every other
    /// platform gets DefaultSDK, so the choice stays fixed for the life of the process.
    /// </summary>
    public static IGameSDK Ins
    {
        get { 

            if(_sdk==null)
            {
                _sdk = Application.platform == RuntimePlatform.Android ? new AndroidSDK() : new DefaultSDK();
            }
            return _sdk; }
    }

    /// <summary>
    /// Created on first read and reused by every later call.
    /// </summary>
    public static IStatisticSDK Statistic
    {
        get
        {
            if (_statisticSdk == null)
            {
                _statisticSdk = new CommonStatisticSdk();
            }
            return _statisticSdk;
        }
    }

    private void TestSDKSucess(string args)
    {
        TipMgr.ShowMsg("测试Sdk回调");
    }


    private void OnInitSDKSucess(string args)
    {
        
    }

    /// <summary>
    /// These callbacks take one string, the shape Unity's SendMessage uses when it calls a method
    /// by name. Each passes its argument unchanged to the matching Rexes event.
    /// </summary>
    void OnLoginSucess(string args)
    {
        Rexes.SdkLoginSucess.Invoke(args);
    }

    void OnLoginCancelled(string args)
    {
        Rexes.SdkLoginFail.Invoke(args);
    }
    void OnLogoutSucess(string args)
    {

        Rexes.SdkLoginOutSucess.Invoke(args);
    }

    void OnChangeUsnSucc(string args)
    {
        Rexes.SdkChangeUsnSucess.Invoke(args);
    }

    private void OnAuthQueryCall(string state)
    {
       
    }
    private void OnCanPayQuery(string state)
    {
        
    }

    private void OnExit()
    {
        
    }

    //break_up_analysis 基础数据打点 
    //create_role_analysis 角色创建打点
    //-1=登陆前
    //1=登陆
    //2=选服
    //3=游戏开始
    //4=选择角色
    //5=游戏内已完成创建角色
    //6=切换账号
    //0=退出游戏

    //break_up_analysis && create_role_analysis 警告：这两个打点必须要求上传的，一个都不可以少，否则U8服务端监听不到！ break_up_analysis 基础数据打点 ，create_role_analysis 角色创建打点, 都需要调用这个函数。
    public static void SubmitGameData(int dataType, long roleID = 0, string roleName = "无",
        int serverID = 0, string serverName = "无", int professionID = 0, string professionName = "无",
        int gender = 0, int roleLevel = 0, int rowPower = 0, 
        int roleVip = 0, int roleBalance = 0, 
        string partyName = "无", int partyID = 0, int partyRoleID = 0,
        string partyRoleName = "无", int balanceID = 0, string balanceName = "无",
        int moneyNum = 0, List<UserExtraDataFriend> friendList=null)
    {
        
        // Built as a default struct and then filled field by field; roleID is converted to its
        // decimal string form.
        ExtraGameData data = default(ExtraGameData);
        data.dataType = dataType;  /*  break_up_analysis && create_role_analysis 警告：这两个打点必须要求上传的，一个都不可以少，否则U8服务端监听不到！ break_up_analysis 基础数据打点 ，create_role_analysis 角色创建打点, 都需要调用这个函数。*/
        data.roleID = roleID.ToString();  //角色ID 必须传，否则服务端监听不到
        data.roleName = roleName;  //角色昵称 必须传，否则服务端监听不到
        data.serverID = serverID;  //服务器区组ID必须传,否则服务端监听不到
        data.serverName = serverName; //服务器区组ID必须传，必须传，否则服务端监听不到
        data.professionID = professionID;  //职业ID
        data.professionName = professionName; //职业名称
        data.gender = gender;  //性别
        data.roleLevel = roleLevel;  //角色等级
        data.rowPower = rowPower;  //战力
        data.roleVip = roleVip;  //vip等级
        data.roleBalance = roleBalance;   //角色游戏货币余额
        data.partyName = partyName;  //所在帮派  无则传“无”
        data.partyID = partyID;  //帮派的唯一ID  无则传0
        data.partyRoleID = partyRoleID;  //角色在帮派的唯一ID  无则传0
        data.partyRoleName = partyRoleName;  //角色在帮派里的名称  无则传“无”
        data.balanceID = balanceID;   //取balance参数类似
        data.balanceName = balanceName;   //取balance参数类似
        data.moneyNum = moneyNum;   //取balance参数类似
        // A null list is replaced with an empty one, so the SDK always receives a list. For
        // example, a call with only dataType sends an empty friend list, 0 in every number field
        // and "无" in every name field.
        if (friendList == null)
            friendList = new List<UserExtraDataFriend>();
        data.friendList = friendList;  //这个取playerFriend参数类似

        // Goes through Ins, so the first call to this method also creates the platform SDK.
        Ins.SubmitGameData(data);

    }

}
