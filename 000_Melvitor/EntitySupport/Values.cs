using System;

namespace Melvitor
{
    /// <summary>
    /// Three floats, e.g. a position or a direction.
    /// </summary>
    public struct XyzValue : IEquatable<XyzValue>
    {
        public float X;
        public float Y;
        public float Z;

        public XyzValue(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public bool Equals(XyzValue other) => X == other.X && Y == other.Y && Z == other.Z;

        public override bool Equals(object obj) => obj is XyzValue other && Equals(other);

        public override int GetHashCode() => HashCode.Combine(X, Y, Z);

        public override string ToString() => $"({X}, {Y}, {Z})";
    }

    /// <summary>
    /// A remote peer's UTC clock estimated from one reading of it and the round trip it took: the
    /// reading is taken to be half a round trip old when it arrives.
    /// </summary>
    public class RemoteUtcDateTime
    {
        TimeSpan _offset;

        /// <summary>
        /// The remote peer's current UTC time; the local UTC time until a reading arrives.
        /// </summary>
        public DateTime RemoteNow => DateTime.UtcNow + _offset;

        /// <summary>
        /// Takes a reading of the remote clock: remoteNow was read there half of pingPong ago.
        /// </summary>
        public void UpdateRemoteNow(DateTime remoteNow, TimeSpan pingPong)
        {
            _offset = remoteNow.ToUniversalTime() + TimeSpan.FromTicks(pingPong.Ticks / 2) - DateTime.UtcNow;
        }
    }
}

namespace Melvitor.Synchonizing
{
    /// <summary>
    /// Names the asset type library that a class's definitions (assets) belong to.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = true)]
    public sealed class AssetDefinitionTypeAttribute : Attribute
    {
        public AssetDefinitionTypeAttribute(string typeLibrary)
        {
            TypeLibrary = typeLibrary;
        }

        public string TypeLibrary { get; }
    }
}
