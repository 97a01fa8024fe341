// Stand-in for the Cinemachine plug-in (namespace Cinemachine): virtual cameras and impulse sources. The brain puts its
// camera where the active virtual camera stands: over its Follow target (at the lens's distance behind it), with the
// lens's size; impulses shake nothing.
using UnityEngine;

namespace Cinemachine
{
    [System.Serializable]
    public struct LensSettings
    {
        public float OrthographicSize;
        public static LensSettings Default => new LensSettings { OrthographicSize = 10 };
    }

    public abstract class CinemachineVirtualCameraBase : MonoBehaviour
    {
        public abstract Transform Follow { get; set; }
    }

    public class CinemachineVirtualCamera : CinemachineVirtualCameraBase
    {
        public LensSettings m_Lens = LensSettings.Default;
        public Transform m_Follow;
        public override Transform Follow { get => m_Follow; set => m_Follow = value; }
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
        /// <summary>No camera shakes.</summary>
        public void GenerateImpulse() { }
    }

    public class CinemachineCollisionImpulseSource : CinemachineImpulseSource { }
}
