// Stand-in for Unity's rendering components: Canvas, CanvasGroup, CanvasRenderer, Camera, Renderer/SpriteRenderer/MeshRenderer.
// Nothing is drawn; they hold the values the game sets and reads.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        public bool isRootCanvas => rootCanvas == this;
        public Canvas rootCanvas
        {
            get
            {
                Canvas top = this;
                // Looking up does not add: GetComponent would take a Canvas to be on a prefab object.
                for (var t = transform.parent; t != null; t = t.parent) { var c = t.GetComponents<Canvas>().FirstOrDefault(); if (c != null) top = c; }
                return top;
            }
        }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }

    public sealed class CanvasRenderer : Component
    {
        Color color = Color.white;
        public void SetAlpha(float a) => color.a = a;
    }

    public sealed class Camera : Behaviour
    {
        static readonly List<Camera> cameras = new List<Camera>();
        internal override void OnAdded() { cameras.Add(this); }
        internal override void OnObjectDestroyed() { cameras.Remove(this); }
        /// <summary>The first enabled camera tagged MainCamera (tag the camera's object "MainCamera").</summary>
        public static Camera main { get { foreach (var c in cameras) if (c && c.isActiveAndEnabledOrAsset() && c.CompareTag("MainCamera")) return c; return null; } }
        public static Camera current => main;
        bool isActiveAndEnabledOrAsset() => enabled && gameObject.LiveInHierarchy;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float depth { get; set; }
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        /// <summary>
        /// Both sizes ignore rect, whereas Unity scales the screen size by the camera's viewport
        /// rect.
        /// </summary>
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;

        /// <summary>
        /// A perspective camera is mapped as if every point were 10 units away, whereas Unity's
        /// projection depends on each point's depth.
        /// </summary>
        float UnitsPerPixel => orthographic ? 2f * orthographicSize / pixelHeight : 2f * MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2f) * 10f / pixelHeight;
        /// <summary>Orthographic-style mapping around the camera position (perspective treated as if at distance 10).</summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var local = transform.InverseTransformPoint(p);
            return new Vector3(local.x / UnitsPerPixel + pixelWidth / 2f, local.y / UnitsPerPixel + pixelHeight / 2f, local.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 s) =>
            transform.TransformPoint(new Vector3((s.x - pixelWidth / 2f) * UnitsPerPixel, (s.y - pixelHeight / 2f) * UnitsPerPixel, s.z));
        public Vector3 WorldToViewportPoint(Vector3 p) { var s = WorldToScreenPoint(p); return new Vector3(s.x / pixelWidth, s.y / pixelHeight, s.z); }
        /// <summary>
        /// Draws nothing, whereas Unity renders the camera's view here.
        /// </summary>
        public void Render() { }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; }
        public Material[] materials { get; set; } = Array.Empty<Material>();
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        /// <summary>
        /// A zero-size box at the position, whereas Unity returns the world bounds of what the
        /// renderer draws.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public Vector2 size { get; set; } = Vector2.one;
    }

    public sealed class MeshRenderer : Renderer { }
}
