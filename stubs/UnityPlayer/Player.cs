// Plain stand-in for the Unity engine's player: it starts the game's scripts as the engine does
// after the first scene loads, then prints the scene in place of a renderer. No more than that.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UIElements;
using Object = UnityEngine.Object;

namespace UnityPlayer
{
    public static class Player
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("Uso: UnityPlayer <carpeta de datos>");
                return 1;
            }
            Start(args[0]);
            PrintScene();
            return 0;
        }

        /// <summary>
        /// Sets the data folder and calls each [RuntimeInitializeOnLoadMethod(AfterSceneLoad)]
        /// method of the game's assembly.
        /// </summary>
        public static void Start(string dataFolder)
        {
            Application.dataPath = Path.GetFullPath(dataFolder);
            var methods = Assembly.Load("EcosDelUmbral").GetTypes()
                .SelectMany(type => type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic));
            foreach (var method in methods)
            {
                // Each Start call runs these methods again, whereas Unity runs them once when the
                // game launches.
                if (method.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>()?.loadType == RuntimeInitializeLoadType.AfterSceneLoad)
                    method.Invoke(null, null);
            }
        }

        private static void PrintScene()
        {
            foreach (var gameObject in Object.FindObjectsByType<GameObject>(FindObjectsSortMode.None))
            {
                Console.WriteLine(gameObject.name);
                foreach (var component in gameObject.GetComponents<Component>())
                {
                    Console.WriteLine("  " + component.GetType().Name);
                    if (component is Camera camera)
                        Console.WriteLine("    clearFlags=" + camera.clearFlags + " backgroundColor=" + camera.backgroundColor + " cullingMask=" + camera.cullingMask + " depth=" + camera.depth);
                    if (component is UIDocument document)
                    {
                        var settings = document.panelSettings;
                        Console.WriteLine("    panelSettings=" + settings.name + " scaleMode=" + settings.scaleMode + " referenceResolution=" + settings.referenceResolution
                            + " screenMatchMode=" + settings.screenMatchMode + " theme=" + settings.themeStyleSheet.name);
                        PrintTree(document.rootVisualElement, "    ");
                    }
                }
            }
        }

        private static void PrintTree(VisualElement element, string indent)
        {
            var classes = string.Concat(element.GetClasses().Select(className => " ." + className));
            var text = element is Label label ? " \"" + label.text + "\"" : string.Empty;
            Console.WriteLine(indent + element.GetType().Name + classes + text);
            foreach (var child in element.Children()) PrintTree(child, indent + "  ");
        }
    }
}
