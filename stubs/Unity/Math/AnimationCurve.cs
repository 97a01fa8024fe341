// Stand-in for Unity's UnityEngine.AnimationCurve and Keyframe: linear interpolation between keys.
using System;
using System.Linq;

namespace UnityEngine
{
    [Serializable]
    public struct Keyframe
    {
        public float time { get; set; }
        public float value { get; set; }
        public float inTangent { get; set; }
        public float outTangent { get; set; }
        public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = outTangent = 0; }
        public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
    }

    [Serializable]
    public class AnimationCurve
    {
        [SerializeField] Keyframe[] m_Keys;
        public AnimationCurve() { m_Keys = Array.Empty<Keyframe>(); }
        public AnimationCurve(params Keyframe[] keys) { m_Keys = (keys ?? Array.Empty<Keyframe>()).OrderBy(k => k.time).ToArray(); }
        public Keyframe[] keys { get => (Keyframe[])m_Keys.Clone(); set => m_Keys = (value ?? Array.Empty<Keyframe>()).OrderBy(k => k.time).ToArray(); }
        public int length => m_Keys.Length;
        public Keyframe this[int index] => m_Keys[index];
        public WrapMode preWrapMode { get; set; }
        public WrapMode postWrapMode { get; set; }
        public float Evaluate(float time)
        {
            if (m_Keys.Length == 0) return 0;
            if (time <= m_Keys[0].time) return m_Keys[0].value;
            for (int i = 1; i < m_Keys.Length; i++)
                if (time <= m_Keys[i].time)
                {
                    var a = m_Keys[i - 1]; var b = m_Keys[i];
                    float span = b.time - a.time;
                    return span <= 0 ? b.value : a.value + (b.value - a.value) * (time - a.time) / span;
                }
            return m_Keys[^1].value;
        }
        public int AddKey(float time, float value) => AddKey(new Keyframe(time, value));
        public int AddKey(Keyframe key) { m_Keys = m_Keys.Append(key).OrderBy(k => k.time).ToArray(); return Array.IndexOf(m_Keys, key); }
        public void RemoveKey(int index) => m_Keys = m_Keys.Where((k, i) => i != index).ToArray();
        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd) => new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd) => Linear(timeStart, valueStart, timeEnd, valueEnd);
        public static AnimationCurve Constant(float timeStart, float timeEnd, float value) => Linear(timeStart, value, timeEnd, value);
    }
}
