// Plain stand-in for the Unity engine's scene objects (UnityEngine.Object, GameObject, components,
// Camera), not the engine itself: only the members that the game's scripts and the player call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum FindObjectsSortMode { None }

    public class Object
    {
        // The live scene: every game object and component created since the start.
        private static readonly List<Object> Live = new List<Object>();

        public string name { get; set; }

        internal static void Register(Object item) => Live.Add(item);

        public static T FindFirstObjectByType<T>() where T : Object => Live.OfType<T>().FirstOrDefault();

        public static T[] FindObjectsByType<T>(FindObjectsSortMode sortMode) where T : Object => Live.OfType<T>().ToArray();

        /// <summary>
        /// The stand-in never unloads a scene, so every object already outlives scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) {}
    }

    public sealed class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Register(this);
        }

        /// <summary>
        /// A MonoBehaviour gets its Awake and then its OnEnable message, as the engine sends them.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Register(component);
            if (component is MonoBehaviour)
            {
                foreach (var message in new[] { "Awake", "OnEnable" })
                    typeof(T).GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
            }
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component {}

    public class MonoBehaviour : Behaviour {}

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    public enum CameraClearFlags { SolidColor = 2 }

    public sealed class Camera : Behaviour
    {
        public CameraClearFlags clearFlags { get; set; }
        public Color backgroundColor { get; set; }
        public int cullingMask { get; set; }
        public float depth { get; set; }
    }
}
