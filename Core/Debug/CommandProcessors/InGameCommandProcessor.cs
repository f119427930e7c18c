using UnityEngine;

namespace Brarenia.Core.Debug.CommandProcessors
{
    /// <summary>
    /// Runs the console commands of one module.
    /// </summary>
    public abstract class InGameCommandProcessor : MonoBehaviour
    {
        /// <summary>
        /// The module name typed before the command.
        /// </summary>
        public abstract string ModuleName { get; }

        /// <summary>
        /// Run a command that the console hands on.
        /// </summary>
        /// <param name="command">Command.</param>
        /// <param name="parameters">Parameters.</param>
        internal void Process(string command, string[] parameters) => ProcessCommand(command, parameters);

        /// <summary>
        /// Process the incoming command.
        /// </summary>
        /// <param name="command">Command.</param>
        /// <param name="parameters">Parameters.</param>
        protected abstract void ProcessCommand(string command, params string[] parameters);

        /// <summary>
        /// Tell that the command is unknown.
        /// </summary>
        /// <param name="command">Command.</param>
        protected void NotRecognized(string command) =>
            Logger.LogInfo($"{ModuleName} {command}: command not recognized.", this);

        /// <summary>
        /// Tell that the command got a wrong number of parameters.
        /// </summary>
        /// <param name="command">Command.</param>
        /// <param name="given">Parameters given.</param>
        /// <param name="expected">Parameters expected.</param>
        protected void WrongParamNumber(string command, int given, int expected) =>
            Logger.LogInfo($"{ModuleName} {command}: {given} parameters given, {expected} expected.", this);

        /// <summary>
        /// Tell that the command's parameters are not valid.
        /// </summary>
        /// <param name="command">Command.</param>
        protected void WrongParams(string command) =>
            Logger.LogInfo($"{ModuleName} {command}: parameters not valid.", this);
    }
}
