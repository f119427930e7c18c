using Rewired;
using UnityEngine;

namespace Brarenia.ElvaRex.Input
{
    /// <summary>
    /// Extension methods for inputs.
    /// </summary>
    public static class InputUtils
    {
        /// <summary>
        /// Get the relative value of an axis.
        /// </summary>
        /// <param name="player">Rewired player.</param>
        /// <param name="actionId">Action Id.</param>
        /// <param name="absoluteToRelMult">Multiplier for transforming the value from absolute to relative.</param>
        /// <returns>The relative value of the input in time.</returns>
        public static float GetAxisRelative(this Player player, string actionId, float absoluteToRelMult)
        {
            float inputValue = player.GetAxis(actionId);
            // Absolute axes such as a gamepad stick are scaled by frame time to act like mouse
            // deltas; a value of 1 at 0.01 s with a multiplier of 100 gives 1.
            if (player.GetAxisCoordinateMode(actionId) == AxisCoordinateMode.Absolute)
                inputValue *= Time.unscaledDeltaTime * absoluteToRelMult;
            return inputValue;
        }
    }
}
