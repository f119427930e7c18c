/*
 * Tests the example scene's Player: grounding and slope angle from rays with the configured ground
 * ray distance, obstacle checks around the player, the console Teleport command with its error
 * messages, and the console toggle. The assembly attribute turns off parallel runs for the whole
 * test assembly, which these tests need because they share static state such as Console output,
 * Screen size and InGameConsole.Instance. Near compares vectors within 0.01 and is also imported
 * by PortalTests.
 */
using System;
using System.IO;
using Brarenia.Core.Debug;
using Brarenia.ElvaRex.Common;
using Brarenia.ElvaRex.Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Brarenia.ElvaRex.Tests
{
    public class PlayerTests
    {
        /// <summary>
        /// Compares the length of the difference, so the 0.01 allowance is shared by all three axes
        /// rather than given to each.
        /// </summary>
        internal static void Near(Vector3 expected, Vector3 actual) =>
            Assert.True((expected - actual).magnitude < 0.01f, $"expected {expected}, got {actual}");

        [Fact]
        public void GroundAndSlopeComeFromTheRayGridWithTheConfiguredDistance()
        {
            Program scene = Program.Build();
            // Play runs one frame; the press opens the console, which Teleport lines need before
            // they take effect, as the teleport test shows.
            scene.Play("press InGameConsole");
            Assert.True(scene.Player.Grounded);
            Assert.Equal(0, scene.Player.SlopeAngle);

            // At x = -10 the ground under the player is tilted, giving 20 degrees within a 0.1
            // degree allowance.
            scene.Play("Player Teleport -10 1 0 0 0 0");
            Assert.Equal(20, scene.Player.SlopeAngle, 0.1);

            // In the air the slope does not carry over.
            scene.Play("Player Teleport 0 50 0 0 0 0");
            Assert.False(scene.Player.Grounded);
            Assert.Equal(0, scene.Player.SlopeAngle);

            // The live ConfigData is edited in place and read on the next frame: at y = 1 the
            // default distance found ground, but 0.5 does not reach it.
            scene.Configuration.GetConfig<PlayerConfigFile>().ConfigData.GroundRaycastDistance = 0.5f;
            scene.Play("Player Teleport 0 1 0 0 0 0");
            Assert.False(scene.Player.Grounded);
        }

        [Fact]
        public void ObstaclesAnswerFromTheNearestRayAround()
        {
            // Asked before the config came: blocked, not a crash.
            var early = new GameObject("Early");
            // The object is inactive before AddComponent, so the Player is asked with no setup run
            // and must answer blocked, not throw.
            early.SetActive(false);
            Assert.True(early.AddComponent<Player>().ObstacleInDirection(0, 1));

            Program scene = Program.Build();
            // Never sampled counts as blocked.
            Assert.True(scene.Player.ObstacleInDirection(0, 1));

            scene.Play("press InGameConsole");
            // After one frame at the start point, both forward and back are open.
            Assert.False(scene.Player.ObstacleInDirection(0, 1));
            Assert.False(scene.Player.ObstacleInDirection(0, -1));

            // Close in front of the wall.
            scene.Play("Player Teleport 9.2 1 0 0 90 0");
            // Yaw 90 faces +x, so the wall ahead blocks forward while backward stays open.
            Assert.True(scene.Player.ObstacleInDirection(0, 1));
            Assert.False(scene.Player.ObstacleInDirection(0, -1));
            // Left is a negative angle, which stands for the open ray at 270.
            Assert.False(scene.Player.ObstacleInDirection(-1, 0));
        }

        [Fact]
        public void TeleportCommandMovesThePlayerOrSaysWhatIsWrong()
        {
            Program scene = Program.Build();
            Transform player = scene.Player.transform;
            scene.Play("Player Teleport 1 2 3 0 90 0");
            // Before the console is opened the command is ignored and the player stays at the
            // start (0, 1, 0).
            Near(new Vector3(0, 1, 0), player.localPosition);

            scene.Play("press InGameConsole");
            scene.Play("Player Teleport 1 2 3 0 90 0");
            Near(new Vector3(1, 2, 3), player.localPosition);
            // The six parameters are position x y z, then rotation x y z, and the rotation comes
            // back as given.
            Near(new Vector3(0, 90, 0), player.localRotation.eulerAngles);

            // Each bad line must print exactly its message and a newline and leave the player at
            // (1, 2, 3).
            foreach ((string line, string message) in new[]
            {
                ("Player Teleport 1 2", "Player Teleport: 2 parameters given, 6 expected."),
                ("Player Teleport a 2 3 0 0 0", "Player Teleport: parameters not valid."),
                ("Player Jump", "Player Jump: command not recognized."),
                ("Nobody Teleport 1 2 3 0 0 0", "Unknown module Nobody.")
            })
            {
                var log = new StringWriter();
                // A fresh writer per case means each assertion sees only that line's output.
                Console.SetOut(log);
                scene.Play(line);
                Assert.Equal(message + Environment.NewLine, log.ToString());
                Near(new Vector3(1, 2, 3), player.localPosition);
            }
        }

        [Fact]
        public void ConsoleToggleFlipsOnEachPress()
        {
            Program scene = Program.Build();
            scene.Play("press InGameConsole");
            Assert.True(InGameConsole.Instance.Show);
            // An empty line is a frame with no press, so the console stays shown; only a press
            // flips it.
            scene.Play("");
            Assert.True(InGameConsole.Instance.Show);
            scene.Play("press InGameConsole");
            Assert.False(InGameConsole.Instance.Show);
        }
    }
}
