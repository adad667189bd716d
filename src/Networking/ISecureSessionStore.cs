/*
 * Loads, saves and clears one session id per scope string.
 */
namespace EcosDelUmbral.Networking
{
    public interface ISecureSessionStore {
        string Load(string scope);
        void Save(string scope, string sessionId);
        void Clear(string scope);
    }
}
