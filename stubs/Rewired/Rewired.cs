// Stand-in of the input library (Rewired), not the library: its built-in player "System", fed by the host.
using System.Collections.Generic;
using UnityEngine;

namespace Rewired
{
    public enum AxisCoordinateMode
    {
        Absolute,
        Relative
    }

    public static class ReInput
    {
        public static readonly PlayerList players = new PlayerList();
    }

    public class PlayerList
    {
        private readonly Player system = new Player();

        public Player GetPlayer(string name) => name == "System" ? system : null;
    }

    public class Player
    {
        private readonly Dictionary<string, int> pressedFrames = new Dictionary<string, int>();
        private readonly Dictionary<string, (float value, AxisCoordinateMode mode)> axes =
            new Dictionary<string, (float, AxisCoordinateMode)>();

        // True in the frame after the host pressed the button only.
        public bool GetButtonDown(string action) =>
            pressedFrames.TryGetValue(action, out int frame) && frame == Time.frameCount;

        public float GetAxis(string action) => axes.TryGetValue(action, out var axis) ? axis.value : 0;

        public AxisCoordinateMode GetAxisCoordinateMode(string action) =>
            axes.TryGetValue(action, out var axis) ? axis.mode : AxisCoordinateMode.Absolute;

        // Not in the input library: the host's hand on the input.
        public void PressButton(string action) => pressedFrames[action] = Time.frameCount + 1;

        public void SetAxis(string action, float value, AxisCoordinateMode mode) => axes[action] = (value, mode);
    }
}
