// Plain stand-in for the Unity engine's UI Toolkit (UnityEngine.UIElements): the visual tree, its
// style, UIDocument and panel settings. Nothing is laid out or drawn.
using System.Collections.Generic;

namespace UnityEngine.UIElements
{
    public struct Background
    {
        public Sprite sprite;
        public Texture2D texture;
    }

    public struct StyleBackground
    {
        public StyleBackground(Sprite sprite)
        {
            value = new Background { sprite = sprite };
        }

        public StyleBackground(Texture2D texture)
        {
            value = new Background { texture = texture };
        }

        public Background value { get; }
    }

    public interface IStyle
    {
        StyleBackground backgroundImage { get; set; }
    }

    public class VisualElement
    {
        private sealed class InlineStyle : IStyle
        {
            public StyleBackground backgroundImage { get; set; }
        }

        private readonly List<string> classes = new List<string>();
        private readonly List<VisualElement> children = new List<VisualElement>();

        public IStyle style { get; } = new InlineStyle();

        public void AddToClassList(string className)
        {
            if (!classes.Contains(className)) classes.Add(className);
        }

        public bool ClassListContains(string className) => classes.Contains(className);

        public IEnumerable<string> GetClasses() => classes;

        /// <summary>
        /// Unlike UI Toolkit, where Add removes the child from any earlier parent and sets its
        /// parent, this stub only appends it.
        /// </summary>
        public void Add(VisualElement child) => children.Add(child);

        public IEnumerable<VisualElement> Children() => children;
    }

    public class Label : VisualElement
    {
        public string text { get; set; }
    }

    public sealed class ThemeStyleSheet : ScriptableObject {}

    public enum PanelScaleMode { ScaleWithScreenSize = 2 }

    public enum PanelScreenMatchMode { Expand = 2 }

    public sealed class PanelSettings : ScriptableObject
    {
        public PanelScaleMode scaleMode { get; set; }
        public Vector2Int referenceResolution { get; set; }
        public PanelScreenMatchMode screenMatchMode { get; set; }
        public ThemeStyleSheet themeStyleSheet { get; set; }
    }

    public sealed class UIDocument : MonoBehaviour
    {
        public PanelSettings panelSettings { get; set; }
        public VisualElement rootVisualElement { get; } = new VisualElement();
    }
}
