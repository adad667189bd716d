/*
 * Builds the runtime UI after the first scene loads. It keeps the app running in the background
 * and makes sure a camera exists. Unless an EcosAppController already exists, it creates a
 * persistent host with a UIDocument whose panel settings are made in code, then attaches the
 * controller. The controller is added last, after the document has its settings.
 */
using UnityEngine;
using UnityEngine.UIElements;

namespace EcosDelUmbral.UI
{
    public static class EcosAppBootstrap
    {
        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.AfterSceneLoad)]
        private static void Initialize()
        {
            Application.runInBackground = true;
            EnsureBackgroundCamera();

            // An existing controller means the UI is already set up, so nothing is duplicated.
            if (Object.FindFirstObjectByType<EcosAppController>() != null) return;

            var host = new GameObject("Ecos del Umbral UI");
            Object.DontDestroyOnLoad(host);

            var panelSettings = ScriptableObject.CreateInstance<PanelSettings>();
            panelSettings.name = "Ecos Runtime Panel";
            panelSettings.scaleMode = PanelScaleMode.ScaleWithScreenSize;
            panelSettings.referenceResolution = new Vector2Int(1440, 900);
            // Expand scales the panel so the whole 1440×900 reference area fits the screen.
            panelSettings.screenMatchMode = PanelScreenMatchMode.Expand;
            var theme = Resources.Load<ThemeStyleSheet>("EcosRuntimeTheme");
            // Without the theme, setup stops before the document and controller are added.
            if (theme == null)
            {
                Debug.LogError("No se pudo cargar Resources/EcosRuntimeTheme.tss.");
                return;
            }
            panelSettings.themeStyleSheet = theme;

            var document = host.AddComponent<UIDocument>();
            document.panelSettings = panelSettings;
            host.AddComponent<EcosAppController>();
        }

        private static void EnsureBackgroundCamera()
        {
            // Any existing camera is enough; one is only created when none exists.
            if (Object.FindFirstObjectByType<Camera>() != null) return;
            var host = new GameObject("Ecos UI Background Camera");
            Object.DontDestroyOnLoad(host);
            var camera = host.AddComponent<Camera>();
            camera.clearFlags = CameraClearFlags.SolidColor;
            camera.backgroundColor = new Color32(7, 10, 16, 255);
            // A zero culling mask renders no objects, so this camera only clears to the dark
            // color; depth -100 makes it draw before other cameras.
            camera.cullingMask = 0;
            camera.depth = -100;
        }
    }
}
