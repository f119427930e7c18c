// Stand-in of the game engine (UnityEngine), not the engine: materials, shaders and textures; nothing is drawn.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public Material material;
    }

    public class Material : Object
    {
        public Texture mainTexture;

        public Material(Shader shader) => this.shader = shader ?? throw new ArgumentNullException(nameof(shader));

        public Shader shader { get; }
    }

    public class Shader : Object
    {
        // The .shader file beside the program that declares the name, else null.
        public static Shader Find(string name) =>
            Directory.EnumerateFiles(AppContext.BaseDirectory, "*.shader")
                .Any(file => File.ReadAllText(file).Contains($"Shader \"{name}\""))
                ? new Shader { name = name }
                : null;
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class RenderTexture : Texture
    {
        private bool released;

        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }

        public void Release() => released = true;

        public bool IsCreated() => !released;
    }
}
