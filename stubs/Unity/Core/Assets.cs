// Stand-in for Unity's asset types: ScriptableObject, TextAsset, and blank placeholders for Sprite, Texture2D, AudioClip, Material, Shader, AnimationClip.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        internal static readonly List<ScriptableObject> Live = new List<ScriptableObject>();

        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = "";
            Live.Add(so);
            Messages.CallOn(so, "Awake");
            Messages.CallOn(so, "OnEnable");
            return so;
        }
        public static ScriptableObject CreateInstance(string className)
        {
            var t = TypeIndex.FindByName(className, typeof(ScriptableObject));
            return t == null ? null : CreateInstance(t);
        }
        internal override void OnObjectDestroyed() { Messages.CallOn(this, "OnDisable"); Messages.CallOn(this, "OnDestroy"); Live.Remove(this); }
    }

    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset() : this("") { }
        public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(string name, byte[] bytes) { this.name = name; data = bytes ?? Array.Empty<byte>(); }
        public string text
        {
            get
            {
                int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(data, skip, data.Length - skip);
            }
        }
        public byte[] bytes => data;
        public override string ToString() => text;
    }

    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12 }

    public class Texture : Object
    {
        public virtual int width { get; set; } = 4;
        public virtual int height { get; set; } = 4;
    }

    public class Texture2D : Texture
    {
        Color[] pixels;
        /// <summary>
        /// Only a pixel array is allocated and no format or mip chain is kept, whereas Unity's
        /// constructor makes an RGBA32 texture with mipmaps.
        /// </summary>
        public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }
    }

    public class RenderTexture : Texture
    {
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100f;
        public Bounds bounds => new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0));
        /// <summary>A blank placeholder sprite with the given name (how this stand-in answers any sprite load).</summary>
        public static Sprite Blank(string name) => new Sprite { texture = new Texture2D(4, 4) { name = name }, rect = new Rect(0, 0, 4, 4), pivot = new Vector2(2, 2), name = name };
    }

    public sealed class AudioClip : Object
    {
        public float length { get; set; }
        public int samples { get; set; }
        public int channels { get; set; } = 1;
        public int frequency { get; set; } = 44100;
        /// <summary>
        /// The stream argument is ignored here, unlike Unity, where it makes a streamed clip;
        /// length is lengthSamples / frequency, so 88200 samples at 44100 Hz give 2 seconds.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, length = (float)lengthSamples / frequency };
    }

    /// <summary>
    /// Empty here, so members of Unity's Shader such as Shader.Find are absent.
    /// </summary>
    public sealed class Shader : Object
    {
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Shader shader { get; set; }
        public Material(Shader shader) { this.shader = shader; name = shader?.name ?? ""; }
        public Material(Material source) { shader = source.shader; name = source.name; foreach (var kv in source.props) props[kv.Key] = kv.Value; }
    }

    public class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }
    }

    public sealed class Mesh : Object
    {
    }
}
