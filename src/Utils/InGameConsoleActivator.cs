using UnityEngine;
using Brarenia.Core.Common;
using Brarenia.Core.Debug;
using Brarenia.ElvaRex.Input;

namespace Brarenia.ElvaRex.Utils
{
    /// <summary>
    /// Shows and hides the In-Game console when pressing the designated button.
    /// </summary>
    public class InGameConsoleActivator : MonoBehaviour
    {
        /// <summary>
        /// Input Service.
        /// </summary>
        private InputUtilsService inputUtilsService;

        /// <summary>
        /// Sign up for the service.
        /// </summary>
        private void OnEnable() => Service<InputUtilsService>.OnServiceReady += service => { inputUtilsService = service; };

        /// <summary>
        /// Check if the button was pressed and toggle show.
        /// </summary>
        private void Update()
        {
            // The service is assigned only once the input service reports ready, so early frames
            // skip the toggle rather than dereference a null service.
            if (inputUtilsService == null) return; // No service.
            // GetButtonDown is true only on the frame of the press, so holding the button toggles
            // the console once.
            if (!inputUtilsService.Player.GetButtonDown("InGameConsole")) return; // Didnt press the button.
            
            // Toggle show.
            InGameConsole.Instance.Show = !InGameConsole.Instance.Show;
        }
    }
}
