using System.Collections.Generic;

namespace ZalreRen.SDK
{
    /// <summary>
    /// Platform SDK contract. The bool methods return false when the platform does not support the
    /// action, and in that case nothing is called on the native side.
    /// </summary>
    public abstract class IGameSDK
    {
        /// <summary>
        /// True only when calls reach a real native SDK.
        /// </summary>
        public abstract bool HasSdk { get; }

        public abstract void TestSDK();
        public abstract void InitSDK();
        public abstract void Login();
        public abstract void ChangeUsn();
        public abstract void LevelUp(SdkParams.LevelUpParams args);
        public abstract void SubRoleInfo(SdkParams.SubRoleInfoParams args);
        public abstract void Pay(SdkParams.PayParams args);
        public abstract void StartCsc(SdkParams.StartCscParams args);
        public abstract void StartUserCenter();
        public abstract void JoinQQGroup();
        public abstract void QueryAuth();
        public abstract void IsCanPay(SdkParams.CanPayParams args);
        public abstract bool Logout();
        public abstract bool ShowAccountCenter();
        public abstract void SubmitGameData(SdkParams.ExtraGameData data);
        public abstract bool SDKExit();
    }

    /// <summary>
    /// Analytics contract. HasStatisticSdk tells whether events are currently sent.
    /// </summary>
    public abstract class IStatisticSDK
    {
        public abstract bool HasStatisticSdk { get; }
        /// <summary>
        /// 初始化sdk
        /// </summary>
        /// <param name="isOn"></param>
        public abstract void InitSDK(bool isOn);
        /// <summary>
        /// 账号登录，请使用玩家的账号标识作为userId参数
        /// </summary>
        /// <param name="userId">玩家账号</param>
        /// <param name="label">用于标记玩家使用的账号的类型，如:microblog(微博账号),qq(QQ账号),wechat(微信账号)</param>
        public abstract void OnLogin(string userId, string label);
        /// <summary>
        /// 账号登出，则使用账号登录之前设置的账号标识作为userId参数调用登出接口。如果游戏中登录的账号以匿名的方式添加登录的账号标识，所有的账号登出都可使用"guest"作为标识参数调用ProfileSignOff方法
        /// </summary>
        public abstract void OnLoginOut();
        /// <summary>
        /// 接取任务
        /// </summary>
        /// <param name="questKey">任务编号</param>
        /// <param name="desc">描述</param>
        public abstract void TakeTheTask(string questKey, string desc);
        /// <summary>
        /// 完成任务
        /// </summary>
        /// <param name="questKey">任务编号</param>
        /// <param name="desc">描述</param>
        public abstract void FinishTheTask(string questKey, string desc);
        /// <summary>
        /// 角色升级
        /// </summary>
        /// <param name="character">角色编号</param>
        /// <param name="lv">等级</param>
        public abstract void LevelUp(string character, int lv);
        /// <summary>
        /// 战斗
        /// </summary>
        /// <param name="dungeonId">副本编号</param>
        /// <param name="round">回合</param>
        /// <param name="isWin">是否胜利</param>
        public abstract void DungeonResult(string dungeonId,int round,int isWin);
        /// <summary>
        /// 激活配方
        /// </summary>
        /// <param name="recipeId">配方ID</param>
        public abstract void RecipeActive(string recipeId);
        /// <summary>
        /// 使用配方
        /// </summary>
        /// <param name="args">统计参数</param>
        public abstract void RecipeUse(Dictionary<string,string> args);
        /// <summary>
        /// 每日统计体力
        /// </summary>
        /// <param name="value">体力消耗</param>
        public abstract void TodayStaminaCostUpdate(int value);
    }
}
