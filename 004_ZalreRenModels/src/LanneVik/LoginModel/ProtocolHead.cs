namespace LanneVik.LoginModel
{
    using System;
    using System.Linq;
    using Melvitor;
    using Melvitor.Helpers;
    
    /// <summary>
    /// 登陆服务器基本结构
    /// </summary>
    public partial class LoginServerConfig
    {
        public string DefaultGameServerId = null;
        public string DefaultGameServerIP = null;
        public int DefaultGameServerPort = 0;
        /// <summary>
        /// 默认运营商
        /// </summary>
        public string DefaultOperator = null;
        /// <summary>
        /// 更新服务器
        /// </summary>
        public string BaseUrl = null;
        public string AppUrlPattern = null;
        public string ResourceUrlPattern = null;
        /// <summary>
        /// 当前客户端版本
        /// </summary>
        public string CurrentVersion = null;
        /// <summary>
        /// 下发数据版本
        /// </summary>
        public int DataVersion = 0;
        /// <summary>
        /// 要求的下发数据最低版本
        /// </summary>
        public int MinDataVersion = 0;
        /// <summary>
        /// 客户端版本列表
        /// </summary>
        public System.Collections.Generic.List<ClientVersionConfig> ClientVersions = new System.Collections.Generic.List<ClientVersionConfig>();
        /// <summary>
        /// 资源文件配置列表
        /// </summary>
        public System.Collections.Generic.List<ResFileConfig> ResFileConfigs = new System.Collections.Generic.List<ResFileConfig>();
        /// <summary>
        /// 运营商列表
        /// </summary>
        public System.Collections.Generic.List<OperatorConfig> OperatorConfigs = new System.Collections.Generic.List<OperatorConfig>();
        /// <summary>
        /// 评估服务器
        /// </summary>
        public OpEvaluationConfig Evaluation = null;
        /// <summary>
        /// 自动平衡服务器时间检测，第一次登录之后开始计时，超过此时间会根据情况重定向至其它服
        /// 负数表示每次登录都触发最优服平衡(测试用，实际使用这个负数绝对值计时之后最优服平衡)
        /// 0表示只在登录时出发最优服平衡
        /// 至于重定向函数触发置顶服务器可采用第一次在线后检测超时再重定向即可
        /// </summary>
        public int BalenceCheckTimeSpan = 0;
        /// <summary>
        /// 忽略原服务器再次请求超过此时间，等效于ReBalenceCheckCount = 1
        /// 0表示不使用
        /// </summary>
        public int TimeOutIgnore = 0;
        /// <summary>
        /// 当前时间超过BalenceCheckTimeSpan除以CheckCount之后，累加登录凭证，超过Count之后（登录次数+1，而不是次数）才触发服务器最优平衡检测
        /// 0或1表示每次都会进行最优服检测(不超时也会检测)
        /// </summary>
        public int ReBalenceCheckCount = 0;
        /// <summary>
        /// 服务器通知消息
        /// </summary>
        public string Notice = null;
        /// <summary>
        /// 维护，阻止所有客户端进入游戏
        /// 在确定配置正确后，打开此选项并发布，而后当所有用户小退出微信后，将此选项关闭并发布
        /// </summary>
        public bool Blocking = false;
        /// <summary>
        /// Go服务器客户端死亡无动作超时时间
        /// 传递给LoginGo服务器的配置内容
        /// </summary>
        public int DeadKickTimeSpanSec = 0;

        /// <summary>
        /// 获取或设置全局单一实例
        /// </summary>
        public static LoginServerConfig Default { get; set; }
    }
}

namespace LanneVik.LoginModel
{
    using System.Linq;

    /// <summary>
    /// 使用评估机制的信息
    /// </summary>
    public partial class LoginServerConfig
    {
        /// <summary>
        /// 获得运营商配置
        /// </summary>
        /// <param name="opId">运营商Id</param>
        /// <returns>运营商配置</returns>
        public OperatorConfig GetOperatorConfig(string opId)
        {
            // A null or empty id returns null without searching, so callers that want the default
            // operator must substitute DefaultOperator themselves, as GetAppUrl does.
            if (string.IsNullOrEmpty(opId))
            {
                return null;
            }
            // Returns the first operator whose OperatorId matches exactly, so with duplicate ids
            // only the earliest entry in OperatorConfigs is ever found; no match yields null.
            return OperatorConfigs.Where(o => o.OperatorId == opId).FirstOrDefault();
        }
        /// <summary>
        /// 获得渠道评估配置
        /// </summary>
        /// <param name="opId">运营商Id</param>
        /// <param name="appVersion">平台应用版本号</param>
        /// <returns></returns>
        public OpEvaluationConfig GetOpEvaluationConfig(string opId, string appVersion)
        {
            // A config with no Evaluation node yields null; all three of Enabled, OperatorId and
            // AppVersion must match for the review settings to apply.
            if (Evaluation != null && Evaluation.Enabled && Evaluation.OperatorId == opId && Evaluation.AppVersion == appVersion)
            {
                return Evaluation;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 服务器是否包含运营商注册服务器
        /// </summary>
        /// <param name="serverId">所要验证的服务器Id</param>
        /// <returns></returns>
        public bool ConainsOpEvaluationServer(string serverId)
        {
            // Like GetOpEvaluationConfig, a missing Evaluation yields false; a disabled Evaluation
            // never claims any server.
            return Evaluation != null && Evaluation.Enabled && Evaluation.EvaluationServerId == serverId;
        }

        /// <summary>
        /// 获得默认登录Url
        /// </summary>
        /// <returns>默认登录Url</returns>
        public string GetDefaultAppUrl()
        {
            // Passes DefaultOperator through GetAppUrl, which would also fall back to it for a
            // null id, so the result is the same as GetAppUrl(null).
            return GetAppUrl(DefaultOperator);
        }
        /// <summary>
        /// 获得资源版本后缀
        /// </summary>
        /// <param name="clientVersion">客户端版本</param>
        /// <returns>资源版本后缀</returns>
        public string GetResourceSuffix(string clientVersion)
        {
            // Takes the suffix of the first ClientVersions entry with this exact version string;
            // null when none matches or when the list is empty.
            return (from o in ClientVersions
                    where o.ClientVersion == clientVersion
                    select o.ResourceVersionSuffix).FirstOrDefault();
        }
        /// <summary>
        /// 获得当前版本资源版本后缀
        /// </summary>
        /// <returns>资源版本后缀</returns>
        public string GetCurrentResourceSuffix()
        {
            // Same lookup as GetResourceSuffix(CurrentVersion); null when CurrentVersion is not
            // listed in ClientVersions.
            return (from o in ClientVersions
                    where o.ClientVersion == CurrentVersion
                    select o.ResourceVersionSuffix).FirstOrDefault();
        }
        /// <summary>
        /// 获得当前资源下载URL
        /// </summary>
        /// <returns>当前资源下载URL</returns>
        public string GetCurrentResourceUrl()
        {
            return GetResourceUrl(CurrentVersion);
        }
        /// <summary>
        /// 获得资源下载URL
        /// </summary>
        /// <param name="clientVersion">客户端版本</param>
        /// <returns>资源下载URL</returns>
        public string GetResourceUrl(string clientVersion)
        {
            // A missing version or a version with no listed suffix both yield null, never a
            // half-filled pattern.
            if (string.IsNullOrEmpty(clientVersion))
            {
                return null;
            }

            string resourceSuffix = GetResourceSuffix(clientVersion);
            if (string.IsNullOrEmpty(resourceSuffix))
            {
                return null;
            }

            string url = ResourceUrlPattern;
            url = url.Replace("{BaseUrl}", BaseUrl);
            url = url.Replace("{ClientVersion}", clientVersion);
            url = url.Replace("{ResourceVersionSuffix}", resourceSuffix);
            return url;
        }
        /// <summary>
        /// 获得完整的资源版本号，包括客户端版本和数据版本
        /// </summary>
        /// <returns></returns>
        public string GetFullResourceVersion()
        {
            // No lookup guard here: an unlisted CurrentVersion leaves suffix null and the result
            // ends in a bare dot, e.g. "1.2." instead of "1.2.7".
            var suffix = GetResourceSuffix(CurrentVersion);
            return CurrentVersion + '.' + suffix;
        }

        /// <summary>
        /// 获得客户端下载安装包URL
        /// </summary>
        /// <param name="opId">运营商Id</param>
        /// <returns>客户端下载安装包URL</returns>
        public string GetAppUrl(string opId)
        {
            // An empty operator id falls back to DefaultOperator; if that is empty too, or the
            // operator is not configured, the result is null.
            if (string.IsNullOrEmpty(opId))
            {
                opId = DefaultOperator;
            }

            if (string.IsNullOrEmpty(opId))
            {
                return null;
            }

            var opConfig = GetOperatorConfig(opId);
            if (opConfig == null)
            {
                return null;
            }

            // A non-empty OverrideAppUrl wins outright and skips version and pattern handling.
            if (!string.IsNullOrEmpty(opConfig.OverrideAppUrl))
            {
                return opConfig.OverrideAppUrl;
            }

            string clientVersion = opConfig.ClientVersion;

            string resourceSuffix = GetResourceSuffix(clientVersion);
            // Unlike GetResourceUrl, a missing suffix here returns an empty string rather than
            // null, so callers can tell "operator known, version not listed" from "no operator".
            if (string.IsNullOrEmpty(resourceSuffix))
            {
                return string.Empty;
            }

            // opConfig is already known to be non-null here, so the name substituted into
            // {Operator} is always OperatorName, not the id.
            string opName = opConfig != null ? opConfig.OperatorName : opId;

            string url = AppUrlPattern;
            url = url.Replace("{BaseUrl}", BaseUrl);
            url = url.Replace("{ClientVersion}", clientVersion);
            url = url.Replace("{ResourceVersionSuffix}", resourceSuffix);
            url = url.Replace("{Operator}", opName);
            return url;
        }


    }
}

namespace LanneVik.LoginModel
{
    /// <summary>
    /// 玩家登陆请求
    /// </summary>
    public partial class MD5LoginV2
    {
        /// <summary>
        /// uint64 UserId
        /// 
        /// </summary>
        public string UserId = default(string);
        /// <summary>
        /// The MD5 value is carried as a string and compared by ordinal string equality in
        /// ObjectEqualsMD5LoginV2, so its letter case and format must match on both sides.
        /// </summary>
        public string MD5 = default(string);
        /// <summary>
        /// 应用版本
        /// 
        /// </summary>
        public string AppVersion = default(string);
        /// <summary>
        /// 更新地址
        /// 
        /// </summary>
        public string ResourceUrl = default(string);
        /// <summary>
        /// StringBuild Operator
        /// 
        /// </summary>
        public string Operator = default(string);
        /// <summary>
        /// 平台类型 = win/ios/android... 其他为类型定义
        /// 
        /// </summary>
        public int Platform = default(int);
        /// <summary>
        /// StringBuild机器唯一识别码 = MachineId
        /// 
        /// </summary>
        public string MachineId = default(string);
        /// <summary>
        /// StringBuild操作系统版本 = OsVersion
        /// 
        /// </summary>
        public string OsVersion = default(string);
        /// <summary>
        /// 
        /// 跳过资源检查
        /// </summary>
        public bool SkipResCheck = default(bool);
    }
}

namespace LanneVik.LoginModel
{
    /// <summary>
    /// 玩家登陆请求
    /// </summary>
    public partial class MobShareFastLogin
    {
        /// <summary>
        /// uint64 UserId
        /// 
        /// </summary>
        public string UserId = default(string);
        /// <summary>
        /// 应用版本
        /// 
        /// </summary>
        public string AppVersion = default(string);
        /// <summary>
        /// 更新地址
        /// 
        /// </summary>
        public string ResourceUrl = default(string);
        /// <summary>
        /// StringBuild Operator
        /// 
        /// </summary>
        public string Operator = default(string);
        /// <summary>
        /// 平台类型 = win/ios/android... 其他为类型定义
        /// 
        /// </summary>
        public int Platform = default(int);
        /// <summary>
        /// StringBuild机器唯一识别码 = MachineId
        /// 
        /// </summary>
        public string MachineId = default(string);
        /// <summary>
        /// StringBuild操作系统版本 = OsVersion
        /// 
        /// </summary>
        public string OsVersion = default(string);
        /// <summary>
        /// 机器信息 = json
        /// 
        /// </summary>
        public string MachineCode = default(string);
        /// <summary>
        /// 
        /// 跳过资源检查
        /// </summary>
        public bool SkipResCheck = default(bool);
    }
}
