using UnityEngine;
using Brarenia.Core.Common;
using Brarenia.ElvaRex.Common;

namespace Brarenia.ElvaRex.Portals
{
    /// <summary>
    /// Portal renderer.
    /// </summary>
    public class Portal : MonoBehaviour
    {
        /// <summary>
        /// Where the portal leads.
        /// </summary>
        public PortalTarget Target;

        /// <summary>
        /// The teleporter for this portal.
        /// </summary>
        public PortalTeleporter Teleporter;

        /// <summary>
        /// Collider used to determine if the player looks at the portal.
        /// </summary>
        public Collider RenderingCollider;

        /// <summary>
        /// The render plane for this portal.
        /// </summary>
        public Renderer RenderPlane;

        /// <summary>
        /// This portal's material.
        /// </summary>
        [HideInInspector]
        public Material Material;

        /// <summary>
        /// Planes used for camera culling.
        /// </summary>
        private Plane[] planes;

        /// <summary>
        /// The player's camera.
        /// </summary>
        private Camera playerCamera;

        /// <summary>
        /// Whether the portal is active and running.
        /// </summary>
        private bool active;

        /// <summary>
        /// Initialize the material and calculates the player camera.
        /// </summary>
        private void OnEnable()
        {
            // The camera is read from the player's head, so the Player singleton and its Head must
            // exist before any portal is enabled.
            playerCamera = Singleton<Player>.Instance.Head.GetComponent<Camera>();
            // Each portal gets its own material instance, so every render plane can show a
            // different camera texture; it is made once and kept when the portal is enabled again.
            if (Material == null) Material = new Material(Shader.Find("Unlit/ScreenCutoutShader"));
            RenderPlane.material = Material;
        }

        private void Update()
        {
            planes = GeometryUtility.CalculateFrustumPlanes(playerCamera);
            // The portal counts as visible when its collider bounds touch the player camera
            // frustum; walls in between do not hide it.
            if (GeometryUtility.TestPlanesAABB(planes, RenderingCollider.bounds))
            {
                // Activate runs only on the change from hidden to visible, not every frame the
                // portal stays in view.
                if (!active) Activate();
            }
            else if (active)
                Deactivate();
        }

        /// <summary>
        /// Disabling the portal also stops the target camera so it does not keep rendering to a
        /// plane that is not shown.
        /// </summary>
        private void OnDisable() => Deactivate();

        /// <summary>
        /// Activate the portals rendering.
        /// </summary>
        private void Activate()
        {
            // The teleporter must receive its target before it can send the player anywhere, so it
            // is armed here on first sight.
            Teleporter.Activate(Target);
            Target.Activate(this);

            active = true;
        }

        /// <summary>
        /// Desable the rendering.
        /// </summary>
        private void Deactivate()
        {
            Target.DeActivate();
            active = false;
        }
    }
}
