using System;
using System.Linq;
using Brarenia.Core.Common;
using Brarenia.Core.Debug.CommandProcessors;

namespace Brarenia.Core.Debug
{
    /// <summary>
    /// Console in the game that hands typed commands to the command processors.
    /// </summary>
    public class InGameConsole : Singleton<InGameConsole>
    {
        /// <summary>
        /// Whether the console is shown.
        /// </summary>
        public bool Show;

        /// <summary>
        /// Run a typed line: module, command and parameters, split on blanks.
        /// </summary>
        /// <param name="line">The typed line.</param>
        public void Submit(string line)
        {
            // A hidden console takes no input.
            if (!Show) return;

            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return;

            InGameCommandProcessor processor = FindObjectsOfType<InGameCommandProcessor>()
                .FirstOrDefault(candidate => candidate.ModuleName == words[0]);
            if (processor == null)
                Logger.LogInfo($"Unknown module {words[0]}.", this);
            else
                processor.Process(words.Length > 1 ? words[1] : "", words.Skip(2).ToArray());
        }
    }
}
