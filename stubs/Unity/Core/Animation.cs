// Stand-in for Unity's animation types (Animator, Animation, AnimationClip, controllers): plain state holders, nothing plays.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Motion : Object { }
    public sealed class AnimationClip : Motion
    {
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        readonly Dictionary<string, AnimationClip> overrides = new Dictionary<string, AnimationClip>();
        public AnimatorOverrideController() { }
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public AnimationClip this[string name] { get => overrides.TryGetValue(name, out var c) ? c : null; set => overrides[name] = value; }
    }

    /// <summary>Animator stand-in: keeps parameters and the last state asked for; states end at once (normalizedTime 1).</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<int, object> parameters = new Dictionary<int, object>();
        int state;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;

        /// <summary>
        /// string.GetHashCode is randomized per process in .NET, so unlike Unity's these hashes
        /// change between runs and must not be stored or hard-coded.
        /// </summary>
        public static int StringToHash(string name) => name == null ? 0 : name.GetHashCode();
        public void SetBool(string name, bool v) => parameters[StringToHash(name)] = v;
        public void SetInteger(string name, int v) => parameters[StringToHash(name)] = v;
        public void SetFloat(string name, float v) => parameters[StringToHash(name)] = v;
        public void SetTrigger(string name) => parameters[StringToHash(name)] = true;
        public void Play(string stateName, int layer = -1, float normalizedTime = 0f) => state = StringToHash(stateName);
        public void Update(float deltaTime) { }
    }
}
