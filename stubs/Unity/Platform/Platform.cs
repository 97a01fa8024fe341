// Stand-in for Unity's Android bridge (AndroidJavaObject/AndroidJavaClass), UnityEngine.Networking.UnityWebRequest, 2D physics
// colliders and the URP 2D light. There is no Android runtime: Java calls log "not available" and return defaults (no fake results).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string className;
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }
        static void Log(string cls, string what) => Debug.LogWarning($"[Android] not available in the stand-in player: {cls}.{what}");
        public void Call(string methodName, params object[] args) => Log(className, methodName);
        public T Call<T>(string methodName, params object[] args) { Log(className, methodName); return default; }
        /// <summary>An object field: a stand-in object whose calls log in turn; other types give default.</summary>
        public T GetStatic<T>(string fieldName) => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + fieldName) : default;
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    // ---- 2D physics (no forces or contacts: only trigger enter/exit between box and circle colliders) ----
    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        /// <summary>
        /// Unlike Unity, where bounds is the world-space box around the collider's shape, this
        /// always has zero size, centred on the transform position plus offset.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position + (Vector3)offset, Vector3.zero);
        public virtual bool OverlapPoint(Vector2 point) => false;
        /// <summary>Half the width and height of the box round the shape (none for a polygon: it takes no part in triggers).</summary>
        internal virtual Vector2 HalfSize => Vector2.zero;

        static readonly List<Collider2D> all = new List<Collider2D>();
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        internal override void OnAdded() => all.Add(this);

        /// <summary>
        /// The physics step after FixedUpdate: two active colliders, at least one a trigger and one on a Rigidbody2D, whose boxes
        /// have come to overlap get OnTriggerEnter2D (each object with the other's collider), and OnTriggerExit2D once they no
        /// longer do or one of them is gone or disabled.
        /// </summary>
        internal static void Step()
        {
            all.RemoveAll(c => !IsAlive(c));
            var live = all.Where(c => c.isActiveAndEnabled && c.HalfSize != Vector2.zero).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            foreach (var a in live)
                foreach (var b in live)
                {
                    if (a.GetInstanceID() >= b.GetInstanceID() || !(a.isTrigger || b.isTrigger) || (a.GetComponentInParent<Rigidbody2D>() == null && b.GetComponentInParent<Rigidbody2D>() == null)) continue;
                    // Only position and offset are used, so the trigger test ignores the
                    // transform's rotation and scale, which Unity applies to a collider's shape.
                    Vector2 d = (a.transform.position + (Vector3)a.offset) - (b.transform.position + (Vector3)b.offset), reach = a.HalfSize + b.HalfSize;
                    if (Mathf.Abs(d.x) < reach.x && Mathf.Abs(d.y) < reach.y) now.Add((a, b));
                }
            foreach (var (a, b) in now.Where(p => !touching.Contains(p)).ToList()) Send("OnTriggerEnter2D", a, b);
            foreach (var (a, b) in touching.Where(p => !now.Contains(p)).ToList()) Send("OnTriggerExit2D", a, b);
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Send(string message, Collider2D a, Collider2D b)
        {
            if (IsAlive(a) && IsAlive(b)) a.SendMessage(message, b, SendMessageOptions.DontRequireReceiver);
            if (IsAlive(a) && IsAlive(b)) b.SendMessage(message, a, SendMessageOptions.DontRequireReceiver);
        }
    }
    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        internal override Vector2 HalfSize => size / 2;
        public override bool OverlapPoint(Vector2 p) { var c = (Vector2)transform.position + offset; return Mathf.Abs(p.x - c.x) <= size.x / 2 && Mathf.Abs(p.y - c.y) <= size.y / 2; }
    }
    public sealed class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
        /// <summary>
        /// Triggers here treat a circle as the square that encloses it. Two circles whose square
        /// corners touch, such as radius 0.5 each with centres offset by (0.9, 0.9), register an
        /// overlap that Unity's circle test would not.
        /// </summary>
        internal override Vector2 HalfSize => new Vector2(radius, radius);
        public override bool OverlapPoint(Vector2 p) => (p - ((Vector2)transform.position + offset)).magnitude <= radius;
    }
    public sealed class PolygonCollider2D : Collider2D
    {
        public Vector2[] points { get; set; } = Array.Empty<Vector2>();
        /// <summary>
        /// The index is ignored and the collider's own points array is returned, not a copy. Every
        /// index gives the same single path, and writing into the result changes the collider.
        /// Unity keeps a separate path for each index.
        /// </summary>
        public Vector2[] GetPath(int index) => points;
        public void SetPath(int index, Vector2[] path) => points = path;
        /// <summary>Point-in-polygon test in the collider's local space.</summary>
        public override bool OverlapPoint(Vector2 point)
        {
            var p = (Vector2)transform.InverseTransformPoint(point) - offset;
            bool inside = false;
            for (int i = 0, j = points.Length - 1; i < points.Length; j = i++)
                if ((points[i].y > p.y) != (points[j].y > p.y) && p.x < (points[j].x - points[i].x) * (p.y - points[i].y) / (points[j].y - points[i].y) + points[i].x) inside = !inside;
            return inside;
        }
    }
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }
    public sealed class Rigidbody2D : Component
    {
        public RigidbodyType2D bodyType { get; set; }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        internal byte[] bytes;
        public byte[] data => bytes;
        public string text => bytes == null ? null : System.Text.Encoding.UTF8.GetString(bytes);
        public bool isDone { get; internal set; }
        public void Dispose() { }
    }
    public class DownloadHandlerBuffer : DownloadHandler { }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    /// <summary>GET only: file:// URLs read the file, http(s) URLs are fetched; completion is seen on a later frame.</summary>
    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }
        public string url { get; set; }
        public DownloadHandler downloadHandler { get; set; } = new DownloadHandlerBuffer();
        public string error { get; private set; }
        public long responseCode { get; private set; }
        public bool isDone { get; private set; }
        /// <summary>
        /// This jumps from 0 straight to 1 when the request finishes. Unity reports fractional
        /// progress while data arrives.
        /// </summary>
        public float downloadProgress => isDone ? 1f : 0f;
        public Result result { get; private set; } = Result.InProgress;
        public int timeout { get; set; }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest { url = uri };

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation { webRequest = this };
            Task.Run(async () =>
            {
                try
                {
                    if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                    {
                        var path = new Uri(url.Replace("file:///", "file:///").Replace('\\', '/')).LocalPath;
                        if (!File.Exists(path)) { Fail(Result.ConnectionError, $"Cannot connect to destination host: {path} not found", 0); }
                        else { downloadHandler.bytes = File.ReadAllBytes(path); responseCode = 200; result = Result.Success; }
                    }
                    else
                    {
                        using var http = new HttpClient();
                        if (timeout > 0) http.Timeout = TimeSpan.FromSeconds(timeout);
                        var resp = await http.GetAsync(url.Contains("://") ? url : "http://" + url);
                        responseCode = (long)resp.StatusCode;
                        downloadHandler.bytes = await resp.Content.ReadAsByteArrayAsync();
                        if (resp.IsSuccessStatusCode) result = Result.Success; else Fail(Result.ProtocolError, $"HTTP/1.1 {(int)resp.StatusCode} {resp.ReasonPhrase}", responseCode);
                    }
                }
                catch (Exception e) { Fail(Result.ConnectionError, e.Message, 0); }
                Engine.Post(() => { isDone = true; downloadHandler.isDone = true; op.Complete(); });
            });
            return op;
        }
        void Fail(Result r, string message, long code) { result = r; error = message; responseCode = code; }
        public void Dispose() { }
    }
}

namespace UnityEngine.Experimental.Rendering.Universal
{
    /// <summary>URP 2D light: values only.</summary>
    public class Light2D : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1;
        public float pointLightInnerRadius { get; set; }
        public float pointLightOuterRadius { get; set; } = 1;
    }
}
