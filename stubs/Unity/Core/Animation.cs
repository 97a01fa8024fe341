// Stand-in for Unity's animation types (Animator, Animation, AnimationClip, controllers): plain state holders, nothing plays.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Motion : Object { }
    public sealed class AnimationClip : Motion
    {
        public float length { get; set; }
        public float frameRate { get; set; } = 30f;
        public bool legacy { get; set; }
        public WrapMode wrapMode { get; set; }
        public bool isLooping => wrapMode == WrapMode.Loop;
    }
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = Array.Empty<AnimationClip>();
    }

    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        readonly Dictionary<string, AnimationClip> overrides = new Dictionary<string, AnimationClip>();
        public AnimatorOverrideController() { }
        public AnimatorOverrideController(RuntimeAnimatorController controller) { runtimeAnimatorController = controller; }
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public AnimationClip this[string name] { get => overrides.TryGetValue(name, out var c) ? c : null; set => overrides[name] = value; }
        public AnimationClip this[AnimationClip clip] { get => clip == null ? null : this[clip.name]; set { if (clip != null) this[clip.name] = value; } }
        public int overridesCount => overrides.Count;
    }

    public struct AnimatorStateInfo
    {
        internal int nameHash;
        public float normalizedTime { get; internal set; }
        public float length { get; internal set; }
        public float speed => 1f;
        public bool loop => false;
        public int shortNameHash => nameHash;
        public int fullPathHash => nameHash;
        public bool IsName(string name) => Animator.StringToHash(name) == nameHash;
        public bool IsTag(string tag) => false;
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip { get; internal set; }
        public float weight { get; internal set; }
    }

    public enum AnimatorCullingMode { AlwaysAnimate, CullUpdateTransforms, CullCompletely }
    public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }

    /// <summary>Animator stand-in: keeps parameters and the last state asked for; states end at once (normalizedTime 1).</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
        int state;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }
        public AnimatorUpdateMode updateMode { get; set; }
        public bool isInitialized => true;
        public bool hasBoundPlayables => false;
        public int layerCount => 1;

        public static int StringToHash(string name) => name == null ? 0 : name.GetHashCode();
        public void SetBool(string name, bool v) => parameters[StringToHash(name)] = v;
        public void SetBool(int id, bool v) => parameters[id] = v;
        public bool GetBool(string name) => parameters.TryGetValue(StringToHash(name), out var v) && v is bool b && b;
        public bool GetBool(int id) => parameters.TryGetValue(id, out var v) && v is bool b && b;
        public void SetInteger(string name, int v) => parameters[StringToHash(name)] = v;
        public void SetInteger(int id, int v) => parameters[id] = v;
        public int GetInteger(string name) => parameters.TryGetValue(StringToHash(name), out var v) && v is int i ? i : 0;
        public void SetFloat(string name, float v) => parameters[StringToHash(name)] = v;
        public void SetFloat(int id, float v) => parameters[id] = v;
        public void SetFloat(string name, float v, float dampTime, float deltaTime) => SetFloat(name, v);
        public float GetFloat(string name) => parameters.TryGetValue(StringToHash(name), out var v) && v is float f ? f : 0f;
        public void SetTrigger(string name) => parameters[StringToHash(name)] = true;
        public void SetTrigger(int id) => parameters[id] = true;
        public void ResetTrigger(string name) => parameters.Remove(StringToHash(name));
        public void ResetTrigger(int id) => parameters.Remove(id);
        public void Play(string stateName, int layer = -1, float normalizedTime = 0f) => state = StringToHash(stateName);
        public void Play(int stateNameHash, int layer = -1, float normalizedTime = 0f) => state = stateNameHash;
        public void CrossFade(string stateName, float transitionDuration, int layer = -1, float normalizedTime = 0f) => Play(stateName);
        public void CrossFadeInFixedTime(string stateName, float transitionDuration, int layer = -1) => Play(stateName);
        public void Rebind() { }
        public void Update(float deltaTime) { }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { nameHash = state, normalizedTime = 1f };
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) => default;
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) => Array.Empty<AnimatorClipInfo>();
        public bool IsInTransition(int layerIndex) => false;
        public bool HasState(int layerIndex, int stateID) => true;
    }

    public sealed class AnimationState
    {
        public string name { get; set; }
        public float time { get; set; }
        public float speed { get; set; } = 1f;
        public float normalizedTime { get; set; }
        public float length { get; set; }
        public AnimationClip clip { get; set; }
        public WrapMode wrapMode { get; set; }
        public bool enabled { get; set; }
        public float weight { get; set; }
    }

    /// <summary>Legacy Animation stand-in: remembers clips; Play ends at once.</summary>
    public sealed class Animation : Behaviour, System.Collections.IEnumerable
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public bool isPlaying => false;
        public AnimationState this[string name] { get { if (!states.TryGetValue(name, out var s)) states[name] = s = new AnimationState { name = name }; return s; } }
        public bool Play() => true;
        public bool Play(string animation) => true;
        public bool Play(PlayMode mode) => true;
        public bool Play(string animation, PlayMode mode) => true;
        public void CrossFade(string animation, float fadeLength = 0.3f) { }
        public AnimationState PlayQueued(string animation) => this[animation];
        public void Stop() { }
        public void Stop(string name) { }
        public void Rewind() { }
        public void Sample() { }
        public bool IsPlaying(string name) => false;
        public void AddClip(AnimationClip c, string newName) { this[newName].clip = c; }
        public void RemoveClip(string name) => states.Remove(name);
        public AnimationClip GetClip(string name) => states.TryGetValue(name, out var s) ? s.clip : null;
        public int GetClipCount() => states.Count;
        public System.Collections.IEnumerator GetEnumerator() => states.Values.GetEnumerator();
    }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
}
