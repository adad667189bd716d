using System;

namespace EcosDelUmbral.Networking
{
    /// <summary>
    /// The fields of server-config.json, read by RuntimeServerConfiguration.Load. A missing field
    /// stays null and takes its default there.
    /// </summary>
    [Serializable] public sealed class ServerConfigurationData { public string serverUrl; public string apiUrl; public string assetUrl; }
}
