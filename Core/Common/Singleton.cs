using UnityEngine;

namespace Brarenia.Core.Common
{
    /// <summary>
    /// A behaviour that others reach through its one instance.
    /// </summary>
    /// <typeparam name="T">The behaviour's own type.</typeparam>
    public abstract class Singleton<T> : MonoBehaviour where T : Singleton<T>
    {
        /// <summary>
        /// The instance, set when it wakes up.
        /// </summary>
        public static T Instance { get; private set; }

        /// <summary>
        /// Become the instance.
        /// </summary>
        protected virtual void Awake() => Instance = (T) this;
    }
}
