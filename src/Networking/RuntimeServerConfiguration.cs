/*
 * Builds the server, API and asset URLs from server-config.json, found in the parent folder of the
 * Unity data path. A missing or unreadable file falls back to the built-in default server. The
 * server URL is resolved first because the API and asset URLs default from it. Every URL returned
 * ends in exactly one slash.
 */
using System;
using System.IO;
using UnityEngine;

namespace EcosDelUmbral.Networking
{
    public sealed class RuntimeServerConfiguration {
        private const string DefaultServerUrl = "http://192.168.100.21/EcosDelUmbralDev/";
        private const string DevelopmentApplicationPath = "/EcosDelUmbralDev/";
        private RuntimeServerConfiguration(string serverUrl, string apiUrl, string assetUrl, string filePath) {
            ServerUrl = serverUrl; ApiUrl = apiUrl; AssetUrl = assetUrl; FilePath = filePath;
        }

        public static RuntimeServerConfiguration Load() {
            // Falls back to the data path itself when it has no parent directory.
            string root = Directory.GetParent(Application.dataPath)?.FullName ?? Application.dataPath;
            string path = Path.Combine(root, "server-config.json");
            ServerConfigurationData data = new ServerConfigurationData();
            if (File.Exists(path)) {
                // A null parse result or any exception leaves an empty data object, so every URL
                // then takes its default.
                try { data = JsonUtility.FromJson<ServerConfigurationData>(File.ReadAllText(path)) ?? new ServerConfigurationData(); }
                catch (Exception exception) { Debug.LogWarning("No se pudo leer server-config.json; se usará el servidor LAN predeterminado. " + exception.Message); }
            } else Debug.LogWarning("No se encontró server-config.json; se usará el servidor LAN predeterminado.");

            string serverUrl = ResolveServerUrl(data.serverUrl);
            // An empty apiUrl is derived from the resolved server URL, and an empty assetUrl is
            // the server URL itself.
            string apiUrl = ValidatedUrl(data.apiUrl, DefaultApiUrl(serverUrl), "apiUrl");
            string assetUrl = ValidatedUrl(data.assetUrl, serverUrl, "assetUrl");
            Debug.Log("Servidor Ecos: API=" + apiUrl + "; recursos=" + assetUrl + "; configuración=" + path);
            return new RuntimeServerConfiguration(serverUrl, apiUrl, assetUrl, path);
        }

        public static string ResolveServerUrl(string candidate) {
            // Trims whitespace and every trailing slash. A blank value takes the default.
            string value = string.IsNullOrWhiteSpace(candidate) ? DefaultServerUrl : candidate.Trim().TrimEnd('/');
            if (!value.Contains("://")) value = value.StartsWith("192.168.", StringComparison.Ordinal)
                || value.StartsWith("localhost", StringComparison.OrdinalIgnoreCase)
                || value.StartsWith("127.0.0.1", StringComparison.Ordinal) ? "http://" + value : "https://" + value;
            if (!Uri.TryCreate(value, UriKind.Absolute, out Uri uri) || uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps) {
                Debug.LogWarning("serverUrl no contiene un host HTTP válido; se usará " + DefaultServerUrl + ".");
                // This recursion ends because the default URL always parses as http.
                return ResolveServerUrl(DefaultServerUrl);
            }

            // Drops any query or fragment so that paths can be appended cleanly later.
            UriBuilder builder = new UriBuilder(uri) { Query = string.Empty, Fragment = string.Empty };
            // LAN and loopback hosts are forced to http, and their path is replaced by
            // DevelopmentApplicationPath. Any path in the configuration is discarded, so
            // localhost:8080/x becomes localhost:8080 on that fixed path.
            if (uri.Host.StartsWith("192.168.", StringComparison.Ordinal) || uri.Host.Equals("localhost", StringComparison.OrdinalIgnoreCase) || uri.Host.Equals("127.0.0.1", StringComparison.Ordinal)) {
                builder.Scheme = Uri.UriSchemeHttp;
                // A port of -1 omits the port when it is the scheme default.
                builder.Port = uri.IsDefaultPort ? -1 : uri.Port;
                builder.Path = DevelopmentApplicationPath;
            } else if (uri.Host.EndsWith(".com", StringComparison.OrdinalIgnoreCase)) {
                builder.Scheme = Uri.UriSchemeHttps;
                builder.Port = uri.IsDefaultPort ? -1 : uri.Port;
            }
            // Normalizes to exactly one trailing slash.
            return builder.Uri.AbsoluteUri.TrimEnd('/') + "/";
        }

        private static string DefaultApiUrl(string serverUrl) {
            Uri uri = new Uri(serverUrl, UriKind.Absolute);
            string path = uri.AbsolutePath.Trim('/');
            return path.EndsWith("public", StringComparison.OrdinalIgnoreCase) ? serverUrl + "api/" : serverUrl + "public/api/";
        }

        /// <summary>
        /// A blank or non-http(s) candidate is replaced by the fallback, which is then used as
        /// given apart from the trailing slash.
        /// </summary>
        private static string ValidatedUrl(string candidate, string fallback, string fieldName) {
            string value = string.IsNullOrWhiteSpace(candidate) ? fallback : candidate.Trim();
            if (!Uri.TryCreate(value, UriKind.Absolute, out Uri uri) || uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps) {
                Debug.LogWarning(fieldName + " no contiene una URL HTTP válida; se usará " + fallback + ".");
                value = fallback;
            }
            return value.TrimEnd('/') + "/";
        }
        /// <summary>
        /// All four values are set once by the private constructor and then read through these
        /// properties.
        /// </summary>
        public string ServerUrl { get; }
        public string ApiUrl { get; }
        public string AssetUrl { get; }
        public string FilePath { get; }
    }
}
