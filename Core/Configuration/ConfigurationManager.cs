using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Brarenia.Core.Common;

namespace Brarenia.Core.Configuration
{
    /// <summary>
    /// Service that hands out the config files.
    /// </summary>
    public class ConfigurationManager : Service<ConfigurationManager>
    {
        /// <summary>
        /// The config files of the game.
        /// </summary>
        public List<ScriptableObject> ConfigFiles = new List<ScriptableObject>();

        /// <summary>
        /// Get the config file of a type.
        /// </summary>
        /// <typeparam name="T">Config file type.</typeparam>
        /// <returns>The file of that type.</returns>
        public T GetConfig<T>() where T : ScriptableObject => ConfigFiles.OfType<T>().FirstOrDefault();

        /// <summary>
        /// The files are set from the start, so the service is ready once enabled.
        /// </summary>
        private void OnEnable() => Ready();
    }
}
