using System;
using System.IO;
using System.IO.Compression;
using System.Net.Sockets;
using System.Threading;
using Melvitor.Crypto;

namespace Melvitor.Networking
{
    /// <summary>
    /// What a message on a connection is.
    /// </summary>
    public enum NetworkMessageKind
    {
        Request = 0,
        Response = 1,
        Error = 2,
        Push = 3,
    }

    /// <summary>
    /// One message on a connection: a request, the response or error that answers it (same id), or
    /// a push. The body is the model written through its registered type.
    /// </summary>
    public class NetworkMessage
    {
        public NetworkMessageKind Kind;
        public long Id;
        public string TypeId;
        public NetworkDeliveryMethods Method;
        public int Channel;
        public DataNode Body;

        /// <summary>
        /// A message carrying the model (null for a request or reply with no body).
        /// </summary>
        public static NetworkMessage Create(NetworkMessageKind kind, long id, object model, NetworkDeliveryMethods method = NetworkDeliveryMethods.Default, int channel = 0)
        {
            var message = new NetworkMessage { Kind = kind, Id = id, Method = method, Channel = channel };
            if (model != null)
            {
                var info = ObjectType.GetTypeInfo(model.GetType()) ?? throw new InvalidOperationException("Type is not registered: " + model.GetType().FullName);
                message.TypeId = info.Id;
                message.Body = new DataNode();
                info.Write(message.Body.AsWriter(), model);
            }
            return message;
        }

        /// <summary>
        /// The registered type of the body (null when unknown or absent).
        /// </summary>
        public TypeInfo BodyType => TypeId == null ? null : ObjectType.FindTypeInfo(TypeId);

        /// <summary>
        /// Reads the body as its registered type; null when there is none.
        /// </summary>
        public object ReadBody()
        {
            var info = BodyType;
            if (info == null || Body == null)
                return null;
            return info.Read(Body.AsReader()) ?? (info as ClassTypeInfo)?.CreateInstance();
        }

        public DataNode ToDataNode()
        {
            var node = new DataNode();
            var w = node.AsWriter();
            ObjectType.WriteInt32(w.Node("k"), (int)Kind);
            ObjectType.WriteInt64(w.Node("i"), Id);
            ObjectType.WriteString(w.Node("t"), TypeId);
            ObjectType.WriteInt32(w.Node("m"), (int)Method);
            ObjectType.WriteInt32(w.Node("c"), Channel);
            if (Body != null)
            {
                node.Children ??= new System.Collections.Generic.Dictionary<string, DataNode>();
                node.Children["b"] = Body;
            }
            return node;
        }

        public static NetworkMessage FromDataNode(DataNode node)
        {
            var r = node.AsReader();
            return new NetworkMessage
            {
                Kind = (NetworkMessageKind)ObjectType.ReadInt32(r.Node("k")),
                Id = ObjectType.ReadInt64(r.Node("i")),
                TypeId = ObjectType.ReadString(r.Node("t")),
                Method = (NetworkDeliveryMethods)ObjectType.ReadInt32(r.Node("m")),
                Channel = ObjectType.ReadInt32(r.Node("c")),
                Body = node.GetChild("b"),
            };
        }

        public override string ToString() => $"{Kind} #{Id} {BodyType?.Name ?? TypeId}";
    }

    /// <summary>
    /// The packet layout on a stream: a 4-byte little-endian length, then the message as UTF-8
    /// JSON of its data tree, gzip-compressed and/or AES-encrypted when the connection says so.
    /// </summary>
    public static class PacketCodec
    {
        public const int MaxPacketSize = 64 * 1024 * 1024;

        public static byte[] Encode(NetworkMessage message, bool compressed, AesKey key)
        {
            var data = message.ToDataNode().ToBytes();
            if (compressed)
            {
                using var ms = new MemoryStream();
                using (var gz = new GZipStream(ms, CompressionLevel.Fastest, true))
                    gz.Write(data, 0, data.Length);
                data = ms.ToArray();
            }
            if (key != null)
                data = key.Encrypt(data);
            return data;
        }

        public static NetworkMessage Decode(byte[] data, bool compressed, AesKey key)
        {
            if (key != null)
                data = key.Decrypt(data);
            if (compressed)
            {
                using var input = new GZipStream(new MemoryStream(data), CompressionMode.Decompress);
                using var output = new MemoryStream();
                input.CopyTo(output);
                data = output.ToArray();
            }
            return NetworkMessage.FromDataNode(DataNode.FromBytes(data));
        }

        public static void WriteFrame(Stream stream, byte[] payload)
        {
            var frame = new byte[4 + payload.Length];
            BitConverter.TryWriteBytes(new Span<byte>(frame, 0, 4), payload.Length);
            Buffer.BlockCopy(payload, 0, frame, 4, payload.Length);
            stream.Write(frame, 0, frame.Length);
            stream.Flush();
        }

        /// <summary>
        /// The next frame's payload, or null when the stream ended.
        /// </summary>
        public static byte[] ReadFrame(Stream stream)
        {
            var header = ReadExactly(stream, 4);
            if (header == null)
                return null;
            var length = BitConverter.ToInt32(header, 0);
            if (length < 0 || length > MaxPacketSize)
                throw new IOException("Bad packet length " + length);
            return ReadExactly(stream, length) ?? throw new EndOfStreamException();
        }

        static byte[] ReadExactly(Stream stream, int count)
        {
            var buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0)
                    return read == 0 ? null : throw new EndOfStreamException();
                read += n;
            }
            return buffer;
        }
    }

    /// <summary>
    /// One open TCP connection carrying messages both ways. Received messages and the close are
    /// reported from the connection's reader thread.
    /// </summary>
    public class NetworkConnection : IDisposable
    {
        readonly TcpClient _tcp;
        readonly NetworkStream _stream;
        readonly bool _compressed;
        readonly AesKey _key;
        readonly object _sendLock = new object();
        int _closed;

        public NetworkConnection(TcpClient tcp, bool compressed, AesKey key)
        {
            _tcp = tcp;
            _tcp.NoDelay = true;
            _stream = tcp.GetStream();
            _compressed = compressed;
            _key = key;
            LastReceiveTime = DateTime.UtcNow;
        }

        /// <summary>
        /// Raised on the reader thread for each message.
        /// </summary>
        public event Action<NetworkConnection, NetworkMessage> MessageReceived;

        /// <summary>
        /// Raised once when the connection ends; the flag tells whether this side closed it.
        /// </summary>
        public event Action<NetworkConnection, bool> Closed;

        public DateTime LastReceiveTime { get; private set; }
        public bool IsOpen => _closed == 0;
        public System.Net.EndPoint RemoteEndPoint => _tcp.Client?.RemoteEndPoint;

        public void Start()
        {
            var thread = new Thread(ReadLoop) { IsBackground = true, Name = "NetworkConnection" };
            thread.Start();
        }

        void ReadLoop()
        {
            try
            {
                while (IsOpen)
                {
                    var payload = PacketCodec.ReadFrame(_stream);
                    if (payload == null)
                        break;
                    LastReceiveTime = DateTime.UtcNow;
                    MessageReceived?.Invoke(this, PacketCodec.Decode(payload, _compressed, _key));
                }
            }
            catch (Exception) when (!IsOpen)
            {
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            catch (Exception e)
            {
                // A packet that does not decode ends the connection.
                Console.Error.WriteLine("NetworkConnection: bad packet, closing: " + e.Message);
            }
            Shutdown(false);
        }

        public bool Send(NetworkMessage message)
        {
            if (!IsOpen)
                return false;
            var payload = PacketCodec.Encode(message, _compressed, _key);
            try
            {
                lock (_sendLock)
                    PacketCodec.WriteFrame(_stream, payload);
                return true;
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is SocketException)
            {
                Shutdown(false);
                return false;
            }
        }

        public void Close() => Shutdown(true);

        /// <summary>
        /// Ends the connection as if it had dropped.
        /// </summary>
        public void Abort() => Shutdown(false);

        void Shutdown(bool local)
        {
            if (Interlocked.Exchange(ref _closed, 1) != 0)
                return;
            try { _tcp.Close(); } catch (Exception) { }
            Closed?.Invoke(this, local);
        }

        public void Dispose() => Close();
    }
}
