/*
 * Umeng analytics implementation of IStatisticSDK. A single flag, on by default and set by
 * InitSDK, gates every method; when it is off they return without sending anything. OnLogin stores
 * the account id in _userId, and most events include it as "userId". OnLoginOut resets it to an
 * empty string, so events sent before login or after logout carry an empty id.
 */
using Melvitor;
using System.Collections.Generic;
using ZalreRen.ClientHelper;
using Melvitor.Helpers;

namespace ZalreRen.SDK
{
    public class CommonStatisticSdk : IStatisticSDK
    {
        /// <summary>
        /// 用户Id
        /// </summary>
        private string _userId = "";
        /// <summary>
        /// 是否开启了统计
        /// </summary>
        private bool _isStatisticOn = true;

        public override bool HasStatisticSdk => _isStatisticOn;

        /// <summary>
        /// Every result sends DungeonResult; a loss (isWin equal to 0) also sends DungeonLost.
        /// </summary>
        public override void DungeonResult(string dungeonId, int round, int isWin)
        {
            if (!_isStatisticOn)
                return;

            Dictionary<string, string> args = new Dictionary<string, string>();
            args.Add("userId", _userId);
            args.Add("dungeonId", dungeonId);

            Umeng.Analytics.Event("DungeonResult", args);
            if (isWin == 0)
            {
                Dictionary<string, string> lostArgs = new Dictionary<string, string>();
                lostArgs.Add("userId", _userId);
                lostArgs.Add("dungeonId", dungeonId);
                Umeng.Analytics.Event("DungeonLost", args);
            }

        }
        public override void FinishTheTask(string questKey, string desc)
        {
            if(!_isStatisticOn)
                return;
            Dictionary<string, string> args = new Dictionary<string, string>();
            args.Add("userId", _userId);
            args.Add("questKey", questKey);
            args.Add("questDesc", desc);
            Umeng.Analytics.Event("FinishTheTask", args);
        }

        /// <summary>
        /// Only sets the flag; it sends nothing and can be called again to switch statistics on or
        /// off.
        /// </summary>
        public override void InitSDK(bool isOn)
        {
            _isStatisticOn = isOn;
        }

        public override void LevelUp(string character, int lv)
        {
            if (!_isStatisticOn)
                return;

            // Only this exact id reaches Umeng as the user level; any other character sends a
            // CharacterLevelUp event with lv as a string.
            if(character == "MainCharacter.MainPlayer")
            {
                Umeng.GA.SetUserLevel(lv);
            }
            else
            {
                Dictionary<string, string> args = new Dictionary<string, string>();
                args.Add("userId", _userId);
                args.Add("characterId", character);
                args.Add("lv", lv.ToString());
                Umeng.Analytics.Event("CharacterLevelUp", args);
            }
        }

        /// <summary>
        /// 账号登录，请使用玩家的账号标识作为userId参数
        /// </summary>
        /// <param name="userId">玩家账号</param>
        /// <param name="label">用于标记玩家使用的账号的类型，如:microblog(微博账号),qq(QQ账号),wechat(微信账号)</param>
        public override void OnLogin(string userId, string label)
        {
            // While statistics are off the id is not stored either, so turning them on later
            // leaves _userId empty until the next login.
            if(!_isStatisticOn)
                return;
            _userId = userId;
            Umeng.GA.ProfileSignIn(userId, label);
        }

        /// <summary>
        /// 账号登出，则使用账号登录之前设置的账号标识作为userId参数调用登出接口。如果游戏中登录的账号以匿名的方式添加登录的账号标识，所有的账号登出都可使用"guest"作为标识参数调用ProfileSignOff方法
        /// </summary>
        public override void OnLoginOut()
        {
            if(!_isStatisticOn)
                return;
            _userId = "";
            Umeng.GA.ProfileSignOff();
        }
        public override void RecipeActive(string recipeId)
        {
            if (!_isStatisticOn)
                return;
            Dictionary<string, string> args = new Dictionary<string, string>();
            args.Add("userId", _userId);
            args.Add("recipeId", recipeId);

            Umeng.Analytics.Event("RecipeActive", args);
        }
        /// <summary>
        /// The caller's dictionary is sent as it is, without the userId entry the other events add.
        /// </summary>
        public override void RecipeUse(Dictionary<string, string> args)
        {
            if (!_isStatisticOn)
                return;

            Umeng.Analytics.Event("RecipeUse", args);
        }
        public override void TakeTheTask(string questKey, string desc)
        {
            if(!_isStatisticOn)
                return;
            Dictionary<string, string> args = new Dictionary<string, string>();
            args.Add("userId", _userId);
            args.Add("questKey", questKey);
            args.Add("questDesc", desc);
            Umeng.Analytics.Event("TakeTheTask", args);
        }

        public override void TodayStaminaCostUpdate(int value)
        {
            if(!_isStatisticOn)
                return;
        }
    }
}
