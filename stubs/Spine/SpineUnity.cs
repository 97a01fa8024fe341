// Stand-in for spine-unity (Spine.Unity): SkeletonDataAsset, SkeletonRenderer/SkeletonAnimation components,
// inspector attributes and the attachment helpers. The animation state advances on the player loop; nothing is drawn.
using System;
using UnityEngine;

namespace Spine.Unity
{
    public class AtlasAssetBase : ScriptableObject
    {
        public Material PrimaryMaterial { get; set; } = new Material((Shader)null) { name = "SpineMaterial" };
    }
    public class SpineAtlasAsset : AtlasAssetBase { }

    public class SkeletonDataAsset : ScriptableObject
    {
        public AtlasAssetBase[] atlasAssets = { CreateInstance<SpineAtlasAsset>() };
        SkeletonData data;
        /// <summary>The skeleton data: empty (with an empty "default" skin) unless set with SetSkeletonData.</summary>
        public SkeletonData GetSkeletonData(bool quiet) => data ??= new SkeletonData { Name = name, DefaultSkin = new Skin("default") };
        /// <summary>
        /// A new AnimationStateData is built on every call, so mix durations set on one are not
        /// seen by the next; spine-unity keeps and returns one cached instance per asset.
        /// </summary>
        public AnimationStateData GetAnimationStateData() => new AnimationStateData(GetSkeletonData(true));
    }

    public interface ISkeletonComponent { }
    public interface IAnimationStateComponent { }
    public interface ISkeletonAnimation { }

    public class SkeletonRenderer : MonoBehaviour, ISkeletonComponent
    {
        public SkeletonDataAsset skeletonDataAsset;
        public string initialSkinName = "";
        [NonSerialized] public bool valid;
        [NonSerialized] public Skeleton skeleton;
        public delegate void SkeletonRendererDelegate(SkeletonRenderer skeletonRenderer);
        public event SkeletonRendererDelegate OnRebuild;
        public event SkeletonRendererDelegate OnMeshAndMaterialsUpdated;

        public SkeletonDataAsset SkeletonDataAsset { get => skeletonDataAsset ??= CreateAsset(); set => skeletonDataAsset = value; }
        static SkeletonDataAsset CreateAsset() { var a = ScriptableObject.CreateInstance<SkeletonDataAsset>(); a.name = "SkeletonData"; return a; }
        public Skeleton Skeleton { get { if (skeleton == null) Initialize(false); return skeleton; } set => skeleton = value; }

        public virtual void Initialize(bool overwrite, bool quiet = false)
        {
            if (valid && !overwrite) return;
            skeleton = new Skeleton(SkeletonDataAsset.GetSkeletonData(true));
            if (!string.IsNullOrEmpty(initialSkinName) && initialSkinName != "default") { var s = skeleton.Data.FindSkin(initialSkinName); if (s != null) skeleton.SetSkin(s); }
            valid = true;
            OnRebuild?.Invoke(this);
        }
        public virtual void LateUpdate() { OnMeshAndMaterialsUpdated?.Invoke(this); }
        public void Awake() { Initialize(false); }
    }

    public class SkeletonAnimation : SkeletonRenderer, IAnimationStateComponent, ISkeletonAnimation
    {
        [NonSerialized] public AnimationState state;
        [SerializeField] protected string _animationName;
        public bool loop;
        public float timeScale = 1;
        public delegate void UpdateBonesDelegate(ISkeletonAnimation animated);
        public event UpdateBonesDelegate UpdateLocal, UpdateWorld, UpdateComplete;

        public AnimationState AnimationState { get { if (state == null) Initialize(false); return state; } }
        public string AnimationName
        {
            get => AnimationState.GetCurrent(0)?.Animation?.Name ?? _animationName;
            // Setting the same name again restarts track 0 here, whereas spine-unity leaves a
            // running animation alone when both the name and the loop flag already match.
            set { _animationName = value; if (string.IsNullOrEmpty(value)) AnimationState.ClearTrack(0); else AnimationState.SetAnimation(0, value, loop); }
        }
        public override void Initialize(bool overwrite, bool quiet = false)
        {
            if (valid && !overwrite) return;
            base.Initialize(overwrite, quiet);
            state = new AnimationState(SkeletonDataAsset.GetAnimationStateData());
            if (!string.IsNullOrEmpty(_animationName)) state.SetAnimation(0, _animationName, loop);
        }
        public void Update() => Update(Time.deltaTime);
        public void Update(float deltaTime)
        {
            if (!valid || state == null) return;
            // Only the animation state advances. Spine-unity applies the state to the skeleton and
            // updates world transforms between the UpdateLocal and UpdateWorld callbacks, but here
            // the bones are never posed, so these callbacks see an unchanged skeleton.
            state.Update(deltaTime * timeScale);
            UpdateLocal?.Invoke(this); UpdateWorld?.Invoke(this); UpdateComplete?.Invoke(this);
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SpineAttributeBase : PropertyAttribute { }
    public sealed class SpineSkin : SpineAttributeBase { public SpineSkin(string startsWith = "", string dataField = "", bool includeNone = true, bool fallbackToTextField = false, bool defaultAsEmptyString = false) { } }
}

namespace Spine.Unity.AttachmentTools
{
    public static class AttachmentCloneExtensions
    {
        /// <summary>A copy of the attachment (the sprite and material are not used: nothing is drawn).</summary>
        public static Attachment GetRemappedClone(this Attachment o, Sprite sprite, Material sourceMaterial, bool premultiplyAlpha = true, bool cloneMeshAsLinked = true, bool useOriginalRegionSize = false, bool pivotShiftsMeshUVCoords = true, bool useOriginalRegionScale = false)
            => o?.Copy();
    }

    public static class AtlasUtilities
    {
        /// <summary>A skin holding the same attachments (no atlas is packed); outputs blank material and texture.</summary>
        public static Skin GetRepackedSkin(this Skin o, string newName, Material materialPropertySource, out Material outputMaterial, out Texture2D outputTexture, int maxAtlasSize = 1024, int padding = 2, TextureFormat textureFormat = TextureFormat.RGBA32, bool mipmaps = false, bool useOriginalNonrenderables = true, bool clearCache = false)
        {
            var s = new Skin(newName); s.AddSkin(o);
            outputMaterial = new Material(materialPropertySource); outputTexture = new Texture2D(4, 4);
            return s;
        }
    }
}
