/*
 * Runs NetworkSubSystem on a fresh application GameObject against an in-process ServerHost on
 * loopback, stepping engine frames by hand until futures finish. The constructor resets the
 * engine, starts the host, silences both server logs and points the client at the game server's
 * port. Dispose closes the client and the host, then resets again. Each test starts a connect
 * through HandleConnect, pumps until the future is done, then checks server sessions, sender
 * futures, pushed notifications, ping timing, sign-in after a dropped connection, and the failure
 * or cancellation of connect futures.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GameServer;
using Melvitor;
using Melvitor.UnityRex;
using UnityEngine;
using Xunit;
using ZalreRen;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.GameSystemModel;
using ZalreRen.Models.RefineEffectModel;
using ZalreRen.Protocols;
using ZalreRen.System;

namespace Tests.Client
{
    /// <summary>
    /// Tests that step the Unity player loop and use the static Rex mapper run alone.
    /// </summary>
    [CollectionDefinition("PlayerLoop", DisableParallelization = true)]
    public class PlayerLoopCollection
    {
    }

    /// <summary>
    /// NetworkSubSystem on the application object, against the server stand-in on loopback ports.
    /// </summary>
    [Collection("PlayerLoop")]
    public class NetworkSubSystemTests : IDisposable
    {
        readonly ServerHost _host;
        readonly NetworkSubSystem _net;

        public NetworkSubSystemTests()
        {
            // The engine is reset here and again in Dispose. This keeps frames and objects from
            // one test from leaking into the next, and it works only because the PlayerLoop
            // collection runs these tests one at a time.
            Engine.Reset();
            _host = ServerHost.Start(IPAddress.Loopback, 0, 0);
            _host.LoginServer.Log = _host.GameServer.Log = _ => { };
            var app = new GameObject("App");
            app.AddComponent<UnityRexApplication>();
            _net = app.AddComponent<NetworkSubSystem>();
            // The host was started with port arguments of 0, so the real game-server port is read
            // back from it rather than assumed.
            _net.DefaultClientPort = _host.GameServer.Port;
            _net.userId = "client-test";
            _net.playerId = 5001;
        }

        public void Dispose()
        {
            // The client is closed before the host is disposed, so the server side is still up
            // while the connection shuts down.
            _net.Client.Close();
            _host.Dispose();
            Engine.Reset();
        }

        /// <summary>
        /// Steps frames until the condition holds or the wall-clock time runs out (the network runs in real time).
        /// </summary>
        static bool Pump(Func<bool> condition, double seconds = 10)
        {
            var watch = Stopwatch.StartNew();
            // The condition is checked before each step, so a condition that already holds returns
            // true without stepping a frame. Sleep(1) lets the network threads run between frames,
            // and a timeout returns false so the calling Assert.True fails instead of hanging.
            while (!condition())
            {
                if (watch.Elapsed.TotalSeconds > seconds)
                    return false;
                Engine.Step();
                Thread.Sleep(1);
            }
            return true;
        }

        /// <summary>
        /// Hands HandleConnect a new future and returns it, so tests pump on IsDone and then read
        /// IsError and Error.
        /// </summary>
        Future<EmptyResult> Connect()
        {
            var future = new Future<EmptyResult>();
            _net.HandleConnect("game", future);
            return future;
        }

        /// <summary>
        /// Binding to port 0 lets the OS pick a free port, and stopping the listener leaves nothing
        /// listening there, so a later connect to that port is refused.
        /// </summary>
        static int ClosedPort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Single throws unless exactly one session has a player, so this also asserts that only
        /// one login happened.
        /// </summary>
        Session LoggedInSession() => _host.GameServer.Sessions.Single(s => s.Player != null);

        [Fact]
        public void ConnectSendsGameLoginAndPingRoundTrips()
        {
            var connect = Connect();
            Assert.True(Pump(() => connect.IsDone));
            Assert.False(connect.IsError, connect.Error?.ToString());
            Assert.NotNull(_net.gameLoginResult);
            Assert.Equal("client-test", LoggedInSession().UserId);

            var ping = _net.MainSender.SendPing(new Ping());
            Assert.True(Pump(() => ping.IsDone));
            Assert.Null(ping.Error);
            // The ping result carries the server's clock, which must be within a minute of the
            // local UTC time.
            Assert.True(Math.Abs((DateTime.UtcNow - ping.Result.ServerTime).TotalMinutes) < 1);
        }

        [Fact]
        public void SenderFutureFailsWithTheServersError()
        {
            // The handler throws a GameError, and the test expects its code "Refused" and the
            // request's Arg "no" as the message to come back in the sender future's Error.
            _host.GameServer.On<TestCmd>((s, r) => throw new GameError("Refused", r.Arg));
            var connect = Connect();
            Assert.True(Pump(() => connect.IsDone));

            var cmd = _net.MainSender.SendTestCmd(new TestCmd { Arg = "no" });
            Assert.True(Pump(() => cmd.IsDone));
            Assert.Equal("Refused", cmd.Error?.StatusCode);
            Assert.Equal("no", cmd.Error.Message);
        }

        [Fact]
        public void PingGoesOutEveryPingSecOnceDataIsLoaded()
        {
            var pings = 0;
            // The handler runs on a server thread, hence Interlocked here and Volatile.Read below.
            _host.GameServer.On<Ping>((s, r) => { Interlocked.Increment(ref pings); return new PingResult { ServerTime = DateTime.UtcNow }; });
            var connect = Connect();
            Assert.True(Pump(() => connect.IsDone));
            _net.DataCache.SetData(new PlayerData());

            // 10 seconds of game time with PingSec 3, checked once a second: a ping every 4 s.
            var end = Time.time + 10f;
            Pump(() => Time.time >= end);
            // Once game time has passed, up to 5 wall-clock seconds are allowed for pings still in
            // flight, and the 200 ms sleep lets a late one land before the count is held to 2 to
            // 3.
            Assert.True(Pump(() => Volatile.Read(ref pings) >= 2, 5));
            Thread.Sleep(200);
            Assert.InRange(Volatile.Read(ref pings), 2, 3);
        }

        [Fact]
        public void PushReachesPlayerDataCacheUpdatedEvents()
        {
            var connect = Connect();
            Assert.True(Pump(() => connect.IsDone));
            CurrencyNotify currency = null;
            UnlockGameSystemNotify unlock = null;
            UnlockNotifyRefineValue refine = null;
            _net.DataCache.CurrencyNotifyUpdated.AddActionListener(n => currency = n);
            _net.DataCache.UnlockGameSystemNotifyUpdated.AddActionListener(n => unlock = n);
            _net.DataCache.UnlockNotifyRefineValueUpdated.AddActionListener(n => refine = n);

            var session = LoggedInSession();
            session.Push(new CurrencyNotify { Type = CurrencyTypes.Node, Value = 42 });
            session.Push(new UnlockGameSystemNotify { GameSystem = GameSystemType.None });
            session.Push(new UnlockNotifyRefineValue());

            // The pump waits until all three listeners have fired; only the currency value is
            // compared.
            Assert.True(Pump(() => currency != null && unlock != null && refine != null));
            Assert.Equal(42, currency.Value);
        }

        [Fact]
        public void ReconnectsAndSignsInAgainAfterTheServerDropsTheConnection()
        {
            var connect = Connect();
            Assert.True(Pump(() => connect.IsDone));
            var firstLogin = _net.gameLoginResult;

            _host.GameServer.DropAll();
            // After DropAll the client first reports NetworkError through Rexes.NetworkError. It
            // then signs in again, which shows up as a new gameLoginResult reference, and the
            // error value goes back to 0.
            Assert.True(Pump(() => Rexes.NetworkError.Value == (int)StatusCodes.NetworkError));
            Assert.True(Pump(() => _net.gameLoginResult != firstLogin));
            Assert.True(_net.Client.IsConnected);
            Assert.Equal(0, Rexes.NetworkError.Value);
            Assert.Equal("client-test", LoggedInSession().UserId);
        }

        [Fact]
        public void RefusedConnectFailsTheConnectFuture()
        {
            _net.DefaultClientPort = ClosedPort();
            var connect = Connect();
            Assert.True(Pump(() => connect.IsDone));
            Assert.True(connect.IsError);
            Assert.Equal(StatusCodes.NetworkError.ToString(), connect.Error.StatusCode);
        }

        [Fact]
        public void NewerConnectCancelsTheOlderFuture()
        {
            // The older connect goes to a closed port, so only the newer one opens a connection.
            _net.DefaultClientPort = ClosedPort();
            var older = Connect();
            _net.DefaultClientPort = _host.GameServer.Port;
            var newer = Connect();
            // The older future has already failed with CancelledByUser before any frame is pumped,
            // so the cancellation happens during the newer HandleConnect call.
            Assert.True(older.IsError);
            Assert.Equal(StatusCodes.CancelledByUser.ToString(), older.Error.StatusCode);

            Assert.True(Pump(() => newer.IsDone));
            Assert.False(newer.IsError, newer.Error?.ToString());
            Assert.Single(_host.GameServer.Sessions, s => s.Player != null);
        }
    }
}
