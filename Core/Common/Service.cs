using System;

namespace Brarenia.Core.Common
{
    /// <summary>
    /// A singleton that tells the others when it is ready.
    /// </summary>
    /// <typeparam name="T">The service's own type.</typeparam>
    public abstract class Service<T> : Singleton<T> where T : Service<T>
    {
        /// <summary>
        /// Handlers waiting for the service to be ready.
        /// </summary>
        private static Action<T> waiting;

        /// <summary>
        /// Whether this instance is ready.
        /// </summary>
        private bool ready;

        /// <summary>
        /// Raised with the service once it is ready; a handler added after that runs at once.
        /// </summary>
        public static event Action<T> OnServiceReady
        {
            add
            {
                if (Instance != null && Instance.ready) value(Instance);
                else waiting += value;
            }
            remove => waiting -= value;
        }

        /// <summary>
        /// Mark the service as ready and run the waiting handlers once.
        /// </summary>
        protected void Ready()
        {
            ready = true;
            Action<T> handlers = waiting;
            waiting = null;
            handlers?.Invoke((T) this);
        }
    }
}
