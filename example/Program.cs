using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Brarenia.Core.Configuration;
using Brarenia.Core.Debug;
using Brarenia.Core.Screen;
using Brarenia.ElvaRex.Common;
using Brarenia.ElvaRex.Debug.CommandProcessors;
using Brarenia.ElvaRex.GUI;
using Brarenia.ElvaRex.Input;
using Brarenia.ElvaRex.Portals;
using Brarenia.ElvaRex.Utils;

namespace Brarenia.ElvaRex.Example
{
    /// <summary>
    /// The start: builds one scene and plays a frame for each typed line.
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Service that holds the config files.
        /// </summary>
        public ConfigurationManager Configuration;

        /// <summary>
        /// The player.
        /// </summary>
        public Player Player;

        /// <summary>
        /// The portal ahead of the player.
        /// </summary>
        public Portal Portal;

        /// <summary>
        /// Where the portal leads.
        /// </summary>
        public PortalTarget Target;

        /// <summary>
        /// The button that quits the game.
        /// </summary>
        public Button QuitButton;

        /// <summary>
        /// The scene's objects, in the order they are activated.
        /// </summary>
        private readonly List<GameObject> objects = new List<GameObject>();

        /// <summary>
        /// Play the lines typed on standard input until it ends or the game quits.
        /// </summary>
        public static void Main()
        {
            bool quit = false;
            Application.quitting += () => quit = true;
            Program scene = Build();
            string line;
            while (!quit && (line = Console.ReadLine()) != null) Console.WriteLine(scene.Play(line));
        }

        /// <summary>
        /// Build the scene as the engine loads one: objects wired while inactive, then activated.
        /// </summary>
        /// <returns>The scene.</returns>
        public static Program Build()
        {
            // A scene load replaces the one before.
            Engine.Unload();
            var scene = new Program();

            GameObject services = scene.Make("Services", new Vector3(), new Vector3());
            scene.Configuration = services.AddComponent<ConfigurationManager>();
            scene.Configuration.ConfigFiles.Add(ScriptableObject.CreateInstance<PlayerConfigFile>());
            scene.Configuration.ConfigFiles.Add(ScriptableObject.CreateInstance<InputConfigFile>());
            services.AddComponent<InputUtilsService>();
            services.AddComponent<ScreenManager>();

            GameObject player = scene.Make("Player", new Vector3(0, 1, 0), new Vector3());
            player.tag = "Player";
            player.layer = 8;
            player.AddComponent<BoxCollider>().size = new Vector3(0.5f, 2, 0.5f);
            scene.Player = player.AddComponent<Player>();
            scene.Player.Body = scene.Make("Body", new Vector3(), new Vector3(), player.transform).transform;
            GameObject head = scene.Make("Head", new Vector3(0, 0.7f, 0), new Vector3(), player.transform);
            head.AddComponent<Camera>();
            scene.Player.Head = head.transform;

            GameObject debug = scene.Make("Debug", new Vector3(), new Vector3());
            debug.AddComponent<InGameConsole>();
            debug.AddComponent<PlayerCommandProcessor>();
            debug.AddComponent<InGameConsoleActivator>();
            debug.AddComponent<ExitGameOnExitButton>();
            GameObject quit = scene.Make("Quit", new Vector3(), new Vector3());
            scene.QuitButton = quit.AddComponent<Button>();
            quit.AddComponent<CloseGameOnButtonClick>();

            scene.Box("Floor", new Vector3(0, -0.5f, 0), new Vector3(), new Vector3(100, 1, 100));
            scene.Box("Ramp", new Vector3(-10, 0, 0), new Vector3(20, 0, 0), new Vector3(4, 1, 8));
            scene.Box("Wall", new Vector3(10, 1.5f, 0), new Vector3(), new Vector3(1, 3, 20));

            BoxCollider portal = scene.Box("Portal", new Vector3(0, 1.5f, 5), new Vector3(0, 30, 0), new Vector3(2, 3, 0.5f));
            portal.isTrigger = true;
            scene.Portal = portal.gameObject.AddComponent<Portal>();
            scene.Portal.RenderingCollider = portal;
            scene.Portal.RenderPlane = portal.gameObject.AddComponent<Renderer>();
            scene.Portal.Teleporter = portal.gameObject.AddComponent<PortalTeleporter>();

            GameObject target = scene.Make("Target", new Vector3(20, 1, 20), new Vector3(0, 90, 0));
            scene.Portal.Target = scene.Target = target.AddComponent<PortalTarget>();
            scene.Target.TargetPosition = target.transform;
            // The camera prefab is an asset: it stays inactive.
            var prefab = new GameObject("PortalCamera");
            prefab.SetActive(false);
            scene.Target.PortalCameraPrefab = prefab.AddComponent<PortalCamera>();
            scene.Target.PortalCameraPrefab.Camera = prefab.AddComponent<Camera>();

            scene.objects.ForEach(made => made.SetActive(true));
            return scene;
        }

        /// <summary>
        /// Play one frame for a typed line.
        /// </summary>
        /// <param name="line">`press ACTION`, `click`, `resize W H`, or a line for the in-game console.</param>
        /// <returns>The status after the frame.</returns>
        public string Play(string line)
        {
            string[] words = line.Split(' ');
            if (words[0] == "press") InputUtilsService.Instance.Player.PressButton(words[1]);
            else if (line == "click") QuitButton.onClick.Invoke();
            else if (words[0] == "resize") Screen.SetResolution(int.Parse(words[1]), int.Parse(words[2]), false);
            else InGameConsole.Instance.Submit(line);
            Engine.Step(1f / 60);

            Transform pose = Player.transform;
            Texture texture = Portal.Material.mainTexture;
            return $"position {pose.localPosition} rotation {pose.localRotation.eulerAngles} " +
                   $"grounded {Player.Grounded} slope {Player.SlopeAngle:0.#} " +
                   $"console {(InGameConsole.Instance.Show ? "shown" : "hidden")} " +
                   $"portal {(texture == null ? "none" : texture.width + "x" + texture.height)}";
        }

        /// <summary>
        /// Make an inactive object of the scene.
        /// </summary>
        /// <param name="name">Name.</param>
        /// <param name="position">Local position.</param>
        /// <param name="rotation">Local Euler angles.</param>
        /// <param name="parent">Parent, if any.</param>
        /// <returns>The object.</returns>
        private GameObject Make(string name, Vector3 position, Vector3 rotation, Transform parent = null)
        {
            var made = new GameObject(name);
            made.SetActive(false);
            made.transform.SetParent(parent);
            made.transform.localPosition = position;
            made.transform.localRotation = Quaternion.Euler(rotation);
            objects.Add(made);
            return made;
        }

        /// <summary>
        /// Make an inactive object with a box collider.
        /// </summary>
        /// <param name="name">Name.</param>
        /// <param name="position">Local position.</param>
        /// <param name="rotation">Local Euler angles.</param>
        /// <param name="size">Size of the box.</param>
        /// <returns>The box.</returns>
        private BoxCollider Box(string name, Vector3 position, Vector3 rotation, Vector3 size)
        {
            BoxCollider box = Make(name, position, rotation).AddComponent<BoxCollider>();
            box.size = size;
            return box;
        }
    }
}
