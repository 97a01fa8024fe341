// Stand-in for the game server and the login server: a small console server that speaks the
// client's wire format (Melvitor packets carrying the 004 models) and answers each request from
// the player state it keeps in memory. Not the real server: no database, no anti-cheat.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Melvitor;
using Melvitor.Networking;

namespace GameServer
{
    /// <summary>
    /// A request the server refuses; the client's future fails with this status.
    /// </summary>
    public class GameError : Exception
    {
        public GameError(string statusCode, string message = null) : base(message ?? statusCode)
        {
            StatusCode = statusCode;
        }

        public string StatusCode { get; }
    }

    /// <summary>
    /// One client connection; <see cref="Player"/> is set once the client has signed in.
    /// </summary>
    public class Session
    {
        readonly NetworkConnection _connection;

        public Session(Server server, NetworkConnection connection)
        {
            Server = server;
            _connection = connection;
        }

        public Server Server { get; }
        public PlayerState Player { get; set; }
        public string UserId { get; set; }
        public bool IsOpen => _connection.IsOpen;

        /// <summary>
        /// Sends a notification to this client.
        /// </summary>
        public void Push(object message)
        {
            _connection.Send(NetworkMessage.Create(NetworkMessageKind.Push, 0, message));
        }

        /// <summary>
        /// Sends a notification once the reply to the request being handled has gone out (a
        /// client that takes the reply's lists and redraws on the notification sees both).
        /// </summary>
        public void PushAfterReply(object message) => AfterReply.Add(message);

        internal readonly List<object> AfterReply = new List<object>();

        public void Close() => _connection.Close();

        internal void Reply(NetworkMessage request, object result)
        {
            _connection.Send(NetworkMessage.Create(NetworkMessageKind.Response, request.Id, result ?? EmptyResult.Empty, request.Method, request.Channel));
        }

        internal void ReplyError(NetworkMessage request, string statusCode, string message)
        {
            _connection.Send(NetworkMessage.Create(NetworkMessageKind.Error, request.Id, new ErrorResult { StatusCode = statusCode, Message = message }, request.Method, request.Channel));
        }
    }

    /// <summary>
    /// Listens on one port and hands each request to the handler registered for its type. Requests
    /// are handled one at a time (under one lock), so handlers need no locking of their own.
    /// </summary>
    public class Server
    {
        readonly Dictionary<Type, Func<Session, object, object>> _handlers = new Dictionary<Type, Func<Session, object, object>>();
        readonly List<Session> _sessions = new List<Session>();
        TcpListener _listener;

        public Server(string name, World world)
        {
            Name = name;
            World = world;
        }

        public string Name { get; }
        public World World { get; }
        public int Port { get; private set; }
        public Action<string> Log { get; set; } = Console.WriteLine;

        /// <summary>
        /// Called when a client connects (before any request).
        /// </summary>
        public event Action<Session> SessionOpened;

        public IReadOnlyList<Session> Sessions
        {
            get { lock (World.Lock) return _sessions.ToArray(); }
        }

        public void On<TRequest>(Func<Session, TRequest, object> handler)
        {
            _handlers[typeof(TRequest)] = (s, r) => handler(s, (TRequest)r);
        }

        public bool Handles(Type requestType) => _handlers.ContainsKey(requestType);

        /// <summary>
        /// Starts listening on the address and port (port 0 takes a free one).
        /// </summary>
        public void Start(IPAddress address, int port)
        {
            _listener = new TcpListener(address, port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            new Thread(AcceptLoop) { IsBackground = true, Name = Name + " accept" }.Start();
            Log($"{Name} listening on {address}:{Port}");
        }

        public void Stop()
        {
            try { _listener?.Stop(); } catch (SocketException) { }
            foreach (var s in Sessions)
                s.Close();
        }

        /// <summary>
        /// Closes every client connection, as a dropped network would.
        /// </summary>
        public void DropAll()
        {
            foreach (var s in Sessions)
                s.Close();
        }

        void AcceptLoop()
        {
            while (true)
            {
                TcpClient tcp;
                try
                {
                    tcp = _listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                var connection = new NetworkConnection(tcp, false, null);
                var session = new Session(this, connection);
                connection.MessageReceived += (c, m) => Handle(session, m);
                connection.Closed += (c, local) =>
                {
                    lock (World.Lock)
                        _sessions.Remove(session);
                };
                lock (World.Lock)
                {
                    _sessions.Add(session);
                    SessionOpened?.Invoke(session);
                }
                connection.Start();
            }
        }

        void Handle(Session session, NetworkMessage message)
        {
            if (message.Kind != NetworkMessageKind.Request)
                return;
            object request;
            try
            {
                request = message.ReadBody();
            }
            catch (Exception e)
            {
                session.ReplyError(message, "BadRequest", e.Message);
                return;
            }
            var type = message.BodyType?.Type;
            if (type == null || !_handlers.TryGetValue(type, out var handler))
            {
                Log($"{Name}: no handler for {type?.FullName ?? message.TypeId}");
                session.ReplyError(message, "NotImplemented", "No handler for " + (type?.Name ?? message.TypeId));
                return;
            }
            lock (World.Lock)
            {
                session.AfterReply.Clear();
                try
                {
                    var result = handler(session, request);
                    session.Reply(message, result);
                    foreach (var push in session.AfterReply)
                        session.Push(push);
                }
                catch (GameError e)
                {
                    Log($"{Name}: {type.Name} refused: {e.StatusCode} {e.Message}");
                    session.ReplyError(message, e.StatusCode, e.Message);
                }
                catch (Exception e)
                {
                    Log($"{Name}: {type.Name} failed: {e}");
                    session.ReplyError(message, StatusCodes.ServerError.ToString(), e.Message);
                }
            }
        }
    }
}
