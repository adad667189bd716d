using System;
using System.IO;
using System.Linq;
using EcosDelUmbral.UI;
using UnityEngine;
using UnityEngine.UIElements;
using UnityPlayer;
using Xunit;
using Object = UnityEngine.Object;

// The tests share the engine stand-in's static state: its data folder and live objects.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EcosDelUmbral.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartBuildsCameraAndPanelOnlyWithTheThemeAndOnlyOnce()
        {
            var root = Directory.CreateTempSubdirectory().FullName;
            var data = Path.Combine(root, "src");
            Directory.CreateDirectory(Path.Combine(data, "Resources"));
            File.WriteAllText(Path.Combine(root, "server-config.json"), "{\"serverUrl\":\"localhost:8080\"}");
            var errors = new StringWriter();
            var standardError = Console.Error;
            Console.SetError(errors);
            try { Player.Start(data); }
            finally { Console.SetError(standardError); }

            Assert.Contains("No se pudo cargar Resources/EcosRuntimeTheme.tss.", errors.ToString());
            // Single holds because only this first start has created a UI host so far. That host
            // got no components, because the theme was missing.
            var emptyHost = Object.FindObjectsByType<GameObject>(FindObjectsSortMode.None).Single(o => o.name == "Ecos del Umbral UI");
            Assert.Empty(emptyHost.GetComponents<Component>());
            var camera = Object.FindFirstObjectByType<Camera>();
            Assert.Equal(CameraClearFlags.SolidColor, camera.clearFlags);
            Assert.Equal(0, camera.cullingMask);
            // The camera keeps a fixed depth of -100 and a culling mask of 0, and it is built even
            // when the theme fails.
            Assert.Equal(-100f, camera.depth);

            // The test output folder carries EcosRuntimeTheme.tss. Copying it into Resources lets
            // the next Load<ThemeStyleSheet> find it.
            File.Copy(Path.Combine(AppContext.BaseDirectory, "Resources", "EcosRuntimeTheme.tss"), Path.Combine(data, "Resources", "EcosRuntimeTheme.tss"));
            Player.Start(data);
            // The first start added no EcosAppController, so the first one found is the one from
            // this second start.
            var controller = Object.FindFirstObjectByType<EcosAppController>();
            var settings = controller.GetComponent<UIDocument>().panelSettings;
            Assert.Equal(PanelScaleMode.ScaleWithScreenSize, settings.scaleMode);
            Assert.Equal(new Vector2Int(1440, 900), settings.referenceResolution);
            Assert.Equal(PanelScreenMatchMode.Expand, settings.screenMatchMode);
            Assert.Equal("EcosRuntimeTheme", settings.themeStyleSheet.name);
            var label = Assert.IsType<Label>(Assert.Single(controller.GetComponent<UIDocument>().rootVisualElement.Children()));
            // The address comes from "localhost:8080", which gains http, the EcosDelUmbralDev path
            // and public/api/.
            Assert.Contains("http://localhost:8080/EcosDelUmbralDev/public/api/", label.text);

            // Counting every live object before and after shows that a start after a successful
            // one creates nothing new.
            var count = Object.FindObjectsByType<Object>(FindObjectsSortMode.None).Length;
            Player.Start(data);
            Assert.Equal(count, Object.FindObjectsByType<Object>(FindObjectsSortMode.None).Length);
        }
    }
}
