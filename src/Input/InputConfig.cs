using System;
using Brarenia.Core.Configuration;

namespace Brarenia.ElvaRex.Input
{
    /// <summary>
    /// Input config.
    /// </summary>
    [Serializable]
    public class InputConfig : ConfigData
    {
        /// <summary>
        /// Movement speed of the character.
        /// </summary>
        public float CharacterSpeed;

        /// <summary>
        /// How fast the character moves when running.
        /// </summary>
        public float RunSpeed;

        /// <summary>
        /// Speed the jump action has.
        /// </summary>
        public float JumpSpeed;

        /// <summary>
        /// Max slope the character can jump off.
        /// </summary>
        public int MaxSlopeForJumping;

        /// <summary>
        /// Base multiplier to apply when using relative axes.
        /// </summary>
        public float CameraInputRelativeMultiplier = 100f;

        /// <summary>
        /// What player in rewired to get inputs from.
        /// </summary>
        public string RewiredPlayer = "System";
    }
}
