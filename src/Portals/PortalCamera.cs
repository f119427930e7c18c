using UnityEngine;
using Brarenia.Core.Common;
using Brarenia.ElvaRex.Common;

namespace Brarenia.ElvaRex.Portals
{
    /// <summary>
    /// Renders the view for the portals using the main player camera position.
    /// </summary>
    public class PortalCamera : MonoBehaviour
    {
        /// <summary>
        /// The camera for the portal.
        /// </summary>
        public Camera Camera;

        /// <summary>
        /// Where this camera thinks it is coming from.
        /// </summary>
        [HideInInspector]
        public Transform OriginPortal;

        /// <summary>
        /// Transform of the player camera.
        /// </summary>
        private Transform playerCamera;

        /// <summary>
        /// Calculate the player camera.
        /// </summary>
        private void OnEnable() => playerCamera = Singleton<Player>.Instance.Head;

        /// <summary>
        /// Move the portal relative to the player camera.
        /// </summary>
        private void LateUpdate()
        {
            // Do nothing if there is no origin
            if (OriginPortal == null) return;

            // Euler angles in Unity range from 0 to 360, so the subtraction below can go negative;
            // Quaternion.Euler wraps those values back.
            Vector3 cameraEulerAngles = playerCamera.rotation.eulerAngles;
            Vector3 portalRotationEulerAngles = OriginPortal.rotation.eulerAngles;

            // When the portal is pointing to the lower right side, invert the vector for the calculation
            Vector3 cameraPosition;
            // A portal yaw in the range 90 (inclusive) to 180 (exclusive) flips the sign of the
            // offset; for example at a yaw of 120 the vector runs from the player to the portal.
            if (portalRotationEulerAngles.y is >= 90 and < 180)
                cameraPosition = OriginPortal.position - playerCamera.position;
            else
                cameraPosition = playerCamera.position - OriginPortal.position;

            // Calculate the angle between the target and the origin portal
            // using the portal's euler angles as baseline makes the angle measuring not work properly
            float angle = Quaternion.Angle(Quaternion.identity, OriginPortal.rotation);

            // Rotate the position accordingly and base it on this portal
            Vector3 rotatedCameraPosition = Quaternion.Euler(0, angle, 0) * cameraPosition;

            // Rotate the euler angles accordingly
            var rotatedCameraEulerAngles = new Vector3
            {
                x = cameraEulerAngles.x - portalRotationEulerAngles.x,
                y = cameraEulerAngles.y - portalRotationEulerAngles.y,
                z = cameraEulerAngles.z - portalRotationEulerAngles.z
            };

            // Apply the position and rotation.
            transform.localPosition = rotatedCameraPosition;
            // Local values are set because the camera is parented to the target, so the pose is
            // measured from the target and not from the world.
            transform.localRotation = Quaternion.Euler(rotatedCameraEulerAngles);
        }

        /// <summary>
        /// Release the previous render texture.
        /// </summary>
        public void ReleaseRenderTexture()
        {
            // The GPU memory is released and the previous RenderTexture object destroyed.
            if (Camera.targetTexture != null)
            {
                Camera.targetTexture.Release();
                Destroy(Camera.targetTexture);
            }
        }

        /// <summary>
        /// Set a new render texture.
        /// </summary>
        /// <param name="texture">The texture for the portal.</param>
        public void SetNewTexture(RenderTexture texture) => Camera.targetTexture = texture;
    }
}
