using UnityEngine;
using Brarenia.Core.Common;
using Brarenia.Core.Screen;

namespace Brarenia.ElvaRex.Portals
{
    /// <summary>
    /// A portal target.
    /// </summary>
    public class PortalTarget : MonoBehaviour
    {
        /// <summary>
        /// Prefab for this portal's camera.
        /// </summary>
        public PortalCamera PortalCameraPrefab;

        /// <summary>
        /// Where this target goes.
        /// </summary>
        public Transform TargetPosition;

        /// <summary>
        /// The current portal camera.
        /// </summary>
        private PortalCamera portalCamera;

        /// <summary>
        /// The origins portal.
        /// </summary>
        private Portal originPortal;

        /// <summary>
        /// Activates the camera for this portal.
        /// </summary>
        /// <param name="originPortal">Origin Portal.</param>
        public void Activate(Portal originPortal)
        {
            // The origin is stored before UpdateRenderTexture runs, because that method writes
            // into the origin portal's material.
            this.originPortal = originPortal;

            // Create the portal camera if needed.
            if (portalCamera == null) portalCamera = Instantiate(PortalCameraPrefab, transform);

            // Subscribe to update the buffer on resolution change.
            Singleton<ScreenManager>.Instance.ResolutionUpdated -= UpdateRenderTexture;
            // Removing the handler before adding it keeps repeated activations from subscribing
            // more than once.
            Singleton<ScreenManager>.Instance.ResolutionUpdated += UpdateRenderTexture;
            // The texture is rebuilt on every activation, even when the resolution has not
            // changed.
            UpdateRenderTexture(Screen.width, Screen.height); // Force current resolution.

            // Point the portal cam at the origin portal and enable it.
            portalCamera.OriginPortal = this.originPortal.transform;
            // The camera stays instantiated between activations and is only switched on and off.
            portalCamera.gameObject.SetActive(true);
        }

        /// <summary>
        /// Disables the rendering.
        /// </summary>
        public void DeActivate()
        {
            // The null check covers DeActivate being called, for example from OnDisable, before
            // the first Activate has created a camera.
            if (portalCamera != null) portalCamera.gameObject.SetActive(false);
        }

        /// <summary>
        /// Update the rendertexture.
        /// </summary>
        /// <param name="screenWidth">New width.</param>
        /// <param name="screenHeight">New height.</param>
        private void UpdateRenderTexture(int screenWidth, int screenHeight)
        {
            portalCamera.ReleaseRenderTexture();

            // The texture has full screen size and a 24-bit depth buffer; a 1920x1080 screen gives
            // a 1920x1080 texture.
            var newTexture = new RenderTexture(screenWidth, screenHeight, 24);

            portalCamera.SetNewTexture(newTexture);
            // The portal plane shows whatever the target camera renders into this texture.
            originPortal.Material.mainTexture = newTexture;
        }
    }
}
