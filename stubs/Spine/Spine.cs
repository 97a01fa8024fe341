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
        public ExposedList(IEnumerable<T> items) : base(items) { }
        public T[] Items => ToArray();
    }

    public abstract class Attachment
    {
        public string Name { get; set; }
        protected Attachment(string name) { Name = name; }
        public abstract Attachment Copy();
        public override string ToString() => Name;
    }
    public class RegionAttachment : Attachment
    {
        public RegionAttachment(string name) : base(name) { }
        public string Path { get; set; }
        public object RendererObject { get; set; }
        public float X, Y, Rotation, ScaleX = 1, ScaleY = 1, Width, Height;
        public override Attachment Copy() => (Attachment)MemberwiseClone();
    }
    public class MeshAttachment : Attachment
    {
        public MeshAttachment(string name) : base(name) { }
        public string Path { get; set; }
        public object RendererObject { get; set; }
        public override Attachment Copy() => (Attachment)MemberwiseClone();
    }

    public class SlotData
    {
        public SlotData(int index, string name, BoneData boneData) { Index = index; Name = name; BoneData = boneData; }
        public int Index { get; }
        public string Name { get; }
        public BoneData BoneData { get; }
        public string AttachmentName { get; set; }
    }
    public class BoneData
    {
        public BoneData(int index, string name, BoneData parent) { Index = index; Name = name; Parent = parent; }
        public int Index { get; }
        public string Name { get; }
        public BoneData Parent { get; }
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
        public float WorldX => X;
        public float WorldY => Y;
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
        public void SetToSetupPose() { R = G = B = A = 1; }
        public override string ToString() => Data.Name;
    }

    public class Skin
    {
        readonly Dictionary<(int slot, string name), Attachment> attachments = new Dictionary<(int, string), Attachment>();
        public Skin(string name) { Name = name ?? throw new ArgumentNullException(nameof(name)); }
        public string Name { get; }
        public ICollection<SkinEntry> Attachments => attachments.Select(kv => new SkinEntry(kv.Key.slot, kv.Key.name, kv.Value)).ToList();
        public void SetAttachment(int slotIndex, string name, Attachment attachment) { if (attachment != null) attachments[(slotIndex, name)] = attachment; }
        public Attachment GetAttachment(int slotIndex, string name) => attachments.TryGetValue((slotIndex, name), out var a) ? a : null;
        public void RemoveAttachment(int slotIndex, string name) => attachments.Remove((slotIndex, name));
        public void AddSkin(Skin skin) { if (skin != null) foreach (var kv in skin.attachments) attachments[kv.Key] = kv.Value; }
        public void CopySkin(Skin skin) { if (skin != null) foreach (var kv in skin.attachments) attachments[kv.Key] = kv.Value.Copy(); }
        public void Clear() => attachments.Clear();
        public List<SkinEntry> GetAttachments(int slotIndex) => Attachments.Where(e => e.SlotIndex == slotIndex).ToList();
        public override string ToString() => Name;
        public struct SkinEntry
        {
            public SkinEntry(int slotIndex, string name, Attachment attachment) { SlotIndex = slotIndex; Name = name; Attachment = attachment; }
            public int SlotIndex { get; }
            public string Name { get; }
            public Attachment Attachment { get; }
        }
    }

    public class Animation
    {
        public Animation(string name, float duration) { Name = name; Duration = duration; }
        public string Name { get; }
        public float Duration { get; set; }
        public override string ToString() => Name;
    }

    public class EventData { public EventData(string name) { Name = name; } public string Name { get; } public int Int { get; set; } public float Float { get; set; } public string String { get; set; } }
    public class Event { public Event(float time, EventData data) { Time = time; Data = data; } public EventData Data { get; } public float Time { get; } public int Int { get; set; } public float Float { get; set; } public string String { get; set; } }

    /// <summary>Skeleton data: empty unless a start program adds slots, skins and animations (the .json/.skel assets are not in the repo).</summary>
    public class SkeletonData
    {
        public string Name { get; set; } = "";
        public ExposedList<SlotData> Slots { get; } = new ExposedList<SlotData>();
        public ExposedList<BoneData> Bones { get; } = new ExposedList<BoneData>();
        public ExposedList<Skin> Skins { get; } = new ExposedList<Skin>();
        public ExposedList<Animation> Animations { get; } = new ExposedList<Animation>();
        public ExposedList<EventData> Events { get; } = new ExposedList<EventData>();
        public Skin DefaultSkin { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public SlotData FindSlot(string slotName) => Slots.FirstOrDefault(s => s.Name == slotName);
        public int FindSlotIndex(string slotName) => Slots.FindIndex(s => s.Name == slotName);
        public BoneData FindBone(string boneName) => Bones.FirstOrDefault(b => b.Name == boneName);
        public Skin FindSkin(string skinName) => skinName == "default" && DefaultSkin != null ? DefaultSkin : Skins.FirstOrDefault(s => s.Name == skinName);
        public Animation FindAnimation(string animationName) => Animations.FirstOrDefault(a => a.Name == animationName);
        public EventData FindEvent(string eventDataName) => Events.FirstOrDefault(e => e.Name == eventDataName);
    }

    public class Skeleton
    {
        public Skeleton(SkeletonData data)
        {
            Data = data;
            foreach (var b in data.Bones) Bones.Add(new Bone(b, this, null));
            foreach (var s in data.Slots) Slots.Add(new Slot(s, Bones.FirstOrDefault(b => b.Data == s.BoneData)));
            Skin = data.DefaultSkin;
        }
        public SkeletonData Data { get; }
        public ExposedList<Bone> Bones { get; } = new ExposedList<Bone>();
        public ExposedList<Slot> Slots { get; } = new ExposedList<Slot>();
        public ExposedList<Slot> DrawOrder => Slots;
        public Skin Skin { get; set; }
        public float R { get; set; } = 1;
        public float G { get; set; } = 1;
        public float B { get; set; } = 1;
        public float A { get; set; } = 1;
        public float ScaleX { get; set; } = 1;
        public float ScaleY { get; set; } = 1;
        public float X { get; set; }
        public float Y { get; set; }
        public Bone RootBone => Bones.FirstOrDefault();
        public void SetSkin(string skinName) { var s = Data.FindSkin(skinName); if (s == null) throw new ArgumentException("Skin not found: " + skinName); SetSkin(s); }
        public void SetSkin(Skin newSkin) { Skin = newSkin; }
        public void SetSlotsToSetupPose() { foreach (var s in Slots) { s.SetToSetupPose(); s.Attachment = s.Data.AttachmentName == null ? null : GetAttachment(s.Data.Index, s.Data.AttachmentName); } }
        public void SetBonesToSetupPose() { foreach (var b in Bones) b.SetToSetupPose(); }
        public void SetToSetupPose() { SetBonesToSetupPose(); SetSlotsToSetupPose(); }
        public void UpdateWorldTransform() { }
        public void UpdateCache() { }
        public Slot FindSlot(string slotName) => Slots.FirstOrDefault(s => s.Data.Name == slotName);
        public int FindSlotIndex(string slotName) => Slots.FindIndex(s => s.Data.Name == slotName);
        public Bone FindBone(string boneName) => Bones.FirstOrDefault(b => b.Data.Name == boneName);
        public Attachment GetAttachment(string slotName, string attachmentName) => GetAttachment(FindSlotIndex(slotName), attachmentName);
        public Attachment GetAttachment(int slotIndex, string attachmentName) => Skin?.GetAttachment(slotIndex, attachmentName) ?? Data.DefaultSkin?.GetAttachment(slotIndex, attachmentName);
        public void SetAttachment(string slotName, string attachmentName)
        {
            var slot = FindSlot(slotName) ?? throw new ArgumentException("Slot not found: " + slotName);
            slot.Attachment = attachmentName == null ? null : GetAttachment(slot.Data.Index, attachmentName) ?? throw new ArgumentException($"Attachment not found: {attachmentName}, for slot: {slotName}");
        }
        public void SetColor(UnityEngine.Color c) { R = c.r; G = c.g; B = c.b; A = c.a; }
        public UnityEngine.Color GetColor() => new UnityEngine.Color(R, G, B, A);
    }

    public class AnimationStateData
    {
        public AnimationStateData(SkeletonData skeletonData) { SkeletonData = skeletonData; }
        public SkeletonData SkeletonData { get; }
        public float DefaultMix { get; set; }
        public void SetMix(string fromName, string toName, float duration) { }
    }

    public class TrackEntry
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);
        public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);
        public event TrackEntryDelegate Start, Interrupt, End, Dispose, Complete;
        public event TrackEntryEventDelegate Event;
        public Animation Animation { get; internal set; }
        public int TrackIndex { get; internal set; }
        public bool Loop { get; set; }
        public float Delay { get; set; }
        public float TrackTime { get; set; }
        public float TrackEnd { get; set; } = float.MaxValue;
        public float AnimationStart { get; set; }
        public float AnimationEnd { get; set; }
        public float TimeScale { get; set; } = 1;
        public float Alpha { get; set; } = 1;
        public float MixDuration { get; set; }
        public bool IsComplete => !Loop && TrackTime >= AnimationEnd;
        public TrackEntry Next { get; internal set; }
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
        public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);
        public event TrackEntryDelegate Start, Interrupt, End, Dispose, Complete;
        public event TrackEntryEventDelegate Event;
        readonly List<TrackEntry> tracks = new List<TrackEntry>();
        readonly List<List<TrackEntry>> queues = new List<List<TrackEntry>>();
        public AnimationState(AnimationStateData data) { Data = data; }
        public AnimationStateData Data { get; }
        public float TimeScale { get; set; } = 1;
        public ExposedList<TrackEntry> Tracks => new ExposedList<TrackEntry>(tracks);

        TrackEntry Make(int track, string name, bool loop)
        {
            var anim = Data?.SkeletonData?.FindAnimation(name) ?? new Animation(name, 0);
            return new TrackEntry { Animation = anim, TrackIndex = track, Loop = loop, AnimationEnd = anim.Duration };
        }
        void Ensure(int track) { while (tracks.Count <= track) { tracks.Add(null); queues.Add(new List<TrackEntry>()); } }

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
        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            Ensure(trackIndex);
            var e = Make(trackIndex, animationName, loop); e.Delay = delay;
            if (tracks[trackIndex] == null) { tracks[trackIndex] = e; e.FireStart(); Start?.Invoke(e); }
            else { var last = queues[trackIndex].LastOrDefault() ?? tracks[trackIndex]; last.Next = e; queues[trackIndex].Add(e); }
            return e;
        }
        public TrackEntry AddAnimation(int trackIndex, Animation animation, bool loop, float delay) => AddAnimation(trackIndex, animation?.Name, loop, delay);
        public TrackEntry SetEmptyAnimation(int trackIndex, float mixDuration) => SetAnimation(trackIndex, new Animation("<empty>", 0), false);
        public TrackEntry AddEmptyAnimation(int trackIndex, float mixDuration, float delay) => AddAnimation(trackIndex, "<empty>", false, delay);
        public void SetEmptyAnimations(float mixDuration) { for (int i = 0; i < tracks.Count; i++) if (tracks[i] != null) SetEmptyAnimation(i, mixDuration); }
        public TrackEntry GetCurrent(int trackIndex) => trackIndex < tracks.Count ? tracks[trackIndex] : null;
        public void ClearTracks() { for (int i = 0; i < tracks.Count; i++) ClearTrack(i); }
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
        public bool Apply(Skeleton skeleton) => true;
    }
}
