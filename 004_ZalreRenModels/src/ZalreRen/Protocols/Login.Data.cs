using System;
using Melvitor;
using Melvitor.Rex;

using ZalreRen.Models.CoreModels;

namespace ZalreRen.Protocols
{
    /// <summary>
    /// 游戏登陆
    /// </summary>
    public partial class GameLogin
    {
        /// <summary>
        /// 玩家Id
        /// </summary>
        public long PlayerId;

        /// <summary>
        /// Read, write, clone and equality all carry this field; a new field must be added to each
        /// of them.
        /// </summary>
        public string UserId;

        /// <summary>
        /// Compared by exact string equality, so case or whitespace differences make two logins
        /// unequal.
        /// </summary>
        public string MD5;
    }

    /// <summary>
    /// SDK登陆
    /// </summary>
    public partial class GameSdkLogin
    {
        public long UserId;

        public string UserName;

        /// <summary>
        /// Kept as a string and never parsed here; any time check happens elsewhere.
        /// </summary>
        public string Timestamp;

        public string Sign;

        public string MD5;
    }

    /// <summary>
    /// 游戏登陆结果
    /// </summary>
    public partial class GameLoginResult
    {
        /// <summary>
        /// 服务器时间
        /// </summary>
        public DateTime ServerTime;

        /// <summary>
        /// Cloned through its own type info with a null target, so a clone never shares this object
        /// with the source.
        /// </summary>
        public LoginBaseAttr loginBaseAttr;

        public LoginBaseMap loginBaseMap;
    }

    /// <summary>
    /// 踢掉通知
    /// </summary>
    public partial class KickedNotify
    {
        /// <summary>
        /// Read and written as an enum through its type, so changing the enum members changes the
        /// wire data.
        /// </summary>
        public KickedReasons Reason;
    }



    /// <summary>
    /// 开发者模式登陆
    /// </summary>
    public partial class DebugLogin
    {
        public long PlayerId;
    }


    /// <summary>
    /// Ping
    /// </summary>
    public partial class Ping
    {

    }

    /// <summary>
    /// 测试指令
    /// </summary>
    public partial class TestCmd
    {
        /// <summary>
        /// Null is allowed and is compared by value, so two null values are equal.
        /// </summary>
        public string Arg;
    }

    /// <summary>
    /// 结果
    /// </summary>
    public partial class PingResult
    {
        /// <summary>
        /// 服务器当前时间
        /// </summary>
        public DateTime ServerTime;
    }

    /// <summary>
    /// 测试指令结果
    /// </summary>
    public partial class TestCmdResult
    {
        public string Arg;
    }


}
