using UnityEngine;

namespace Brarenia.Core.Debug
{
    /// <summary>
    /// Writes to the game's log.
    /// </summary>
    public static class Logger
    {
        /// <summary>
        /// Log an information message.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="context">Object the message is about.</param>
        public static void LogInfo(string message, Object context) => UnityEngine.Debug.Log(message, context);
    }
}
