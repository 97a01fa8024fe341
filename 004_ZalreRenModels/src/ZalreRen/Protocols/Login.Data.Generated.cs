using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Melvitor;

namespace ZalreRen.Protocols
{
    public partial class DebugLogin
    {
        public static object ReadDebugLogin(Melvitor.IDataReader reader)
        {
            var objType = new DebugLogin();
            objType.PlayerId = Melvitor.ObjectType.ReadInt64(reader.Node("PlayerId"));
            return objType;
        }
        public static void WriteDebugLogin(Melvitor.IDataWriter writer, object value)
        {
            var objType = (DebugLogin)value;
            if (objType == null)
                return;
            Melvitor.ObjectType.WriteInt64(writer.Node("PlayerId"), objType.PlayerId);
        }
        public static object CloneDebugLogin(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                if(autoNew)
                {
                    return new DebugLogin();
                }
                else
                {
                    return null;
                }
            }

            var src = (DebugLogin)source;
            var obj = target != null ? (DebugLogin)target : new DebugLogin();
            
            obj.PlayerId = src.PlayerId;
            return obj;
        }
        public static bool ObjectEqualsDebugLogin(object obj1, object obj2)
        {
            var x1 = (DebugLogin)obj1;
            var x2 = (DebugLogin)obj2;

            if (x1 == null && x2 == null)
            {
                return true;
            }
            else if (x1 == null || x2 == null)
            {
                return false;
            }

            if (x1.PlayerId != x2.PlayerId) return false;
            return true;
        }
        public static void ExchangeDebugLogin(object obj, Melvitor.IExchange ex)
        {
            var t = (DebugLogin)obj;

            if (t == null)
                return;

            t.PlayerId = (long)ex.Exchange("PlayerId", t.PlayerId);
        }
    }
}
namespace ZalreRen.Protocols
{
    public partial class GameLogin
    {
        public static object ReadGameLogin(Melvitor.IDataReader reader)
        {
            var objType = new GameLogin();
            objType.PlayerId = Melvitor.ObjectType.ReadInt64(reader.Node("PlayerId"));
            objType.UserId = Melvitor.ObjectType.ReadString(reader.Node("UserId"));
            objType.MD5 = Melvitor.ObjectType.ReadString(reader.Node("MD5"));
            return objType;
        }
        public static void WriteGameLogin(Melvitor.IDataWriter writer, object value)
        {
            var objType = (GameLogin)value;
            if (objType == null)
                return;
            Melvitor.ObjectType.WriteInt64(writer.Node("PlayerId"), objType.PlayerId);
            Melvitor.ObjectType.WriteString(writer.Node("UserId"), objType.UserId);
            Melvitor.ObjectType.WriteString(writer.Node("MD5"), objType.MD5);
        }
        public static object CloneGameLogin(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                if(autoNew)
                {
                    return new GameLogin();
                }
                else
                {
                    return null;
                }
            }

            var src = (GameLogin)source;
            var obj = target != null ? (GameLogin)target : new GameLogin();
            
            obj.PlayerId = src.PlayerId;
            obj.UserId = src.UserId;
            obj.MD5 = src.MD5;
            return obj;
        }
        public static bool ObjectEqualsGameLogin(object obj1, object obj2)
        {
            var x1 = (GameLogin)obj1;
            var x2 = (GameLogin)obj2;

            if (x1 == null && x2 == null)
            {
                return true;
            }
            else if (x1 == null || x2 == null)
            {
                return false;
            }

            if (x1.PlayerId != x2.PlayerId) return false;
            if (x1.UserId != x2.UserId) return false;
            if (x1.MD5 != x2.MD5) return false;
            return true;
        }
        public static void ExchangeGameLogin(object obj, Melvitor.IExchange ex)
        {
            var t = (GameLogin)obj;

            if (t == null)
                return;

            t.PlayerId = (long)ex.Exchange("PlayerId", t.PlayerId);
            t.UserId = (string)ex.Exchange("UserId", t.UserId);
            t.MD5 = (string)ex.Exchange("MD5", t.MD5);
        }
    }
}
namespace ZalreRen.Protocols
{
    public partial class GameLoginResult
    {
        public static object ReadGameLoginResult(Melvitor.IDataReader reader)
        {
            var objType = new GameLoginResult();
            objType.ServerTime = Melvitor.ObjectType.ReadDateTime(reader.Node("ServerTime"));
            objType.loginBaseAttr = (ZalreRen.Models.CoreModels.LoginBaseAttr)ZalreRen.Models.CoreModels.CoreModelFormatter.LoginBaseAttrTypeInfo.Read(reader.Node("loginBaseAttr"));
            objType.loginBaseMap = (ZalreRen.Models.CoreModels.LoginBaseMap)ZalreRen.Models.CoreModels.CoreModelFormatter.LoginBaseMapTypeInfo.Read(reader.Node("loginBaseMap"));
            return objType;
        }
        public static void WriteGameLoginResult(Melvitor.IDataWriter writer, object value)
        {
            var objType = (GameLoginResult)value;
            if (objType == null)
                return;
            Melvitor.ObjectType.WriteDateTime(writer.Node("ServerTime"), objType.ServerTime);
            ZalreRen.Models.CoreModels.CoreModelFormatter.LoginBaseAttrTypeInfo.Write(writer.Node("loginBaseAttr"), objType.loginBaseAttr);
            ZalreRen.Models.CoreModels.CoreModelFormatter.LoginBaseMapTypeInfo.Write(writer.Node("loginBaseMap"), objType.loginBaseMap);
        }
        public static object CloneGameLoginResult(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                if(autoNew)
                {
                    return new GameLoginResult();
                }
                else
                {
                    return null;
                }
            }

            var src = (GameLoginResult)source;
            var obj = target != null ? (GameLoginResult)target : new GameLoginResult();
            
            obj.ServerTime = src.ServerTime;
            obj.loginBaseAttr = (ZalreRen.Models.CoreModels.LoginBaseAttr)ZalreRen.Models.CoreModels.CoreModelFormatter.LoginBaseAttrTypeInfo.Clone(src.loginBaseAttr, null, autoNew);
            obj.loginBaseMap = (ZalreRen.Models.CoreModels.LoginBaseMap)ZalreRen.Models.CoreModels.CoreModelFormatter.LoginBaseMapTypeInfo.Clone(src.loginBaseMap, null, autoNew);
            return obj;
        }
        public static bool ObjectEqualsGameLoginResult(object obj1, object obj2)
        {
            var x1 = (GameLoginResult)obj1;
            var x2 = (GameLoginResult)obj2;

            if (x1 == null && x2 == null)
            {
                return true;
            }
            else if (x1 == null || x2 == null)
            {
                return false;
            }

            if (x1.ServerTime != x2.ServerTime) return false;
            if (!ZalreRen.Models.CoreModels.CoreModelFormatter.LoginBaseAttrTypeInfo.ObjectEquals(x1.loginBaseAttr, x2.loginBaseAttr)) return false;
            if (!ZalreRen.Models.CoreModels.CoreModelFormatter.LoginBaseMapTypeInfo.ObjectEquals(x1.loginBaseMap, x2.loginBaseMap)) return false;
            return true;
        }
        public static void ExchangeGameLoginResult(object obj, Melvitor.IExchange ex)
        {
            var t = (GameLoginResult)obj;

            if (t == null)
                return;

            t.ServerTime = (DateTime)ex.Exchange("ServerTime", t.ServerTime);
            t.loginBaseAttr = (ZalreRen.Models.CoreModels.LoginBaseAttr)ex.Exchange("loginBaseAttr", t.loginBaseAttr);
            t.loginBaseMap = (ZalreRen.Models.CoreModels.LoginBaseMap)ex.Exchange("loginBaseMap", t.loginBaseMap);
        }
    }
}
namespace ZalreRen.Protocols
{
    public partial class GameSdkLogin
    {
        public static object ReadGameSdkLogin(Melvitor.IDataReader reader)
        {
            var objType = new GameSdkLogin();
            objType.UserId = Melvitor.ObjectType.ReadInt64(reader.Node("UserId"));
            objType.UserName = Melvitor.ObjectType.ReadString(reader.Node("UserName"));
            objType.Timestamp = Melvitor.ObjectType.ReadString(reader.Node("Timestamp"));
            objType.Sign = Melvitor.ObjectType.ReadString(reader.Node("Sign"));
            objType.MD5 = Melvitor.ObjectType.ReadString(reader.Node("MD5"));
            return objType;
        }
        public static void WriteGameSdkLogin(Melvitor.IDataWriter writer, object value)
        {
            var objType = (GameSdkLogin)value;
            if (objType == null)
                return;
            Melvitor.ObjectType.WriteInt64(writer.Node("UserId"), objType.UserId);
            Melvitor.ObjectType.WriteString(writer.Node("UserName"), objType.UserName);
            Melvitor.ObjectType.WriteString(writer.Node("Timestamp"), objType.Timestamp);
            Melvitor.ObjectType.WriteString(writer.Node("Sign"), objType.Sign);
            Melvitor.ObjectType.WriteString(writer.Node("MD5"), objType.MD5);
        }
        public static object CloneGameSdkLogin(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                if(autoNew)
                {
                    return new GameSdkLogin();
                }
                else
                {
                    return null;
                }
            }

            var src = (GameSdkLogin)source;
            var obj = target != null ? (GameSdkLogin)target : new GameSdkLogin();
            
            obj.UserId = src.UserId;
            obj.UserName = src.UserName;
            obj.Timestamp = src.Timestamp;
            obj.Sign = src.Sign;
            obj.MD5 = src.MD5;
            return obj;
        }
        public static bool ObjectEqualsGameSdkLogin(object obj1, object obj2)
        {
            var x1 = (GameSdkLogin)obj1;
            var x2 = (GameSdkLogin)obj2;

            if (x1 == null && x2 == null)
            {
                return true;
            }
            else if (x1 == null || x2 == null)
            {
                return false;
            }

            if (x1.UserId != x2.UserId) return false;
            if (x1.UserName != x2.UserName) return false;
            if (x1.Timestamp != x2.Timestamp) return false;
            if (x1.Sign != x2.Sign) return false;
            if (x1.MD5 != x2.MD5) return false;
            return true;
        }
        public static void ExchangeGameSdkLogin(object obj, Melvitor.IExchange ex)
        {
            var t = (GameSdkLogin)obj;

            if (t == null)
                return;

            t.UserId = (long)ex.Exchange("UserId", t.UserId);
            t.UserName = (string)ex.Exchange("UserName", t.UserName);
            t.Timestamp = (string)ex.Exchange("Timestamp", t.Timestamp);
            t.Sign = (string)ex.Exchange("Sign", t.Sign);
            t.MD5 = (string)ex.Exchange("MD5", t.MD5);
        }
    }
}
namespace ZalreRen.Protocols
{
    public partial class KickedNotify
    {
        public static object ReadKickedNotify(Melvitor.IDataReader reader)
        {
            var objType = new KickedNotify();
            objType.Reason = (ZalreRen.Models.CoreModels.KickedReasons)Melvitor.ObjectType.ReadEnum(reader.Node("Reason"), typeof(ZalreRen.Models.CoreModels.KickedReasons));
            return objType;
        }
        public static void WriteKickedNotify(Melvitor.IDataWriter writer, object value)
        {
            var objType = (KickedNotify)value;
            if (objType == null)
                return;
            Melvitor.ObjectType.WriteEnum(writer.Node("Reason"), objType.Reason);
        }
        public static object CloneKickedNotify(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                if(autoNew)
                {
                    return new KickedNotify();
                }
                else
                {
                    return null;
                }
            }

            var src = (KickedNotify)source;
            var obj = target != null ? (KickedNotify)target : new KickedNotify();
            
            obj.Reason = src.Reason;
            return obj;
        }
        public static bool ObjectEqualsKickedNotify(object obj1, object obj2)
        {
            var x1 = (KickedNotify)obj1;
            var x2 = (KickedNotify)obj2;

            if (x1 == null && x2 == null)
            {
                return true;
            }
            else if (x1 == null || x2 == null)
            {
                return false;
            }

            if (x1.Reason != x2.Reason) return false;
            return true;
        }
        public static void ExchangeKickedNotify(object obj, Melvitor.IExchange ex)
        {
            var t = (KickedNotify)obj;

            if (t == null)
                return;

            t.Reason = (ZalreRen.Models.CoreModels.KickedReasons)ex.Exchange("Reason", t.Reason);
        }
    }
}
namespace ZalreRen.Protocols
{
    public partial class Ping
    {
        public static object ReadPing(Melvitor.IDataReader reader)
        {
            var objType = new Ping();
            return objType;
        }
        public static void WritePing(Melvitor.IDataWriter writer, object value)
        {
            var objType = (Ping)value;
            if (objType == null)
                return;
        }
        public static object ClonePing(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                if(autoNew)
                {
                    return new Ping();
                }
                else
                {
                    return null;
                }
            }

            var src = (Ping)source;
            var obj = target != null ? (Ping)target : new Ping();
            
            return obj;
        }
        public static bool ObjectEqualsPing(object obj1, object obj2)
        {
            var x1 = (Ping)obj1;
            var x2 = (Ping)obj2;

            if (x1 == null && x2 == null)
            {
                return true;
            }
            else if (x1 == null || x2 == null)
            {
                return false;
            }

            return true;
        }
        public static void ExchangePing(object obj, Melvitor.IExchange ex)
        {
            var t = (Ping)obj;

            if (t == null)
                return;

        }
    }
}
namespace ZalreRen.Protocols
{
    public partial class PingResult
    {
        public static object ReadPingResult(Melvitor.IDataReader reader)
        {
            var objType = new PingResult();
            objType.ServerTime = Melvitor.ObjectType.ReadDateTime(reader.Node("ServerTime"));
            return objType;
        }
        public static void WritePingResult(Melvitor.IDataWriter writer, object value)
        {
            var objType = (PingResult)value;
            if (objType == null)
                return;
            Melvitor.ObjectType.WriteDateTime(writer.Node("ServerTime"), objType.ServerTime);
        }
        public static object ClonePingResult(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                if(autoNew)
                {
                    return new PingResult();
                }
                else
                {
                    return null;
                }
            }

            var src = (PingResult)source;
            var obj = target != null ? (PingResult)target : new PingResult();
            
            obj.ServerTime = src.ServerTime;
            return obj;
        }
        public static bool ObjectEqualsPingResult(object obj1, object obj2)
        {
            var x1 = (PingResult)obj1;
            var x2 = (PingResult)obj2;

            if (x1 == null && x2 == null)
            {
                return true;
            }
            else if (x1 == null || x2 == null)
            {
                return false;
            }

            if (x1.ServerTime != x2.ServerTime) return false;
            return true;
        }
        public static void ExchangePingResult(object obj, Melvitor.IExchange ex)
        {
            var t = (PingResult)obj;

            if (t == null)
                return;

            t.ServerTime = (DateTime)ex.Exchange("ServerTime", t.ServerTime);
        }
    }
}
namespace ZalreRen.Protocols
{
    [GeneratedCode("Melvitor Protocol Formatter", "1.0")]
    public class ProtocolFormatter : Melvitor.IInitialize
    {
        public static Melvitor.ClassTypeInfo GameLoginTypeInfo;
        public static Melvitor.ClassTypeInfo GameSdkLoginTypeInfo;
        public static Melvitor.ClassTypeInfo DebugLoginTypeInfo;
        public static Melvitor.ClassTypeInfo GameLoginResultTypeInfo;

        public static Melvitor.ClassTypeInfo PingTypeInfo;
        public static Melvitor.ClassTypeInfo PingResultTypeInfo;
        public static Melvitor.ClassTypeInfo TestCmdTypeInfo;
        public static Melvitor.ClassTypeInfo TestCmdResultTypeInfo;
        public static Melvitor.ClassTypeInfo KickedNotifyTypeInfo;

        public ProtocolFormatter()
        {
            Initialize();
        }

        private static bool _init;
        public static void Initialize()
        {
            if (_init)
                return;
            _init = true;

            var typeFamily = new Melvitor.TypeFamily("fc5f55ca-0024-4ae9-ad70-c2a61a8525fa", "ZalreRen.Protocols.Protocol");
            
            GameLoginTypeInfo = typeFamily.RegisterClassType(typeof(GameLogin), "463b776d-0c94-4272-acd1-6c8275989ea2", null, Melvitor.PacketFormats.None, 
                GameLogin.ReadGameLogin, 
                GameLogin.WriteGameLogin, 
                GameLogin.CloneGameLogin, 
                GameLogin.ObjectEqualsGameLogin, 
                GameLogin.ExchangeGameLogin, 
                null, 
                null);
            
            GameSdkLoginTypeInfo = typeFamily.RegisterClassType(typeof(GameSdkLogin), "35acd390-4bca-44e6-8154-315f354ff3d8", null, Melvitor.PacketFormats.None, 
                GameSdkLogin.ReadGameSdkLogin, 
                GameSdkLogin.WriteGameSdkLogin, 
                GameSdkLogin.CloneGameSdkLogin, 
                GameSdkLogin.ObjectEqualsGameSdkLogin, 
                GameSdkLogin.ExchangeGameSdkLogin, 
                null, 
                null);
            
            DebugLoginTypeInfo = typeFamily.RegisterClassType(typeof(DebugLogin), "bbfdba5e-5235-40dc-bea6-622652133106", null, Melvitor.PacketFormats.None, 
                DebugLogin.ReadDebugLogin, 
                DebugLogin.WriteDebugLogin, 
                DebugLogin.CloneDebugLogin, 
                DebugLogin.ObjectEqualsDebugLogin, 
                DebugLogin.ExchangeDebugLogin, 
                null, 
                null);
            
            GameLoginResultTypeInfo = typeFamily.RegisterClassType(typeof(GameLoginResult), "fee0d5f5-829b-47de-8918-363a1ce0c96a", null, Melvitor.PacketFormats.None, 
                GameLoginResult.ReadGameLoginResult, 
                GameLoginResult.WriteGameLoginResult, 
                GameLoginResult.CloneGameLoginResult, 
                GameLoginResult.ObjectEqualsGameLoginResult, 
                GameLoginResult.ExchangeGameLoginResult, 
                null, 
                null);
            
            PingTypeInfo = typeFamily.RegisterClassType(typeof(Ping), "3d42d19e-ca77-458c-a4e7-54d59fd05ec4", null, Melvitor.PacketFormats.None, 
                Ping.ReadPing, 
                Ping.WritePing, 
                Ping.ClonePing, 
                Ping.ObjectEqualsPing, 
                Ping.ExchangePing, 
                null, 
                null);
            
            PingResultTypeInfo = typeFamily.RegisterClassType(typeof(PingResult), "37097e7c-1b4a-4cf1-81a8-701f20bafa43", null, Melvitor.PacketFormats.None, 
                PingResult.ReadPingResult, 
                PingResult.WritePingResult, 
                PingResult.ClonePingResult, 
                PingResult.ObjectEqualsPingResult, 
                PingResult.ExchangePingResult, 
                null, 
                null);
            
            TestCmdTypeInfo = typeFamily.RegisterClassType(typeof(TestCmd), "4bbe43be-0cb7-4727-a086-83c72ab30f16", null, Melvitor.PacketFormats.None, 
                TestCmd.ReadTestCmd, 
                TestCmd.WriteTestCmd, 
                TestCmd.CloneTestCmd, 
                TestCmd.ObjectEqualsTestCmd, 
                TestCmd.ExchangeTestCmd, 
                null, 
                null);
            
            TestCmdResultTypeInfo = typeFamily.RegisterClassType(typeof(TestCmdResult), "a46d7a3b-1077-49a0-a64a-87662f61506e", null, Melvitor.PacketFormats.None, 
                TestCmdResult.ReadTestCmdResult, 
                TestCmdResult.WriteTestCmdResult, 
                TestCmdResult.CloneTestCmdResult, 
                TestCmdResult.ObjectEqualsTestCmdResult, 
                TestCmdResult.ExchangeTestCmdResult, 
                null, 
                null);
            
            KickedNotifyTypeInfo = typeFamily.RegisterClassType(typeof(KickedNotify), "519c529f-7c5a-4696-838b-c1f30f3b33cd", null, Melvitor.PacketFormats.None, 
                KickedNotify.ReadKickedNotify, 
                KickedNotify.WriteKickedNotify, 
                KickedNotify.CloneKickedNotify, 
                KickedNotify.ObjectEqualsKickedNotify, 
                KickedNotify.ExchangeKickedNotify, 
                null, 
                null);


            Melvitor.ObjectType.RegisterFamily(typeFamily);
	        Melvitor.ObjectType.RegisterClassType(typeof(Protocol));
        }
    }
}
namespace ZalreRen.Protocols
{
    public partial class TestCmd
    {
        public static object ReadTestCmd(Melvitor.IDataReader reader)
        {
            var objType = new TestCmd();
            objType.Arg = Melvitor.ObjectType.ReadString(reader.Node("Arg"));
            return objType;
        }
        public static void WriteTestCmd(Melvitor.IDataWriter writer, object value)
        {
            var objType = (TestCmd)value;
            if (objType == null)
                return;
            Melvitor.ObjectType.WriteString(writer.Node("Arg"), objType.Arg);
        }
        public static object CloneTestCmd(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                if(autoNew)
                {
                    return new TestCmd();
                }
                else
                {
                    return null;
                }
            }

            var src = (TestCmd)source;
            var obj = target != null ? (TestCmd)target : new TestCmd();
            
            obj.Arg = src.Arg;
            return obj;
        }
        public static bool ObjectEqualsTestCmd(object obj1, object obj2)
        {
            var x1 = (TestCmd)obj1;
            var x2 = (TestCmd)obj2;

            if (x1 == null && x2 == null)
            {
                return true;
            }
            else if (x1 == null || x2 == null)
            {
                return false;
            }

            if (x1.Arg != x2.Arg) return false;
            return true;
        }
        public static void ExchangeTestCmd(object obj, Melvitor.IExchange ex)
        {
            var t = (TestCmd)obj;

            if (t == null)
                return;

            t.Arg = (string)ex.Exchange("Arg", t.Arg);
        }
    }
}
namespace ZalreRen.Protocols
{
    public partial class TestCmdResult
    {
        public static object ReadTestCmdResult(Melvitor.IDataReader reader)
        {
            var objType = new TestCmdResult();
            objType.Arg = Melvitor.ObjectType.ReadString(reader.Node("Arg"));
            return objType;
        }
        public static void WriteTestCmdResult(Melvitor.IDataWriter writer, object value)
        {
            var objType = (TestCmdResult)value;
            if (objType == null)
                return;
            Melvitor.ObjectType.WriteString(writer.Node("Arg"), objType.Arg);
        }
        public static object CloneTestCmdResult(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                if(autoNew)
                {
                    return new TestCmdResult();
                }
                else
                {
                    return null;
                }
            }

            var src = (TestCmdResult)source;
            var obj = target != null ? (TestCmdResult)target : new TestCmdResult();
            
            obj.Arg = src.Arg;
            return obj;
        }
        public static bool ObjectEqualsTestCmdResult(object obj1, object obj2)
        {
            var x1 = (TestCmdResult)obj1;
            var x2 = (TestCmdResult)obj2;

            if (x1 == null && x2 == null)
            {
                return true;
            }
            else if (x1 == null || x2 == null)
            {
                return false;
            }

            if (x1.Arg != x2.Arg) return false;
            return true;
        }
        public static void ExchangeTestCmdResult(object obj, Melvitor.IExchange ex)
        {
            var t = (TestCmdResult)obj;

            if (t == null)
                return;

            t.Arg = (string)ex.Exchange("Arg", t.Arg);
        }
    }
}
