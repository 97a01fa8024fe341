// Stand-in for the Spine runtime (namespace Spine): skeleton data, skins, slots, attachments and the animation state.
// Plain holders: no skeleton data is loaded (assets are not in the repo), animations "play" by firing their events at once.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Spine
{
    public class ExposedList<T> : List<T>
    {
        public ExposedList() { }
    }

    public abstract class Attachment
    {
        public string Name { get; set; }
        public abstract Attachment Copy();
        public override string ToString() => Name;
    }

    public class SlotData
    {
        /// <summary>
        /// No constructor sets these, so Index is always 0 and Name and BoneData are always null,
        /// unlike Spine's SlotData, which takes all three when built.
        /// </summary>
        public int Index { get; }
        public string Name { get; }
        public BoneData BoneData { get; }
        public string AttachmentName { get; set; }
    }
    public class BoneData
    {
    }
    public class Bone
    {
        public Bone(BoneData data, Skeleton skeleton, Bone parent) { Data = data; Skeleton = skeleton; Parent = parent; }
        public BoneData Data { get; }
        public Skeleton Skeleton { get; }
        public Bone Parent { get; }
        public float X { get; set; }
        public float Y { get; set; }
        public float Rotation { get; set; }
        public float ScaleX { get; set; } = 1;
        public float ScaleY { get; set; } = 1;
        /// <summary>
        /// Resets to zero and unit scale rather than to the setup values held in BoneData, as Spine
        /// does; this stub's BoneData holds none.
        /// </summary>
        public void SetToSetupPose() { X = Y = Rotation = 0; ScaleX = ScaleY = 1; }
    }

    public class Slot
    {
        public Slot(SlotData data, Bone bone) { Data = data; Bone = bone; }
        public SlotData Data { get; }
        public Bone Bone { get; }
        public Attachment Attachment { get; set; }
        public float R { get; set; } = 1;
        public float G { get; set; } = 1;
        public float B { get; set; } = 1;
        public float A { get; set; } = 1;
        /// <summary>
        /// Only resets the color to white; Spine also takes the setup color and the setup
        /// attachment from SlotData.
        /// </summary>
        public void SetToSetupPose() { R = G = B = A = 1; }
        public override string ToString() => Data.Name;
    }

    public class Skin
    {
        readonly Dictionary<(int slot, string name), Attachment> attachments = new Dictionary<(int, string), Attachment>();
        public Skin(string name) { Name = name ?? throw new ArgumentNullException(nameof(name)); }
        public string Name { get; }
        public void SetAttachment(int slotIndex, string name, Attachment attachment) { if (attachment != null) attachments[(slotIndex, name)] = attachment; }
        public Attachment GetAttachment(int slotIndex, string name) => attachments.TryGetValue((slotIndex, name), out var a) ? a : null;
        public void AddSkin(Skin skin) { if (skin != null) foreach (var kv in skin.attachments) attachments[kv.Key] = kv.Value; }
        public void Clear() => attachments.Clear();
        public override string ToString() => Name;
    }

    public class Animation
    {
        public Animation(string name, float duration) { Name = name; Duration = duration; }
        public string Name { get; }
        public float Duration { get; set; }
        public override string ToString() => Name;
    }

    /// <summary>Skeleton data: empty unless a start program adds slots, skins and animations (the .json/.skel assets are not in the repo).</summary>
    public class SkeletonData
    {
        public string Name { get; set; } = "";
        public ExposedList<SlotData> Slots { get; } = new ExposedList<SlotData>();
        public ExposedList<BoneData> Bones { get; } = new ExposedList<BoneData>();
        public ExposedList<Skin> Skins { get; } = new ExposedList<Skin>();
        public ExposedList<Animation> Animations { get; } = new ExposedList<Animation>();
        public Skin DefaultSkin { get; set; }
        public SlotData FindSlot(string slotName) => Slots.FirstOrDefault(s => s.Name == slotName);
        public Skin FindSkin(string skinName) => skinName == "default" && DefaultSkin != null ? DefaultSkin : Skins.FirstOrDefault(s => s.Name == skinName);
        public Animation FindAnimation(string animationName) => Animations.FirstOrDefault(a => a.Name == animationName);
    }

    public class Skeleton
    {
        public Skeleton(SkeletonData data)
        {
            Data = data;
            // Every bone gets a null parent, so no hierarchy is built, while Spine links each bone
            // to its parent bone.
            foreach (var b in data.Bones) Bones.Add(new Bone(b, this, null));
            foreach (var s in data.Slots) Slots.Add(new Slot(s, Bones.FirstOrDefault(b => b.Data == s.BoneData)));
            Skin = data.DefaultSkin;
        }
        public SkeletonData Data { get; }
        public ExposedList<Bone> Bones { get; } = new ExposedList<Bone>();
        public ExposedList<Slot> Slots { get; } = new ExposedList<Slot>();
        public Skin Skin { get; set; }
        /// <summary>
        /// Only stores the skin; Spine's SetSkin also updates the slots' attachments from the new
        /// skin.
        /// </summary>
        public void SetSkin(Skin newSkin) { Skin = newSkin; }
        public void SetSlotsToSetupPose() { foreach (var s in Slots) { s.SetToSetupPose(); s.Attachment = s.Data.AttachmentName == null ? null : GetAttachment(s.Data.Index, s.Data.AttachmentName); } }
        public void SetBonesToSetupPose() { foreach (var b in Bones) b.SetToSetupPose(); }
        public void SetToSetupPose() { SetBonesToSetupPose(); SetSlotsToSetupPose(); }
        public Attachment GetAttachment(int slotIndex, string attachmentName) => Skin?.GetAttachment(slotIndex, attachmentName) ?? Data.DefaultSkin?.GetAttachment(slotIndex, attachmentName);
    }

    public class AnimationStateData
    {
        public AnimationStateData(SkeletonData skeletonData) { SkeletonData = skeletonData; }
        public SkeletonData SkeletonData { get; }
    }

    public class TrackEntry
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);
        public event TrackEntryDelegate Start, Interrupt, End, Dispose, Complete;
        public Animation Animation { get; internal set; }
        public int TrackIndex { get; internal set; }
        public bool Loop { get; set; }
        public float Delay { get; set; }
        public float TrackTime { get; set; }
        public float AnimationEnd { get; set; }
        public float TimeScale { get; set; } = 1;
        internal void FireStart() { Start?.Invoke(this); }
        internal void FireComplete() { Complete?.Invoke(this); }
        internal void FireEnd() { End?.Invoke(this); Dispose?.Invoke(this); }
        internal void FireInterrupt() { Interrupt?.Invoke(this); }
        public override string ToString() => Animation?.Name ?? "<none>";
    }

    /// <summary>Animation state stand-in: a track plays its animation over its duration (advanced by Update), then fires Complete
    /// (and End when not looping). An animation name unknown to the data plays with duration 0.</summary>
    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);
        public event TrackEntryDelegate Start, Interrupt, End, Dispose, Complete;
        readonly List<TrackEntry> tracks = new List<TrackEntry>();
        readonly List<List<TrackEntry>> queues = new List<List<TrackEntry>>();
        public AnimationState(AnimationStateData data) { Data = data; }
        public AnimationStateData Data { get; }
        public float TimeScale { get; set; } = 1;

        TrackEntry Make(int track, string name, bool loop)
        {
            var anim = Data?.SkeletonData?.FindAnimation(name) ?? new Animation(name, 0);
            return new TrackEntry { Animation = anim, TrackIndex = track, Loop = loop, AnimationEnd = anim.Duration };
        }
        void Ensure(int track) { while (tracks.Count <= track) { tracks.Add(null); queues.Add(new List<TrackEntry>()); } }

        /// <summary>
        /// An unknown name gives a zero-length animation here, where Spine's SetAnimation throws
        /// ArgumentException.
        /// </summary>
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop) => SetAnimation(trackIndex, Make(trackIndex, animationName, loop).Animation, loop);
        public TrackEntry SetAnimation(int trackIndex, Animation animation, bool loop)
        {
            Ensure(trackIndex);
            var old = tracks[trackIndex];
            if (old != null) { old.FireInterrupt(); Interrupt?.Invoke(old); old.FireEnd(); End?.Invoke(old); }
            queues[trackIndex].Clear();
            var e = new TrackEntry { Animation = animation, TrackIndex = trackIndex, Loop = loop, AnimationEnd = animation?.Duration ?? 0 };
            tracks[trackIndex] = e;
            e.FireStart(); Start?.Invoke(e);
            return e;
        }
        public TrackEntry GetCurrent(int trackIndex) => trackIndex < tracks.Count ? tracks[trackIndex] : null;
        public void ClearTrack(int trackIndex)
        {
            if (trackIndex >= tracks.Count) return;
            var e = tracks[trackIndex]; tracks[trackIndex] = null; queues[trackIndex].Clear();
            if (e != null) { e.FireEnd(); End?.Invoke(e); Dispose?.Invoke(e); }
        }
        public void Update(float delta)
        {
            for (int i = 0; i < tracks.Count; i++)
            {
                var e = tracks[i];
                if (e == null) continue;
                float before = e.TrackTime;
                e.TrackTime += delta * TimeScale * e.TimeScale;
                float dur = e.AnimationEnd;
                bool crossed = dur <= 0 ? before == 0 && e.TrackTime > 0 : (int)(e.TrackTime / dur) > (int)(before / dur);
                if (crossed) { e.FireComplete(); Complete?.Invoke(e); }
                if (queues[i].Count > 0 && e.TrackTime >= Math.Max(dur, 0) + queues[i][0].Delay)
                {
                    var next = queues[i][0]; queues[i].RemoveAt(0);
                    e.FireEnd(); End?.Invoke(e);
                    tracks[i] = next; next.FireStart(); Start?.Invoke(next);
                }
            }
        }
        /// <summary>
        /// Always returns true and changes nothing, where Spine's Apply poses the skeleton's bones
        /// and slots from the current animations.
        /// </summary>
        public bool Apply(Skeleton skeleton) => true;
    }
}
