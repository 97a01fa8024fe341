/*
 * Defines login-side records: a server entry, a list of server entries, a per-server load state, a
 * login result, social profile data and a client login request. Each record comes with five static
 * handlers. Read builds a new object from named child nodes. Write emits the same names in the
 * same order. Clone copies into a given or new target. ObjectEquals compares field by field.
 * Exchange passes each field through an IExchange by name. Nested records in lists are handed to
 * the type infos held by LoginModelFormatter, and a list is written as a counted node list.
 */
using Melvitor;
using Melvitor.Synchonizing;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;

namespace LanneVik.LoginModel
{
    #region ServerInfo

    /// <summary>
    /// One server entry. All eight fields take part in every handler below, so a new field has to
    /// be added to all five handlers to be read, written, cloned, compared and exchanged.
    /// </summary>
    public class ServerInfo
    {
        public string serverId;                       //区服Id
        public string serverName;                     //区服名称
        public string serverIP;                       //区服地址
        public int serverPort;                        //区服端口
        public int serverNumId;                       //区服数字Id
        public int serverGroup;                       //区服归属分区
        public int serverBusyLv;                      //当前负载程度
        public bool Enabled;                          //可用性

        /// <summary>
        /// Reads each field from its own child node into a new instance. The node names are string
        /// literals that match the field names, including casing, and renaming a field does not
        /// change them.
        /// </summary>
        public static object ReadServerInfo(IDataReader reader)
        {
            ServerInfo r_v = new ServerInfo();
            r_v.serverId = ObjectType.ReadString(reader.Node("serverId"));
            r_v.serverName = ObjectType.ReadString(reader.Node("serverName"));
            r_v.serverIP = ObjectType.ReadString(reader.Node("serverIP"));
            r_v.serverPort = ObjectType.ReadInt32(reader.Node("serverPort"));
            r_v.serverNumId = ObjectType.ReadInt32(reader.Node("serverNumId"));
            r_v.serverGroup = ObjectType.ReadInt32(reader.Node("serverGroup"));
            r_v.serverBusyLv = ObjectType.ReadInt32(reader.Node("serverBusyLv"));
            r_v.Enabled = ObjectType.ReadBoolean(reader.Node("Enabled"));
            return r_v;
        }
        public static void WriteServerInfo(IDataWriter writer, object value)
        {
            ServerInfo r_v = (ServerInfo)value;
            // A null value produces no child nodes. This differs from a null list field, which
            // still gets an empty list written.
            if (r_v == null)
                return;
            ObjectType.WriteString(writer.Node("serverId"), r_v.serverId);
            ObjectType.WriteString(writer.Node("serverName"), r_v.serverName);
            ObjectType.WriteString(writer.Node("serverIP"), r_v.serverIP);
            ObjectType.WriteInt32(writer.Node("serverPort"), r_v.serverPort);
            ObjectType.WriteInt32(writer.Node("serverNumId"), r_v.serverNumId);
            ObjectType.WriteInt32(writer.Node("serverGroup"), r_v.serverGroup);
            ObjectType.WriteInt32(writer.Node("serverBusyLv"), r_v.serverBusyLv);
            ObjectType.WriteBoolean(writer.Node("Enabled"), r_v.Enabled);
        }
        public static object CloneServerInfo(object source, object target, bool autoNew)
        {
            // With no source, autoNew decides between a blank ServerInfo and null, and any passed
            // target is ignored.
            if(source == null)
                return autoNew ? new ServerInfo() : null;
            ServerInfo s_real = (ServerInfo)source;
            // The caller's target is reused when given, so the returned object may be the very one
            // passed in. String fields copy references, which has the effect of a copy because
            // strings are immutable.
            ServerInfo r_real = (target != null) ? ((ServerInfo)target) : new ServerInfo();
            r_real.serverId = s_real.serverId;
            r_real.serverName = s_real.serverName;
            r_real.serverIP = s_real.serverIP;
            r_real.serverPort = s_real.serverPort;
            r_real.serverNumId = s_real.serverNumId;
            r_real.serverGroup = s_real.serverGroup;
            r_real.serverBusyLv = s_real.serverBusyLv;
            r_real.Enabled = s_real.Enabled;
            return r_real;
        }
        public static bool ObjectEqualsServerInfo(object obj1, object obj2)
        {
            ServerInfo v1 = (ServerInfo)obj1;
            ServerInfo v2 = (ServerInfo)obj2;
            // Both null gives true and one null gives false. Fields are then checked in
            // declaration order, and the first mismatch returns false. String fields use C# value
            // comparison, so distinct but equal strings match.
            if(v1 == null && v2 == null)
                return true;
            if(v1 == null || v2 == null)
                return false;
            if(v1.serverId != v2.serverId)
                return false;
            if(v1.serverName != v2.serverName)
                return false;
            if(v1.serverIP != v2.serverIP)
                return false;
            if(v1.serverPort != v2.serverPort)
                return false;
            if(v1.serverNumId != v2.serverNumId)
                return false;
            if(v1.serverGroup != v2.serverGroup)
                return false;
            if(v1.serverBusyLv != v2.serverBusyLv)
                return false;
            if(v1.Enabled != v2.Enabled)
                return false;
            return true;
        }
        public static void ExchangeServerInfo(object obj, IExchange ex)
        {
            ServerInfo value = (ServerInfo)obj;
            if(value == null)
                return;
            // Each field is sent to Exchange under its name with its current value and overwritten
            // by the result. The casts require Exchange to return the field's type, and a null
            // return for the int or bool fields throws on unboxing.
            value.serverId = (string)ex.Exchange("serverId", value.serverId);
            value.serverName = (string)ex.Exchange("serverName", value.serverName);
            value.serverIP = (string)ex.Exchange("serverIP", value.serverIP);
            value.serverPort = (int)ex.Exchange("serverPort", value.serverPort);
            value.serverNumId = (int)ex.Exchange("serverNumId", value.serverNumId);
            value.serverGroup = (int)ex.Exchange("serverGroup", value.serverGroup);
            value.serverBusyLv = (int)ex.Exchange("serverBusyLv", value.serverBusyLv);
            value.Enabled = (bool)ex.Exchange("Enabled", value.Enabled);
        }
    }
    #endregion
    #region ServerInfosNotify

    public class ServerInfosNotify
    {
        /// <summary>
        /// The list is created with the object, so a new or freshly read instance has a non-null
        /// list that may be empty.
        /// </summary>
        public List<ServerInfo> infos = new List<ServerInfo>();

        public static object ReadServerInfosNotify(IDataReader reader)
        {
            ServerInfosNotify r_v = new ServerInfosNotify();
            // Each child node under "infos" is decoded by LoginModelFormatter.ServerInfoTypeInfo
            // and appended in node order. With no such nodes the list stays empty.
            foreach(IDataReader node in reader.Nodes("infos"))
                r_v.infos.Add((ServerInfo)LoginModelFormatter.ServerInfoTypeInfo.Read(node));
            return r_v;
        }
        public static void WriteServerInfosNotify(IDataWriter writer, object value)
        {
            ServerInfosNotify r_v = (ServerInfosNotify)value;
            if (r_v == null)
                return;

            // A null list is written as an empty "infos" list rather than skipped. The reader
            // therefore always finds the node, and a null list and an empty list both read back as
            // an empty list.
            if (r_v.infos != null )
            {
                // The count is given before any item is written. Item is then called once per
                // element, and Finish closes the list, so the count here matches the number of
                // Item calls.
                var p_list = writer.Nodes("infos", r_v.infos.Count);
                foreach (var p_item in r_v.infos)
                {
                    LoginModelFormatter.ServerInfoTypeInfo.Write(p_list.Item(), p_item);
                }
                p_list.Finish();
            }
            else
            {
                writer.Nodes("infos", 0).Finish();
            }
        }
        public static object CloneServerInfosNotify(object source, object target, bool autoNew)
        {
            if(source == null)
                return autoNew ? new ServerInfosNotify() : null;
            ServerInfosNotify s_real = (ServerInfosNotify)source;
            ServerInfosNotify r_real = (target != null) ? ((ServerInfosNotify)target) : new ServerInfosNotify();
            // Resizes the target list to the source length by padding with blank entries, then
            // trimming from the end. With a target of 1 and a source of 3, two blanks are added at
            // indices 1 and 2. With a target of 5 and a source of 3, no padding happens and
            // RemoveAt drops index 4, then index 3.
            for (int i = r_real.infos.Count; i < s_real.infos.Count; i++)
            {
                r_real.infos.Add(new ServerInfo());
            }
            while (r_real.infos.Count > s_real.infos.Count)
            {
                r_real.infos.RemoveAt(r_real.infos.Count - 1);
            }
            // Every slot is then assigned the result of a clone called with a null target. The
            // padding entries only give the list its length, and the target's earlier elements are
            // replaced rather than updated in place. Both lists are used without a null check.
            for (int i = 0; i < s_real.infos.Count; i++)
            {
                r_real.infos[i] = (ServerInfo)LoginModelFormatter.ServerInfoTypeInfo.Clone(s_real.infos[i], null, autoNew);
            }

            return r_real;
        }
        public static bool ObjectEqualsServerInfosNotify(object obj1, object obj2)
        {
            ServerInfosNotify v1 = (ServerInfosNotify)obj1;
            ServerInfosNotify v2 = (ServerInfosNotify)obj2;
            if(v1 == null && v2 == null)
                return true;
            if(v1 == null || v2 == null)
                return false;
            // Lengths are compared before any element, so lists of different sizes fail at once.
            // Elements are compared pairwise by index, so the same entries in another order count
            // as different.
            if(v1.infos.Count != v2.infos.Count)
                return false;
            for (int i = 0; i < v1.infos.Count; i++)
            {
                if (!LoginModelFormatter.ServerInfoTypeInfo.ObjectEquals(v1.infos[i], v2.infos[i]))
                    return false;
            }
            return true;
        }
        public static void ExchangeServerInfosNotify(object obj, IExchange ex)
        {
            ServerInfosNotify value = (ServerInfosNotify)obj;
            if(value == null)
                return;
            // The whole list reference is exchanged as one value, not element by element.
            value.infos = (List<ServerInfo>)ex.Exchange("infos", value.infos);
        }
    }
    #endregion
    #region ServerState

    /// <summary>
    /// A lighter per-server record that carries only the id, group and load level, under the same
    /// node names as the matching ServerInfo fields.
    /// </summary>
    public class ServerState
    {
        public string serverId;                       //区服Id
        public int serverGroup;                       //区服归属分区
        public int serverBusyLv;                      //当前负载程度

        /// <summary>
        /// Reads the three fields from their named child nodes into a new instance.
        /// </summary>
        public static object ReadServerState(IDataReader reader)
        {
            ServerState r_v = new ServerState();
            r_v.serverId = ObjectType.ReadString(reader.Node("serverId"));
            r_v.serverGroup = ObjectType.ReadInt32(reader.Node("serverGroup"));
            r_v.serverBusyLv = ObjectType.ReadInt32(reader.Node("serverBusyLv"));
            return r_v;
        }
        public static void WriteServerState(IDataWriter writer, object value)
        {
            ServerState r_v = (ServerState)value;
            // A null value writes nothing.
            if (r_v == null)
                return;
            ObjectType.WriteString(writer.Node("serverId"), r_v.serverId);
            ObjectType.WriteInt32(writer.Node("serverGroup"), r_v.serverGroup);
            ObjectType.WriteInt32(writer.Node("serverBusyLv"), r_v.serverBusyLv);
        }
        public static object CloneServerState(object source, object target, bool autoNew)
        {
            // A null source yields a blank instance or null depending on autoNew.
            if(source == null)
                return autoNew ? new ServerState() : null;
            ServerState s_real = (ServerState)source;
            ServerState r_real = (target != null) ? ((ServerState)target) : new ServerState();
            r_real.serverId = s_real.serverId;
            r_real.serverGroup = s_real.serverGroup;
            r_real.serverBusyLv = s_real.serverBusyLv;
            return r_real;
        }
        public static bool ObjectEqualsServerState(object obj1, object obj2)
        {
            ServerState v1 = (ServerState)obj1;
            ServerState v2 = (ServerState)obj2;
            // Null handling matches the other records, and the three fields are compared in
            // declaration order.
            if(v1 == null && v2 == null)
                return true;
            if(v1 == null || v2 == null)
                return false;
            if(v1.serverId != v2.serverId)
                return false;
            if(v1.serverGroup != v2.serverGroup)
                return false;
            if(v1.serverBusyLv != v2.serverBusyLv)
                return false;
            return true;
        }
        public static void ExchangeServerState(object obj, IExchange ex)
        {
            ServerState value = (ServerState)obj;
            if(value == null)
                return;
            // As in ServerInfo, the int casts require Exchange to return boxed ints.
            value.serverId = (string)ex.Exchange("serverId", value.serverId);
            value.serverGroup = (int)ex.Exchange("serverGroup", value.serverGroup);
            value.serverBusyLv = (int)ex.Exchange("serverBusyLv", value.serverBusyLv);
        }
    }
    #endregion
    #region UserLoginResultV2
    //玩家登录返回结果 V2
    public class UserLoginResultV2
    {
        /// <summary>
        /// The three lists are created with the object and filled by appending in Read, so they are
        /// non-null after reading. Although declared first, they are serialized after NonResMode
        /// and before LastLoginServerId.
        /// </summary>
        public List<ResFileConfig> ResFiles = new List<ResFileConfig>();
        public List<string> Flags = new List<string>();
        public List<string> ServerIds = new List<string>();
        public AccountStatusCode Result;              //登陆结果
        public long PlayerId;                         //玩家GameId
        public string UserId;                         //Client UID
        public DateTime Time;                         //时间
        public string MD5;                            //验证码
        public string AppUrl;                         //应用网站
        public string ResourceUrl;                    //应用资源路径
        public string GameResVersion;                 //游戏内资源版本
        public string Notice;                         //通知公告
        public bool NonResMode;                       //非资源更新模式
        public string LastLoginServerId;              //最后登录的服务器

        public static object ReadUserLoginResultV2(IDataReader reader)
        {
            UserLoginResultV2 r_v = new UserLoginResultV2();
            // Result goes through ReadEnum with AccountStatusCode's Type and is cast back. Write
            // boxes it as Enum, so both sides are bound to that enum type.
            r_v.Result = (AccountStatusCode)ObjectType.ReadEnum(reader.Node("Result"), typeof(AccountStatusCode));
            // PlayerId is a 64-bit value and uses ReadInt64 and WriteInt64 on both sides.
            r_v.PlayerId = ObjectType.ReadInt64(reader.Node("PlayerId"));
            r_v.UserId = ObjectType.ReadString(reader.Node("UserId"));
            r_v.Time = ObjectType.ReadDateTime(reader.Node("Time"));
            r_v.MD5 = ObjectType.ReadString(reader.Node("MD5"));
            r_v.AppUrl = ObjectType.ReadString(reader.Node("AppUrl"));
            r_v.ResourceUrl = ObjectType.ReadString(reader.Node("ResourceUrl"));
            r_v.GameResVersion = ObjectType.ReadString(reader.Node("GameResVersion"));
            r_v.Notice = ObjectType.ReadString(reader.Node("Notice"));
            r_v.NonResMode = ObjectType.ReadBoolean(reader.Node("NonResMode"));
            // The lists are read in the same order Write emits them: ResFiles, then Flags, then
            // ServerIds. ResFiles entries are decoded by the ResFileConfig type info, and Flags
            // and ServerIds are read as plain strings.
            foreach(IDataReader node in reader.Nodes("ResFiles"))
                r_v.ResFiles.Add((ResFileConfig)LoginModelFormatter.ResFileConfigTypeInfo.Read(node));
            foreach(IDataReader node in reader.Nodes("Flags"))
                r_v.Flags.Add(ObjectType.ReadString(node));
            foreach(IDataReader node in reader.Nodes("ServerIds"))
                r_v.ServerIds.Add(ObjectType.ReadString(node));
            // LastLoginServerId comes last in both Read and Write, after the three lists.
            r_v.LastLoginServerId = ObjectType.ReadString(reader.Node("LastLoginServerId"));
            return r_v;
        }
        public static void WriteUserLoginResultV2(IDataWriter writer, object value)
        {
            UserLoginResultV2 r_v = (UserLoginResultV2)value;
            if (r_v == null)
                return;
            // The scalar fields are written in the same order Read consumes them. Adding a field
            // means adding it at the matching place in both methods.
            ObjectType.WriteEnum(writer.Node("Result"), (Enum)r_v.Result);
            ObjectType.WriteInt64(writer.Node("PlayerId"), r_v.PlayerId);
            ObjectType.WriteString(writer.Node("UserId"), r_v.UserId);
            ObjectType.WriteDateTime(writer.Node("Time"), r_v.Time);
            ObjectType.WriteString(writer.Node("MD5"), r_v.MD5);
            ObjectType.WriteString(writer.Node("AppUrl"), r_v.AppUrl);
            ObjectType.WriteString(writer.Node("ResourceUrl"), r_v.ResourceUrl);
            ObjectType.WriteString(writer.Node("GameResVersion"), r_v.GameResVersion);
            ObjectType.WriteString(writer.Node("Notice"), r_v.Notice);
            ObjectType.WriteBoolean(writer.Node("NonResMode"), r_v.NonResMode);

            // Each of the three lists follows one pattern: a counted list with one Item per
            // element, then Finish. A null list is written as an empty named list, so the reader
            // sees zero entries.
            if (r_v.ResFiles != null )
            {
                var p_list = writer.Nodes("ResFiles", r_v.ResFiles.Count);
                foreach (var p_item in r_v.ResFiles)
                {
                    LoginModelFormatter.ResFileConfigTypeInfo.Write(p_list.Item(), p_item);
                }
                p_list.Finish();
            }
            else
            {
                writer.Nodes("ResFiles", 0).Finish();
            }
            if (r_v.Flags != null )
            {
                var p_list = writer.Nodes("Flags", r_v.Flags.Count);
                foreach (var p_item in r_v.Flags)
                {
                    // Flags entries are written as plain strings with no type info involved.
                    ObjectType.WriteString(p_list.Item(), p_item);
                }
                p_list.Finish();
            }
            else
            {
                writer.Nodes("Flags", 0).Finish();
            }
            if (r_v.ServerIds != null )
            {
                var p_list = writer.Nodes("ServerIds", r_v.ServerIds.Count);
                foreach (var p_item in r_v.ServerIds)
                {
                    ObjectType.WriteString(p_list.Item(), p_item);
                }
                p_list.Finish();
            }
            else
            {
                writer.Nodes("ServerIds", 0).Finish();
            }
            ObjectType.WriteString(writer.Node("LastLoginServerId"), r_v.LastLoginServerId);
        }
        /// <summary>
        /// Scalars are copied first, then the three lists are resized and refilled, and
        /// LastLoginServerId is copied last. The order does not change the result because no step
        /// reads another.
        /// </summary>
        public static object CloneUserLoginResultV2(object source, object target, bool autoNew)
        {
            if(source == null)
                return autoNew ? new UserLoginResultV2() : null;
            UserLoginResultV2 s_real = (UserLoginResultV2)source;
            UserLoginResultV2 r_real = (target != null) ? ((UserLoginResultV2)target) : new UserLoginResultV2();
            r_real.Result = s_real.Result;
            r_real.PlayerId = s_real.PlayerId;
            r_real.UserId = s_real.UserId;
            r_real.Time = s_real.Time;
            r_real.MD5 = s_real.MD5;
            r_real.AppUrl = s_real.AppUrl;
            r_real.ResourceUrl = s_real.ResourceUrl;
            r_real.GameResVersion = s_real.GameResVersion;
            r_real.Notice = s_real.Notice;
            r_real.NonResMode = s_real.NonResMode;
            // ResFiles is padded with blank ResFileConfig placeholders or trimmed from the end to
            // the source length. Each slot then gets a clone made with a null target.
            for (int i = r_real.ResFiles.Count; i < s_real.ResFiles.Count; i++)
            {
                r_real.ResFiles.Add(new ResFileConfig());
            }
            while (r_real.ResFiles.Count > s_real.ResFiles.Count)
            {
                r_real.ResFiles.RemoveAt(r_real.ResFiles.Count - 1);
            }
            for (int i = 0; i < s_real.ResFiles.Count; i++)
            {
                r_real.ResFiles[i] = (ResFileConfig)LoginModelFormatter.ResFileConfigTypeInfo.Clone(s_real.ResFiles[i], null, autoNew);
            }
            // Flags is padded with empty strings that are overwritten right after. With a target
            // of ["a","b"] and a source of ["x"], no padding occurs, "b" is removed, and slot 0
            // becomes "x".
            for (int i = r_real.Flags.Count; i < s_real.Flags.Count; i++)
            {
                r_real.Flags.Add("");
            }
            while (r_real.Flags.Count > s_real.Flags.Count)
            {
                r_real.Flags.RemoveAt(r_real.Flags.Count - 1);
            }
            for (int i = 0; i < s_real.Flags.Count; i++)
            {
                r_real.Flags[i] = s_real.Flags[i];
            }
            // ServerIds follows the same resize-then-overwrite steps as Flags.
            for (int i = r_real.ServerIds.Count; i < s_real.ServerIds.Count; i++)
            {
                r_real.ServerIds.Add("");
            }
            while (r_real.ServerIds.Count > s_real.ServerIds.Count)
            {
                r_real.ServerIds.RemoveAt(r_real.ServerIds.Count - 1);
            }
            for (int i = 0; i < s_real.ServerIds.Count; i++)
            {
                r_real.ServerIds[i] = s_real.ServerIds[i];
            }
            r_real.LastLoginServerId = s_real.LastLoginServerId;

            return r_real;
        }
        public static bool ObjectEqualsUserLoginResultV2(object obj1, object obj2)
        {
            UserLoginResultV2 v1 = (UserLoginResultV2)obj1;
            UserLoginResultV2 v2 = (UserLoginResultV2)obj2;
            if(v1 == null && v2 == null)
                return true;
            if(v1 == null || v2 == null)
                return false;
            // Scalars are compared first, then each list by length and then element by element,
            // and LastLoginServerId is compared last. The first mismatch returns false.
            if(v1.Result != v2.Result)
                return false;
            if(v1.PlayerId != v2.PlayerId)
                return false;
            if(v1.UserId != v2.UserId)
                return false;
            // DateTime equality compares ticks only, so two times with equal ticks but a different
            // Kind count as equal.
            if(v1.Time != v2.Time)
                return false;
            if(v1.MD5 != v2.MD5)
                return false;
            if(v1.AppUrl != v2.AppUrl)
                return false;
            if(v1.ResourceUrl != v2.ResourceUrl)
                return false;
            if(v1.GameResVersion != v2.GameResVersion)
                return false;
            if(v1.Notice != v2.Notice)
                return false;
            if(v1.NonResMode != v2.NonResMode)
                return false;
            if(v1.ResFiles.Count != v2.ResFiles.Count)
                return false;
            for (int i = 0; i < v1.ResFiles.Count; i++)
            {
                // ResFiles elements are compared through the ResFileConfig type info, not by
                // reference.
                if (!LoginModelFormatter.ResFileConfigTypeInfo.ObjectEquals(v1.ResFiles[i], v2.ResFiles[i]))
                    return false;
            }
            if(v1.Flags.Count != v2.Flags.Count)
                return false;
            for (int i = 0; i < v1.Flags.Count; i++)
            {
                // Flags and ServerIds entries use string value comparison, and order matters.
                if (v1.Flags[i] != v2.Flags[i])
                    return false;
            }
            if(v1.ServerIds.Count != v2.ServerIds.Count)
                return false;
            for (int i = 0; i < v1.ServerIds.Count; i++)
            {
                if (v1.ServerIds[i] != v2.ServerIds[i])
                    return false;
            }
            if(v1.LastLoginServerId != v2.LastLoginServerId)
                return false;
            return true;
        }
        public static void ExchangeUserLoginResultV2(object obj, IExchange ex)
        {
            UserLoginResultV2 value = (UserLoginResultV2)obj;
            if(value == null)
                return;
            // Result is exchanged boxed as its enum, and the cast back requires Exchange to return
            // an AccountStatusCode.
            value.Result = (AccountStatusCode)ex.Exchange("Result", value.Result);
            value.PlayerId = (long)ex.Exchange("PlayerId", value.PlayerId);
            value.UserId = (string)ex.Exchange("UserId", value.UserId);
            // Time is a struct, so a null return here throws on unboxing.
            value.Time = (DateTime)ex.Exchange("Time", value.Time);
            value.MD5 = (string)ex.Exchange("MD5", value.MD5);
            value.AppUrl = (string)ex.Exchange("AppUrl", value.AppUrl);
            value.ResourceUrl = (string)ex.Exchange("ResourceUrl", value.ResourceUrl);
            value.GameResVersion = (string)ex.Exchange("GameResVersion", value.GameResVersion);
            value.Notice = (string)ex.Exchange("Notice", value.Notice);
            value.NonResMode = (bool)ex.Exchange("NonResMode", value.NonResMode);
            // The list references are exchanged as whole values, and the returned list replaces
            // the old one.
            value.ResFiles = (List<ResFileConfig>)ex.Exchange("ResFiles", value.ResFiles);
            value.Flags = (List<string>)ex.Exchange("Flags", value.Flags);
            value.ServerIds = (List<string>)ex.Exchange("ServerIds", value.ServerIds);
            value.LastLoginServerId = (string)ex.Exchange("LastLoginServerId", value.LastLoginServerId);
        }
    }
    #endregion
    #region UserSocialInfo
    //用户社交信息
    public class UserSocialInfo
    {
        /// <summary>
        /// All six profile fields are strings, so every handler for this type is a plain per-field
        /// read, write, copy, compare or exchange with no nested types.
        /// </summary>
        public string Language;                       //语言
        public string Sex;                            //性别
        public string NickName;                       //昵称
        public string City;                           //城市
        public string Province;                       //省市
        public string Country;                        //国家

        public static object ReadUserSocialInfo(IDataReader reader)
        {
            // Fields are read in declaration order from child nodes of the same names.
            UserSocialInfo r_v = new UserSocialInfo();
            r_v.Language = ObjectType.ReadString(reader.Node("Language"));
            r_v.Sex = ObjectType.ReadString(reader.Node("Sex"));
            r_v.NickName = ObjectType.ReadString(reader.Node("NickName"));
            r_v.City = ObjectType.ReadString(reader.Node("City"));
            r_v.Province = ObjectType.ReadString(reader.Node("Province"));
            r_v.Country = ObjectType.ReadString(reader.Node("Country"));
            return r_v;
        }
        public static void WriteUserSocialInfo(IDataWriter writer, object value)
        {
            UserSocialInfo r_v = (UserSocialInfo)value;
            // A null value writes nothing.
            if (r_v == null)
                return;
            ObjectType.WriteString(writer.Node("Language"), r_v.Language);
            ObjectType.WriteString(writer.Node("Sex"), r_v.Sex);
            ObjectType.WriteString(writer.Node("NickName"), r_v.NickName);
            ObjectType.WriteString(writer.Node("City"), r_v.City);
            ObjectType.WriteString(writer.Node("Province"), r_v.Province);
            ObjectType.WriteString(writer.Node("Country"), r_v.Country);
        }
        public static object CloneUserSocialInfo(object source, object target, bool autoNew)
        {
            // A null source yields a blank instance or null depending on autoNew.
            if(source == null)
                return autoNew ? new UserSocialInfo() : null;
            UserSocialInfo s_real = (UserSocialInfo)source;
            // A given target is filled in place and returned.
            UserSocialInfo r_real = (target != null) ? ((UserSocialInfo)target) : new UserSocialInfo();
            r_real.Language = s_real.Language;
            r_real.Sex = s_real.Sex;
            r_real.NickName = s_real.NickName;
            r_real.City = s_real.City;
            r_real.Province = s_real.Province;
            r_real.Country = s_real.Country;
            return r_real;
        }
        public static bool ObjectEqualsUserSocialInfo(object obj1, object obj2)
        {
            UserSocialInfo v1 = (UserSocialInfo)obj1;
            UserSocialInfo v2 = (UserSocialInfo)obj2;
            // Both null gives true, one null gives false, and then each string is compared by
            // value.
            if(v1 == null && v2 == null)
                return true;
            if(v1 == null || v2 == null)
                return false;
            if(v1.Language != v2.Language)
                return false;
            if(v1.Sex != v2.Sex)
                return false;
            if(v1.NickName != v2.NickName)
                return false;
            if(v1.City != v2.City)
                return false;
            if(v1.Province != v2.Province)
                return false;
            if(v1.Country != v2.Country)
                return false;
            return true;
        }
        public static void ExchangeUserSocialInfo(object obj, IExchange ex)
        {
            UserSocialInfo value = (UserSocialInfo)obj;
            if(value == null)
                return;
            // All six casts are to string, so a null result from Exchange is stored as null.
            value.Language = (string)ex.Exchange("Language", value.Language);
            value.Sex = (string)ex.Exchange("Sex", value.Sex);
            value.NickName = (string)ex.Exchange("NickName", value.NickName);
            value.City = (string)ex.Exchange("City", value.City);
            value.Province = (string)ex.Exchange("Province", value.Province);
            value.Country = (string)ex.Exchange("Country", value.Country);
        }
    }
    #endregion
    #region UWPLogin
    public class UWPLogin
    {
        /// <summary>
        /// Platform is the only int and SkipResCheck the only bool. Every other field is a string.
        /// </summary>
        public string UserId;                         //用户Id
        public string UserName;                       //用户名称
        public string AppVersion;                     //客户端应用版本
        public string ResourceUrl;                    //客户端资源网站
        public string Operator;                       //运营商
        public int Platform;                          //平台
        public string MachineId;                      //机器码
        public string OsVersion;                      //设备系统版本
        public string MachineCode;                    //设备型号
        public bool SkipResCheck;                     //是否直接跳过资源检查

        /// <summary>
        /// Reads all ten fields from child nodes named after them, in declaration order.
        /// </summary>
        public static object ReadUWPLogin(IDataReader reader)
        {
            UWPLogin r_v = new UWPLogin();
            r_v.UserId = ObjectType.ReadString(reader.Node("UserId"));
            r_v.UserName = ObjectType.ReadString(reader.Node("UserName"));
            r_v.AppVersion = ObjectType.ReadString(reader.Node("AppVersion"));
            r_v.ResourceUrl = ObjectType.ReadString(reader.Node("ResourceUrl"));
            r_v.Operator = ObjectType.ReadString(reader.Node("Operator"));
            r_v.Platform = ObjectType.ReadInt32(reader.Node("Platform"));
            r_v.MachineId = ObjectType.ReadString(reader.Node("MachineId"));
            r_v.OsVersion = ObjectType.ReadString(reader.Node("OsVersion"));
            r_v.MachineCode = ObjectType.ReadString(reader.Node("MachineCode"));
            r_v.SkipResCheck = ObjectType.ReadBoolean(reader.Node("SkipResCheck"));
            return r_v;
        }
        public static void WriteUWPLogin(IDataWriter writer, object value)
        {
            UWPLogin r_v = (UWPLogin)value;
            // A null value writes nothing. Otherwise the fields are written in the same order Read
            // takes them.
            if (r_v == null)
                return;
            ObjectType.WriteString(writer.Node("UserId"), r_v.UserId);
            ObjectType.WriteString(writer.Node("UserName"), r_v.UserName);
            ObjectType.WriteString(writer.Node("AppVersion"), r_v.AppVersion);
            ObjectType.WriteString(writer.Node("ResourceUrl"), r_v.ResourceUrl);
            ObjectType.WriteString(writer.Node("Operator"), r_v.Operator);
            ObjectType.WriteInt32(writer.Node("Platform"), r_v.Platform);
            ObjectType.WriteString(writer.Node("MachineId"), r_v.MachineId);
            ObjectType.WriteString(writer.Node("OsVersion"), r_v.OsVersion);
            ObjectType.WriteString(writer.Node("MachineCode"), r_v.MachineCode);
            ObjectType.WriteBoolean(writer.Node("SkipResCheck"), r_v.SkipResCheck);
        }
        public static object CloneUWPLogin(object source, object target, bool autoNew)
        {
            // A null source yields a blank instance or null depending on autoNew. Otherwise the
            // target is reused or created, and every field is copied.
            if(source == null)
                return autoNew ? new UWPLogin() : null;
            UWPLogin s_real = (UWPLogin)source;
            UWPLogin r_real = (target != null) ? ((UWPLogin)target) : new UWPLogin();
            r_real.UserId = s_real.UserId;
            r_real.UserName = s_real.UserName;
            r_real.AppVersion = s_real.AppVersion;
            r_real.ResourceUrl = s_real.ResourceUrl;
            r_real.Operator = s_real.Operator;
            r_real.Platform = s_real.Platform;
            r_real.MachineId = s_real.MachineId;
            r_real.OsVersion = s_real.OsVersion;
            r_real.MachineCode = s_real.MachineCode;
            r_real.SkipResCheck = s_real.SkipResCheck;
            return r_real;
        }
        public static bool ObjectEqualsUWPLogin(object obj1, object obj2)
        {
            UWPLogin v1 = (UWPLogin)obj1;
            UWPLogin v2 = (UWPLogin)obj2;
            // Null handling matches the other records, and fields are compared in declaration
            // order until the first difference.
            if(v1 == null && v2 == null)
                return true;
            if(v1 == null || v2 == null)
                return false;
            if(v1.UserId != v2.UserId)
                return false;
            if(v1.UserName != v2.UserName)
                return false;
            if(v1.AppVersion != v2.AppVersion)
                return false;
            if(v1.ResourceUrl != v2.ResourceUrl)
                return false;
            if(v1.Operator != v2.Operator)
                return false;
            if(v1.Platform != v2.Platform)
                return false;
            if(v1.MachineId != v2.MachineId)
                return false;
            if(v1.OsVersion != v2.OsVersion)
                return false;
            if(v1.MachineCode != v2.MachineCode)
                return false;
            if(v1.SkipResCheck != v2.SkipResCheck)
                return false;
            return true;
        }
        public static void ExchangeUWPLogin(object obj, IExchange ex)
        {
            UWPLogin value = (UWPLogin)obj;
            if(value == null)
                return;
            // As elsewhere, Exchange must return each field's own type. A null return is accepted
            // for the string fields but throws for Platform and SkipResCheck.
            value.UserId = (string)ex.Exchange("UserId", value.UserId);
            value.UserName = (string)ex.Exchange("UserName", value.UserName);
            value.AppVersion = (string)ex.Exchange("AppVersion", value.AppVersion);
            value.ResourceUrl = (string)ex.Exchange("ResourceUrl", value.ResourceUrl);
            value.Operator = (string)ex.Exchange("Operator", value.Operator);
            value.Platform = (int)ex.Exchange("Platform", value.Platform);
            value.MachineId = (string)ex.Exchange("MachineId", value.MachineId);
            value.OsVersion = (string)ex.Exchange("OsVersion", value.OsVersion);
            value.MachineCode = (string)ex.Exchange("MachineCode", value.MachineCode);
            value.SkipResCheck = (bool)ex.Exchange("SkipResCheck", value.SkipResCheck);
        }
    }
    #endregion
}
