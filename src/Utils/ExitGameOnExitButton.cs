using Rewired;
using UnityEngine;
using Brarenia.Core.Common;
using Brarenia.ElvaRex.Input;

namespace Brarenia.ElvaRex.Utils
{
    /// <summary>
    /// This utility closes the game when the exit button is pressed.
    /// </summary>
    public class ExitGameOnExitButton : MonoBehaviour
    {
        /// <summary>
        /// The player that is going to handle inputs for this object.
        /// </summary>
        private Player rewiredPlayer;

        /// <summary>
        /// Sign up for the input service.
        /// </summary>
        private void OnEnable() =>
            Service<InputUtilsService>.OnServiceReady += service => { rewiredPlayer = service.Player; };

        /// <summary>
        /// Close the game when the exit button is pressed.
        /// </summary>
        private void Update()
        {
            // Close if the action was triggered.
            if (rewiredPlayer?.GetButtonDown("Exit") ?? false)
                Brarenia.Core.Common.Utils.CloseGame();
        }
    }
}
