using System;
using Brarenia.Core.Common;

namespace Brarenia.Core.Screen
{
    /// <summary>
    /// Tells when the screen resolution changes.
    /// </summary>
    public class ScreenManager : Singleton<ScreenManager>
    {
        /// <summary>
        /// Raised with the new width and height.
        /// </summary>
        public event Action<int, int> ResolutionUpdated;

        /// <summary>
        /// Width seen last.
        /// </summary>
        private int width = UnityEngine.Screen.width;

        /// <summary>
        /// Height seen last.
        /// </summary>
        private int height = UnityEngine.Screen.height;

        /// <summary>
        /// Check the resolution.
        /// </summary>
        private void Update()
        {
            if (UnityEngine.Screen.width == width && UnityEngine.Screen.height == height) return;

            width = UnityEngine.Screen.width;
            height = UnityEngine.Screen.height;
            ResolutionUpdated?.Invoke(width, height);
        }
    }
}
