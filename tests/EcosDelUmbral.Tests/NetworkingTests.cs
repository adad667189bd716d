/*
 * Tests RuntimeServerConfiguration. Load reads server-config.json from the folder one level above
 * Application.dataPath and fills in any missing, unreadable or invalid values. ResolveServerUrl
 * sets the scheme, path and trailing slash of the server address. The session store is also
 * checked: it does not read back a saved id.
 */
using System.IO;
using EcosDelUmbral.Networking;
using UnityEngine;
using Xunit;

namespace EcosDelUmbral.Tests
{
    public class NetworkingTests
    {
        /// <summary>
        /// Each call uses a new temp root with dataPath set to root/src, so the config file sits
        /// beside src. A null json writes no file at all.
        /// </summary>
        private static RuntimeServerConfiguration LoadWith(string json)
        {
            var root = Directory.CreateTempSubdirectory().FullName;
            Application.dataPath = Path.Combine(root, "src");
            if (json != null) File.WriteAllText(Path.Combine(root, "server-config.json"), json);
            return RuntimeServerConfiguration.Load();
        }

        [Fact]
        public void LoadReadsServerConfigBesideTheDataFolder()
        {
            var local = LoadWith("{\"serverUrl\":\"http://localhost:8080/other/\",\"assetUrl\":\"https://cdn.example.org/assets\"}");
            Assert.Equal("http://localhost:8080/EcosDelUmbralDev/", local.ServerUrl);
            Assert.Equal("http://localhost:8080/EcosDelUmbralDev/public/api/", local.ApiUrl);
            Assert.Equal("https://cdn.example.org/assets/", local.AssetUrl);

            // A server URL that already ends in public/ gets only api/ added, and a missing
            // assetUrl takes the ServerUrl.
            var published = LoadWith("{\"serverUrl\":\"https://play.example.org/public/\"}");
            Assert.Equal("https://play.example.org/public/api/", published.ApiUrl);
            Assert.Equal(published.ServerUrl, published.AssetUrl);

            var invalidApi = LoadWith("{\"serverUrl\":\"localhost\",\"apiUrl\":\"ftp://localhost/api\"}");
            Assert.Equal("http://localhost/EcosDelUmbralDev/public/api/", invalidApi.ApiUrl);

            // Broken JSON, a missing file and a null server URL all lead to the same default
            // server.
            var defaults = RuntimeServerConfiguration.ResolveServerUrl(null);
            Assert.Equal(defaults, LoadWith("{ not json").ServerUrl);
            Assert.Equal(defaults, LoadWith(null).ServerUrl);
            Assert.Equal(defaults + "public/api/", LoadWith(null).ApiUrl);
        }

        [Fact]
        public void ResolveServerUrlFollowsTheHostRules()
        {
            // For this host, http becomes https. The port and path are kept, and the query and
            // fragment are dropped.
            Assert.Equal("https://play.example.com:8443/app/", RuntimeServerConfiguration.ResolveServerUrl("http://play.example.com:8443/app/?x=1#top"));
            // Spaces are trimmed and https is added when no scheme is given.
            Assert.Equal("https://play.example.org/", RuntimeServerConfiguration.ResolveServerUrl(" play.example.org/ "));
            // Here the http scheme is kept, and the path only gains a trailing slash.
            Assert.Equal("http://play.example.org/app/", RuntimeServerConfiguration.ResolveServerUrl("http://play.example.org/app"));
            // A URL with an ftp scheme falls back to the default server.
            Assert.Equal(RuntimeServerConfiguration.ResolveServerUrl(null), RuntimeServerConfiguration.ResolveServerUrl("ftp://play.example.org"));
        }

        [Fact]
        public void SessionStoreForgetsOffWindows()
        {
            var store = SecureSessionStore.Create();
            // Load gives null right after Save for the same API URL, so the id is not kept.
            store.Save("https://play.example.org/api/", "abc");
            Assert.Null(store.Load("https://play.example.org/api/"));
        }
    }
}
