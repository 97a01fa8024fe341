using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Melvitor.Crypto;

namespace Melvitor.Networking
{
    /// <summary>
    /// What an updater is told about the message it handles.
    /// </summary>
    public interface INetworkInfo
    {
        long RequestId { get; }
        int Channel { get; }
        NetworkDeliveryMethods Method { get; }
        bool IsPush { get; }
    }

    internal sealed class NetworkInfo : INetworkInfo
    {
        public long RequestId { get; set; }
        public int Channel { get; set; }
        public NetworkDeliveryMethods Method { get; set; }
        public bool IsPush { get; set; }
    }

    /// <summary>
    /// The client end of a game connection: sends requests, pairs each reply with its request,
    /// and hands replies and pushes to the registered updaters and senders. Replies, pushes and
    /// connection events are handled on the main thread, through <see cref="QueuedAction"/>.
    /// </summary>
    public abstract class NetworkClient
    {
        readonly Dictionary<string, NetworkUpdater> _updaters = new Dictionary<string, NetworkUpdater>();
        readonly List<NetworkUpdaterFamily> _families = new List<NetworkUpdaterFamily>();
        readonly List<NetworkSender> _senders = new List<NetworkSender>();
        readonly Dictionary<long, PendingRequest> _pending = new Dictionary<long, PendingRequest>();
        readonly object _lock = new object();
        long _nextId;

        sealed class PendingRequest
        {
            public object Request;
            public Action<object> Complete;
            public Action<ErrorResult> Fail;
        }

        public string Name { get; set; }

        /// <summary>
        /// Raised after a connect succeeds.
        /// </summary>
        public event EventHandler Connected;

        /// <summary>
        /// Raised when a connect fails.
        /// </summary>
        public event EventHandler NetworkError;

        /// <summary>
        /// Raised when an open connection drops (the other side closed it, or it timed out).
        /// </summary>
        public event EventHandler NetworkClosed;

        /// <summary>
        /// Raised whenever an open connection ends, also when this side closes it.
        /// </summary>
        public event EventHandler Closed;

        public bool IsReconnecting { get; set; }
        public bool ReconnectEnabled { get; set; }
        public abstract bool IsConnected { get; }

        public IReadOnlyList<NetworkUpdaterFamily> UpdaterFamilies => _families;

        /// <summary>
        /// Adds the family's updaters; a message whose type an updater names is handed to it.
        /// </summary>
        public void RegisterUpdaterFamily(NetworkUpdaterFamily family)
        {
            lock (_lock)
            {
                _families.Add(family);
                foreach (var updater in family.Updaters)
                    _updaters[updater.Name] = updater;
            }
        }

        internal void AddSender(NetworkSender sender)
        {
            lock (_lock)
            {
                if (!_senders.Contains(sender))
                    _senders.Add(sender);
            }
        }

        public abstract void Connect(IPEndPoint endPoint);

        public abstract void Close(string reason = null);

        /// <summary>
        /// Checks the connection's health; called about once a second.
        /// </summary>
        public virtual void HealthCheck()
        {
        }

        protected abstract bool SendMessage(NetworkMessage message);

        /// <summary>
        /// Sends a request; the future completes with the reply, or fails with the server's error
        /// or when the connection is lost first.
        /// </summary>
        public IFuture<TResult> Send<TRequest, TResult>(TRequest request, NetworkDeliveryMethods method, int channel)
        {
            var future = new Future<TResult>();
            long id;
            lock (_lock)
            {
                id = ++_nextId;
                _pending[id] = new PendingRequest
                {
                    Request = request,
                    Complete = r => future.SetResult(r is TResult t ? t : default),
                    Fail = e => future.SetError(e),
                };
            }
            var message = NetworkMessage.Create(NetworkMessageKind.Request, id, request, method, channel);
            if (!IsConnected || !SendMessage(message))
            {
                lock (_lock)
                    _pending.Remove(id);
                future.SetError(new ErrorResult { StatusCode = StatusCodes.NotConnected.ToString(), Message = "Not connected" });
            }
            return future;
        }

        /// <summary>
        /// Called on the connection's thread for each received message.
        /// </summary>
        protected void OnMessageReceived(NetworkMessage message)
        {
            QueuedAction.Do(() => Dispatch(message));
        }

        /// <summary>
        /// Handles one received message on the main thread.
        /// </summary>
        public void Dispatch(NetworkMessage message)
        {
            var info = new NetworkInfo { RequestId = message.Id, Channel = message.Channel, Method = message.Method, IsPush = message.Kind == NetworkMessageKind.Push };
            switch (message.Kind)
            {
                case NetworkMessageKind.Response:
                {
                    var pending = TakePending(message.Id);
                    var result = message.ReadBody() ?? EmptyResult.Empty;
                    RunUpdater(pending?.Request, result, info);
                    pending?.Complete(result);
                    break;
                }
                case NetworkMessageKind.Error:
                {
                    var pending = TakePending(message.Id);
                    var error = message.ReadBody() as ErrorResult ?? new ErrorResult { StatusCode = StatusCodes.ServerError.ToString() };
                    pending?.Fail(error);
                    break;
                }
                case NetworkMessageKind.Push:
                {
                    var push = message.ReadBody();
                    if (push == null)
                        return;
                    RunUpdater(null, push, info);
                    NetworkSender[] senders;
                    lock (_lock)
                        senders = _senders.ToArray();
                    foreach (var sender in senders)
                        sender.Receive(push);
                    break;
                }
            }
        }

        PendingRequest TakePending(long id)
        {
            lock (_lock)
            {
                if (_pending.TryGetValue(id, out var pending))
                {
                    _pending.Remove(id);
                    return pending;
                }
                return null;
            }
        }

        void RunUpdater(object request, object result, INetworkInfo info)
        {
            NetworkUpdater updater;
            lock (_lock)
                _updaters.TryGetValue(result.GetType().FullName, out updater);
            updater?.Run(this, request, result, info);
        }

        /// <summary>
        /// Fails every request still waiting for a reply.
        /// </summary>
        protected void FailPending(string statusCode, string message)
        {
            List<PendingRequest> pending;
            lock (_lock)
            {
                pending = new List<PendingRequest>(_pending.Values);
                _pending.Clear();
            }
            foreach (var p in pending)
                p.Fail(new ErrorResult { StatusCode = statusCode, Message = message });
        }

        protected void RaiseConnected() => Connected?.Invoke(this, EventArgs.Empty);
        protected void RaiseNetworkError() => NetworkError?.Invoke(this, EventArgs.Empty);
        protected void RaiseNetworkClosed() => NetworkClosed?.Invoke(this, EventArgs.Empty);
        protected void RaiseClosed() => Closed?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// A client over one TCP connection. Connect runs in the background; its outcome, received
    /// messages and the end of the connection are handled on the main thread.
    /// </summary>
    public class TcpNetworkClient : NetworkClient
    {
        readonly bool _compressed;
        readonly AesKey _key;
        NetworkConnection _connection;
        int _connectVersion;

        public TcpNetworkClient(PacketFormats format, bool compressed, AesKey key, bool useThread, bool autoDispatch)
        {
            Format = format;
            _compressed = compressed;
            _key = key;
        }

        public PacketFormats Format { get; }

        /// <summary>
        /// A connection that receives nothing for this long is closed by HealthCheck.
        /// </summary>
        public TimeSpan ChannelTimeOutSpan { get; set; } = TimeSpan.FromSeconds(60);

        /// <summary>
        /// A connection that receives nothing for this long counts as weak.
        /// </summary>
        public TimeSpan TimeSpanWeak { get; set; } = TimeSpan.FromSeconds(30);

        public bool IsWeak { get; private set; }

        public override bool IsConnected => _connection != null && _connection.IsOpen;

        public IPEndPoint RemoteEndPoint { get; private set; }

        /// <summary>
        /// Connects in the background, closing any open connection first. A newer Connect makes
        /// the outcome of an older one void.
        /// </summary>
        public override void Connect(IPEndPoint endPoint)
        {
            var version = System.Threading.Interlocked.Increment(ref _connectVersion);
            var old = _connection;
            _connection = null;
            old?.Close();
            RemoteEndPoint = endPoint;
            Task.Run(async () =>
            {
                var tcp = new TcpClient(endPoint.AddressFamily);
                try
                {
                    await tcp.ConnectAsync(endPoint.Address, endPoint.Port).ConfigureAwait(false);
                }
                catch (Exception)
                {
                    tcp.Dispose();
                    QueuedAction.Do(() =>
                    {
                        if (version == _connectVersion)
                            RaiseNetworkError();
                    });
                    return;
                }
                var connection = new NetworkConnection(tcp, _compressed, _key);
                connection.MessageReceived += (c, m) => OnMessageReceived(m);
                // A close on purpose (Close, on the main thread) is reported at once, so the caller's settings after Close
                // stand; a lost connection is reported on the main thread.
                connection.Closed += (c, local) => { if (local) OnConnectionClosed(c, local); else QueuedAction.Do(() => OnConnectionClosed(c, local)); };
                QueuedAction.Do(() =>
                {
                    if (version != _connectVersion)
                    {
                        connection.Close();
                        return;
                    }
                    _connection = connection;
                    IsWeak = false;
                    connection.Start();
                    RaiseConnected();
                });
            });
        }

        void OnConnectionClosed(NetworkConnection connection, bool local)
        {
            if (_connection == connection)
                _connection = null;
            else if (local)
                return;
            FailPending(StatusCodes.NetworkError.ToString(), "Connection closed");
            if (!local)
                RaiseNetworkClosed();
            RaiseClosed();
        }

        /// <summary>
        /// Closes the connection on purpose; the client does not reconnect by itself after it.
        /// </summary>
        public override void Close(string reason = null)
        {
            ReconnectEnabled = false;
            System.Threading.Interlocked.Increment(ref _connectVersion);
            _connection?.Close();
        }

        public override void HealthCheck()
        {
            var connection = _connection;
            if (connection == null || !connection.IsOpen)
                return;
            var silent = DateTime.UtcNow - connection.LastReceiveTime;
            IsWeak = silent > TimeSpanWeak;
            if (silent > ChannelTimeOutSpan)
                connection.Abort();
        }

        protected override bool SendMessage(NetworkMessage message) => _connection?.Send(message) ?? false;
    }
}
