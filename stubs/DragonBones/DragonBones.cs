// Stand-in for DragonBones (namespace DragonBones): the armature component as a plain holder; animations end at once.
using UnityEngine;

namespace DragonBones
{
    public class AnimationState
    {
        public string name { get; internal set; }
        public int playTimes { get; internal set; }
        public bool isCompleted => true;
        public bool isPlaying => false;
    }

    public class Animation
    {
        public AnimationState lastAnimationState { get; private set; }
        public string lastAnimationName => lastAnimationState?.name;
        public bool isPlaying => false;
        public AnimationState Play(string animationName = null, int playTimes = -1) => lastAnimationState = new AnimationState { name = animationName, playTimes = playTimes };
        public AnimationState FadeIn(string animationName, float fadeInTime = -1, int playTimes = -1) => Play(animationName, playTimes);
        public AnimationState GotoAndPlayByTime(string animationName, float time = 0, int playTimes = -1) => Play(animationName, playTimes);
        public void Stop(string animationName = null) { }
        public void Reset() => lastAnimationState = null;
        public bool HasAnimation(string animationName) => true;
        public float timeScale { get; set; } = 1;
    }

    public class Armature
    {
        public Animation animation { get; } = new Animation();
        public string name { get; set; }
        public bool flipX { get; set; }
        public bool flipY { get; set; }
    }

    public class UnityArmatureComponent : MonoBehaviour
    {
        public string armatureName;
        public string animationName;
        public int sortingOrder;
        public string sortingLayerName = "Default";
        public Armature armature { get; } = new Armature();
        public Animation animation => armature.animation;
        public Color color { get; set; } = Color.white;
        public bool flipX { get => armature.flipX; set => armature.flipX = value; }
        public bool flipY { get => armature.flipY; set => armature.flipY = value; }
        public void Dispose(bool disposeProxy = true) { }
    }
}
