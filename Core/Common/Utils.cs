using UnityEngine;

namespace Brarenia.Core.Common
{
    /// <summary>
    /// Helpers for the whole game.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Close the game.
        /// </summary>
        public static void CloseGame() => Application.Quit();

        /// <summary>
        /// Bring an angle within [0, 360).
        /// </summary>
        /// <param name="angle">Angle in degrees.</param>
        /// <returns>The same angle within [0, 360).</returns>
        public static float SimplifyAngle(float angle)
        {
            float simplified = angle % 360;
            if (simplified < 0) simplified += 360;
            // A tiny negative angle rounds up to 360, which is 0.
            return simplified < 360 ? simplified : 0;
        }
    }
}
