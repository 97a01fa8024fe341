using System;
using System.Collections.Generic;

namespace Melvitor.Networking
{
    /// <summary>
    /// Sends requests over the client it was given.
    /// </summary>
    public class NetworkRequester
    {
        readonly NetworkClient _client;

        public NetworkRequester(NetworkClient client)
        {
            _client = client;
        }

        public NetworkClient Client => _client;

        public IFuture<TResult> Send<TRequest, TResult>(TRequest request, NetworkDeliveryMethods method = NetworkDeliveryMethods.Default, int channel = 0)
        {
            return _client.Send<TRequest, TResult>(request, method, channel);
        }
    }

    /// <summary>
    /// The sender of one protocol module: its Send methods go through <see cref="Request"/>, and
    /// pushes of the types it registered receivers for are handed to them.
    /// </summary>
    public abstract class NetworkSender
    {
        readonly Dictionary<Type, Action<object>> _receivers = new Dictionary<Type, Action<object>>();

        protected NetworkRequester Request { get; private set; }

        public NetworkClient Client => Request?.Client;

        public void SetRequester(NetworkClient client)
        {
            Request = new NetworkRequester(client);
            client.AddSender(this);
        }

        protected void RegisterReceiver(Type type, Action<object> receiver)
        {
            _receivers[type] = receiver;
        }

        internal void Receive(object message)
        {
            if (_receivers.TryGetValue(message.GetType(), out var receiver))
                receiver(message);
        }
    }

    /// <summary>
    /// Handles received messages of one type.
    /// </summary>
    public abstract class NetworkUpdater
    {
        /// <summary>
        /// The full name of the message type handled.
        /// </summary>
        public string Name => GetName();

        protected abstract string GetName();

        internal abstract void Run(NetworkClient client, object request, object result, INetworkInfo info);
    }

    /// <summary>
    /// Handles replies and pushes of type T.
    /// </summary>
    public abstract class NetworkUpdater<T> : NetworkUpdater
    {
        protected abstract void Execute(NetworkClient client, object request, T result, INetworkInfo info);

        internal override void Run(NetworkClient client, object request, object result, INetworkInfo info)
        {
            Execute(client, request, (T)result, info);
        }
    }

    /// <summary>
    /// The updaters of one protocol module, under the module's id.
    /// </summary>
    public class NetworkUpdaterFamily
    {
        readonly List<NetworkUpdater> _updaters = new List<NetworkUpdater>();

        public NetworkUpdaterFamily(string id, string name)
        {
            Id = id;
            Name = name;
        }

        public string Id { get; }
        public string Name { get; }
        public IReadOnlyList<NetworkUpdater> Updaters => _updaters;

        public void RegisterUpdater(NetworkUpdater updater)
        {
            _updaters.Add(updater);
        }
    }
}
