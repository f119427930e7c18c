// Stand-in of the game engine (UnityEngine), not the engine: screen, time, application, log and attributes.
using System;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; private set; } = 1920;

        public static int height { get; private set; } = 1080;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float unscaledDeltaTime { get; internal set; }

        public static int frameCount { get; internal set; }
    }

    public static class Application
    {
        public static event Action quitting;

        /// <summary>
        /// Quit only raises quitting and the program runs on, unlike a Unity player build, which
        /// then closes.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    public static class Debug
    {
        public static void Log(object message, Object context = null) => Console.WriteLine(message);

        // Draws nothing: there is no renderer.
        public static void DrawRay(Vector3 start, Vector3 direction, Color color)
        {
        }
    }

    public class RangeAttribute : Attribute
    {
        public readonly float min, max;

        public RangeAttribute(float min, float max)
        {
            this.min = min;
            this.max = max;
        }
    }

    public class HideInInspectorAttribute : Attribute
    {
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string menuName, fileName;
    }
}
