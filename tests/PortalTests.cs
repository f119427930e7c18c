/*
 * Tests the portal in the example scene. A PortalCamera exists only while the portal is active and
 * in the player's view; it sits under the target, renders into a screen-sized RenderTexture that
 * is also the portal material's main texture with the cutout shader, and copies the player's head
 * pose taken relative to the origin portal. Other cases remake the texture when the resolution
 * changes and send the player through the armed portal once per entry. ActiveCameras finds cameras
 * through FindObjectsOfType.
 */
using Brarenia.ElvaRex.Example;
using Brarenia.ElvaRex.Portals;
using UnityEngine;
using Xunit;
using static Brarenia.ElvaRex.Tests.PlayerTests;

namespace Brarenia.ElvaRex.Tests
{
    public class PortalTests
    {
        private static PortalCamera[] ActiveCameras() => Object.FindObjectsOfType<PortalCamera>();

        [Fact]
        public void PortalInViewRendersItsTargetCameraIntoItsMaterial()
        {
            Program scene = Program.Build();
            // No camera before the first frame; the press frame makes it while the player at the
            // start faces the portal.
            Assert.Empty(ActiveCameras());
            scene.Play("press InGameConsole");
            PortalCamera camera = Assert.Single(ActiveCameras());
            Assert.Same(scene.Target.transform, camera.transform.parent);
            RenderTexture texture = camera.Camera.targetTexture;
            // 1920 by 1080 is the stub Screen's default size, so the texture matches the screen.
            Assert.Equal((1920, 1080), (texture.width, texture.height));
            Assert.Same(texture, scene.Portal.Material.mainTexture);
            Assert.Equal("Unlit/ScreenCutoutShader", scene.Portal.Material.shader.name);

            // Yaw 180 turns the player away from the portal, which removes the camera; turning
            // back brings it again, and deactivating the portal removes it too.
            scene.Play("Player Teleport 0 1 0 0 180 0");
            Assert.Empty(ActiveCameras());
            scene.Play("Player Teleport 0 1 0 0 0 0");
            Assert.Single(ActiveCameras());
            scene.Portal.gameObject.SetActive(false);
            Assert.Empty(ActiveCameras());
        }

        [Fact]
        public void ResolutionChangeMakesTheTextureAgain()
        {
            Program scene = Program.Build();
            // One plain frame is enough to make the texture.
            scene.Play("");
            var old = (RenderTexture) scene.Portal.Material.mainTexture;
            try
            {
                // The old texture is kept so the test can check it was released once the 1280 by
                // 720 one replaced it.
                scene.Play("resize 1280 720");
                RenderTexture texture = Assert.Single(ActiveCameras()).Camera.targetTexture;
                Assert.Equal((1280, 720), (texture.width, texture.height));
                Assert.Same(texture, scene.Portal.Material.mainTexture);
                Assert.False(old.IsCreated());
            }
            finally
            {
                // Screen size is static, so it is put back even when an assertion fails, or later
                // tests would see 1280 by 720.
                Screen.SetResolution(1920, 1080, false);
            }
        }

        [Fact]
        public void PortalCameraTakesThePlayerHeadPoseFromTheOriginPortal()
        {
            Program scene = Program.Build();
            scene.Play("press InGameConsole");
            scene.Play("Player Teleport 1 1 0 0 20 0");
            Transform camera = Assert.Single(ActiveCameras()).transform;
            // Head (1, 1.7, 0) less portal (0, 1.5, 5), turned by the portal's 30 degrees; yaw 20 less 30.
            Near(new Vector3(-1.634f, 0.2f, -4.830f), camera.localPosition);
            // The yaw 20 - 30 = -10 is read back as 350, since eulerAngles gives angles from 0 to
            // 360.
            Near(new Vector3(0, 350, 0), camera.localRotation.eulerAngles);
        }

        [Fact]
        public void PlayerEnteringTheArmedPortalGoesToTheTargetOncePerEntry()
        {
            Program scene = Program.Build();
            scene.Play("");
            Transform player = scene.Player.transform;
            // Two entries check that each new entry teleports again.
            for (int entry = 0; entry < 2; entry++)
            {
                // Called directly, not through the console, this puts the player at z = 4.9, just
                // short of the portal at z = 5.
                scene.Player.Teleport(new Vector3(0, 1, 4.9f), new Vector3(0, 10, 0));
                // Target (20, 1, 20) plus the offset (0, -0.5, -0.1) turned by 90 - 30; yaw 90 + 10 - 30.
                for (int frame = 0; frame < 2; frame++)
                {
                    // The second frame must leave the player where the first put it, so standing
                    // at the target does not send the player again.
                    scene.Play("");
                    Near(new Vector3(19.913f, 0.5f, 19.95f), player.localPosition);
                    Near(new Vector3(0, 70, 0), player.localRotation.eulerAngles);
                }
            }
        }
    }
}
