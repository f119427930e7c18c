/*
 * Handles the Player module of the in-game debug console. A Teleport command with six numeric
 * parameters moves and rotates the player singleton, and any other command is reported as not
 * recognized.
 */
using UnityEngine;
using Brarenia.Core.Common;
using Brarenia.Core.Debug.CommandProcessors;
using Brarenia.ElvaRex.Common;

namespace Brarenia.ElvaRex.Debug.CommandProcessors
{
    /// <summary>
    /// Command processor for the player.
    /// </summary>
    public class PlayerCommandProcessor : InGameCommandProcessor
    {
        /// <summary>
        /// Player.
        /// </summary>
        public override string ModuleName => "Player";

        /// <summary>
        /// Process the incomming command.
        /// </summary>
        /// <param name="command">Command.</param>
        /// <param name="parameters">Parameters.</param>
        protected override void ProcessCommand(string command, params string[] parameters)
        {
            switch (command)
            {
                default:
                    NotRecognized(command); // Not recognized.
                    break;

                case "Teleport": // Teleport with parameters x y z rx ry rz.
                    // The count is checked before parsing, so indexing parameters 0 to 5 cannot go
                    // out of range.
                    if (parameters.Length != 6)
                    {
                        WrongParamNumber(command, parameters.Length, 6);
                        return;
                    }

                    var position = new Vector3();
                    var rotation = new Vector3();

                    // Each value parses into one vector field, and the first failure reports and
                    // returns, so a partly filled vector is never applied; for example "1 2 x 0 90
                    // 0" stops at the third value.
                    if (!float.TryParse(parameters[0], out position.x)) { WrongParams(command); return; }
                    if (!float.TryParse(parameters[1], out position.y)) { WrongParams(command); return; }
                    if (!float.TryParse(parameters[2], out position.z)) { WrongParams(command); return; }
                    if (!float.TryParse(parameters[3], out rotation.x)) { WrongParams(command); return; }
                    if (!float.TryParse(parameters[4], out rotation.y)) { WrongParams(command); return; }
                    if (!float.TryParse(parameters[5], out rotation.z)) { WrongParams(command); return; }

                    // The position and the Euler-degree rotation are written as local values on
                    // the player's transform.
                    Singleton<Player>.Instance.Teleport(position, rotation);
                    break;
            }
        }
    }
}
