using EcosDelUmbral.Networking;
using UnityEngine;
using UnityEngine.UIElements;

namespace EcosDelUmbral.UI
{
    /// <summary>
    /// Added by EcosAppBootstrap beside the UIDocument; its presence means the interface is set up.
    /// </summary>
    public sealed class EcosAppController : MonoBehaviour
    {
        private void OnEnable()
        {
            var configuration = RuntimeServerConfiguration.Load();
            // The stored session belongs to the API server it was issued by.
            var sessionId = SecureSessionStore.Create().Load(configuration.ApiUrl);
            var root = GetComponent<UIDocument>().rootVisualElement;
            root.Add(new Label
            {
                text = "Servidor de Ecos: " + configuration.ApiUrl + (sessionId == null ? " (sin sesión guardada)" : " (sesión guardada encontrada)")
            });
        }
    }
}
