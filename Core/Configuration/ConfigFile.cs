using UnityEngine;

namespace Brarenia.Core.Configuration
{
    /// <summary>
    /// The asset that holds a config.
    /// </summary>
    /// <typeparam name="T">Config type.</typeparam>
    public abstract class ConfigFile<T> : ScriptableObject where T : ConfigData, new()
    {
        /// <summary>
        /// The config.
        /// </summary>
        public T ConfigData = new T();
    }
}
