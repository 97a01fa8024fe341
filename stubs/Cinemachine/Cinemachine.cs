// Stand-in for the Cinemachine plug-in (namespace Cinemachine): virtual cameras and impulse sources. The brain puts its
// camera where the active virtual camera stands: over its Follow target (at the lens's distance behind it), with the
// lens's size; impulses only count.
using UnityEngine;

namespace Cinemachine
{
    [System.Serializable]
    public struct LensSettings
    {
        public float FieldOfView, OrthographicSize, NearClipPlane, FarClipPlane, Dutch;
        public bool Orthographic;
        public static LensSettings Default => new LensSettings { FieldOfView = 40, OrthographicSize = 10, NearClipPlane = 0.1f, FarClipPlane = 5000 };
    }

    public abstract class CinemachineVirtualCameraBase : MonoBehaviour
    {
        public int m_Priority = 10;
        public int Priority { get => m_Priority; set => m_Priority = value; }
        public abstract Transform Follow { get; set; }
        public abstract Transform LookAt { get; set; }
    }

    public class CinemachineVirtualCamera : CinemachineVirtualCameraBase
    {
        public LensSettings m_Lens = LensSettings.Default;
        public Transform m_Follow, m_LookAt;
        public override Transform Follow { get => m_Follow; set => m_Follow = value; }
        public override Transform LookAt { get => m_LookAt; set => m_LookAt = value; }
        public T GetCinemachineComponent<T>() where T : Component => GetComponentInChildren<T>();
        /// <summary>How far behind its target (along -z) the camera keeps.</summary>
        public float m_CameraDistance = 10f;

        /// <summary>Stands over the Follow target, if any.</summary>
        internal void UpdateCameraState()
        {
            if (m_Follow != null)
                transform.position = m_Follow.position - new Vector3(0, 0, m_CameraDistance);
        }
    }

    public class CinemachineBrain : MonoBehaviour
    {
        public CinemachineVirtualCameraBase ActiveVirtualCamera => FindObjectOfType<CinemachineVirtualCamera>();

        /// <summary>After the frame's moves: the camera takes the active virtual camera's place and lens.</summary>
        void LateUpdate()
        {
            if (!(ActiveVirtualCamera is CinemachineVirtualCamera vcam))
                return;
            vcam.UpdateCameraState();
            transform.position = vcam.transform.position;
            var camera = GetComponent<Camera>();
            if (camera != null && camera.orthographic)
                camera.orthographicSize = vcam.m_Lens.OrthographicSize;
        }
    }

    public class CinemachineImpulseSource : MonoBehaviour
    {
        /// <summary>Counts the impulses asked for (no camera shakes).</summary>
        public int ImpulseCount { get; private set; }
        public void GenerateImpulse() => ImpulseCount++;
        public void GenerateImpulse(float force) => ImpulseCount++;
        public void GenerateImpulse(Vector3 velocity) => ImpulseCount++;
        public void GenerateImpulseAt(Vector3 position, Vector3 velocity) => ImpulseCount++;
    }

    public class CinemachineCollisionImpulseSource : CinemachineImpulseSource { }
}
