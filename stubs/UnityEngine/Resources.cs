// Plain stand-in for the Unity engine's Resources folder and its image assets, Sprite and Texture2D.
using System.IO;
using System.Linq;
using UnityEngine.UIElements;

namespace UnityEngine
{
    public sealed class Texture2D : Object {}

    public sealed class Sprite : Object {}

    public static class Resources
    {
        private static readonly string[] ImageExtensions = { ".png", ".jpg" };

        /// <summary>
        /// Looks under Application.dataPath/Resources/: a ThemeStyleSheet from path + ".tss", a
        /// Texture2D from an image, and a Sprite from an image whose .meta file marks it as imported
        /// as a sprite (textureType: 8). Nothing found gives null.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            var file = Path.Combine(Application.dataPath, "Resources", path);
            var image = ImageExtensions.Select(extension => file + extension).FirstOrDefault(File.Exists);
            Object asset = null;
            if (typeof(T) == typeof(ThemeStyleSheet) && File.Exists(file + ".tss")) asset = new ThemeStyleSheet();
            else if (typeof(T) == typeof(Texture2D) && image != null) asset = new Texture2D();
            else if (typeof(T) == typeof(Sprite) && image != null && File.Exists(image + ".meta")
                && File.ReadLines(image + ".meta").Any(line => line.Trim() == "textureType: 8")) asset = new Sprite();
            if (asset != null) asset.name = Path.GetFileName(path);
            return (T)asset;
        }
    }
}
