// Stand-in for Unity's Android bridge (AndroidJavaObject/AndroidJavaClass), UnityEngine.Networking.UnityWebRequest, 2D physics
// colliders and the URP 2D light. There is no Android runtime: Java calls log "not available" and return defaults (no fake results).
using System;
using System.IO;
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
        public void CallStatic(string methodName, params object[] args) => Log(className, methodName);
        public T CallStatic<T>(string methodName, params object[] args) { Log(className, methodName); return default; }
        /// <summary>An object field: a stand-in object whose calls log in turn; other types give default.</summary>
        public T Get<T>(string fieldName) => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + fieldName) : default;
        public T GetStatic<T>(string fieldName) => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + fieldName) : default;
        public void Set<T>(string fieldName, T val) => Log(className, fieldName);
        public void SetStatic<T>(string fieldName, T val) => Log(className, fieldName);
        public IntPtr GetRawObject() => IntPtr.Zero;
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public class AndroidJavaProxy
    {
        public readonly string javaInterface;
        public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }
    }

    // ---- 2D physics (no simulation: triggers never fire by themselves) ----
    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        public Bounds bounds => new Bounds(transform.position + (Vector3)offset, Vector3.zero);
        public virtual bool OverlapPoint(Vector2 point) => false;
    }
    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        public override bool OverlapPoint(Vector2 p) { var c = (Vector2)transform.position + offset; return Mathf.Abs(p.x - c.x) <= size.x / 2 && Mathf.Abs(p.y - c.y) <= size.y / 2; }
    }
    public sealed class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
        public override bool OverlapPoint(Vector2 p) => (p - ((Vector2)transform.position + offset)).magnitude <= radius;
    }
    public sealed class PolygonCollider2D : Collider2D
    {
        public Vector2[] points { get; set; } = Array.Empty<Vector2>();
        public int pathCount => 1;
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
        public Vector2 velocity { get; set; }
        public float gravityScale { get; set; } = 1;
        public bool simulated { get; set; } = true;
        public Vector2 position { get => transform.position; set => transform.position = value; }
        public void MovePosition(Vector2 p) => transform.position = p;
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
        public string method { get; set; } = "GET";
        public DownloadHandler downloadHandler { get; set; } = new DownloadHandlerBuffer();
        public string error { get; private set; }
        public long responseCode { get; private set; }
        public bool isDone { get; private set; }
        public float downloadProgress => isDone ? 1f : 0f;
        public ulong downloadedBytes => (ulong)(downloadHandler?.data?.Length ?? 0);
        public Result result { get; private set; } = Result.InProgress;
        public bool isNetworkError => result == Result.ConnectionError;
        public bool isHttpError => result == Result.ProtocolError;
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
        public void Abort() { }
        public void Dispose() { }
    }
}

namespace UnityEngine.Experimental.Rendering.Universal
{
    /// <summary>URP 2D light: values only.</summary>
    public class Light2D : Behaviour
    {
        public enum LightType { Parametric, Freeform, Sprite, Point, Global }
        public LightType lightType { get; set; } = LightType.Point;
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1;
        public float pointLightInnerRadius { get; set; }
        public float pointLightOuterRadius { get; set; } = 1;
        public float pointLightInnerAngle { get; set; } = 360;
        public float pointLightOuterAngle { get; set; } = 360;
        public float falloffIntensity { get; set; } = 0.5f;
        public float volumeOpacity { get; set; }
    }
}
