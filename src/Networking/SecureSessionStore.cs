/*
 * Chooses where the session id is kept across runs. On a Windows player or in the Windows editor,
 * it is a generic entry in the Windows Credential Manager, reached through Advapi32. On every
 * other platform it is a store that keeps nothing. Each scope string maps to its own credential
 * target name, so different scopes never overwrite each other.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace EcosDelUmbral.Networking
{
    public static class SecureSessionStore {
        public static ISecureSessionStore Create() => Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor ? new WindowsCredentialSessionStore() : new VolatileSessionStore();
    }

    /// <summary>
    /// Load always returns null and Save and Clear do nothing, so no session survives a restart.
    /// </summary>
    internal sealed class VolatileSessionStore : ISecureSessionStore {
        public string Load(string scope) => null;
        public void Save(string scope, string sessionId) {}
        public void Clear(string scope) {}
    }

    internal sealed class WindowsCredentialSessionStore : ISecureSessionStore {
        private const uint GenericCredential = 1;
        private const uint PersistLocalMachine = 2;
        private const int ErrorNotFound = 1168;

        public string Load(string scope) {
            string target = Target(scope);
            // A failed read, including a missing entry, yields null. The buffer CredRead allocates
            // is released with CredFree in the finally block.
            if (!CredRead(target, GenericCredential, 0, out IntPtr pointer)) return null;
            try {
                NativeCredential credential = Marshal.PtrToStructure<NativeCredential>(pointer);
                if (credential.CredentialBlob == IntPtr.Zero || credential.CredentialBlobSize == 0) return null;
                // The blob size is in bytes and the text is UTF-16, so the size is halved. For
                // example, 12 bytes give 6 characters.
                return Marshal.PtrToStringUni(credential.CredentialBlob, (int)credential.CredentialBlobSize / 2);
            } finally { CredFree(pointer); }
        }

        public void Save(string scope, string sessionId) {
            // A blank session id removes the stored entry instead of writing an empty one.
            if (string.IsNullOrWhiteSpace(sessionId)) { Clear(scope); return; }
            byte[] blob = Encoding.Unicode.GetBytes(sessionId);
            // The unmanaged copy of the bytes is freed in the finally block, after CredWrite
            // returns.
            IntPtr pointer = Marshal.AllocHGlobal(blob.Length);
            try {
                Marshal.Copy(blob, 0, pointer, blob.Length);
                // Persist value 2 keeps the entry across logon sessions on this machine.
                NativeCredential credential = new NativeCredential { Type = GenericCredential, TargetName = Target(scope), CredentialBlobSize = (uint)blob.Length, CredentialBlob = pointer, Persist = PersistLocalMachine, UserName = Environment.UserName };
                if (!CredWrite(ref credential, 0)) Debug.LogWarning("No se pudo guardar la sesión segura de Ecos en Windows.");
            } finally { Marshal.FreeHGlobal(pointer); }
        }

        public void Clear(string scope) {
            // A not-found error means there was nothing to delete and is not logged. SetLastError
            // on the import makes GetLastWin32Error valid here.
            if (!CredDelete(Target(scope), GenericCredential, 0) && Marshal.GetLastWin32Error() != ErrorNotFound) Debug.LogWarning("No se pudo eliminar la sesión segura de Ecos en Windows.");
        }

        /// <summary>
        /// Hashes the scope with SHA-256 into 64 uppercase hex characters, so any scope gives a
        /// fixed-length target name. A null scope hashes like an empty one.
        /// </summary>
        private static string Target(string scope) {
            using SHA256 sha = SHA256.Create();
            byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(scope ?? string.Empty));
            return "EcosDelUmbral.Session." + BitConverter.ToString(hash).Replace("-", string.Empty);
        }

        /// <summary>
        /// The fields must keep this order and these types to match the native Unicode credential
        /// structure the Advapi32 calls read and write.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct NativeCredential {
            public uint Flags;
            public uint Type;
            public string TargetName;
            public string Comment;
            public FILETIME LastWritten;
            public uint CredentialBlobSize;
            public IntPtr CredentialBlob;
            public uint Persist;
            public uint AttributeCount;
            public IntPtr Attributes;
            public string TargetAlias;
            public string UserName;
        }

        /// <summary>
        /// On success the credential buffer belongs to the caller and must be released with
        /// CredFree.
        /// </summary>
        [DllImport("Advapi32.dll", EntryPoint = "CredReadW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool CredRead(string target, uint type, int reservedFlag, out IntPtr credentialPtr);

        [DllImport("Advapi32.dll", EntryPoint = "CredWriteW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool CredWrite(ref NativeCredential credential, uint flags);

        [DllImport("Advapi32.dll", EntryPoint = "CredDeleteW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool CredDelete(string target, uint type, uint flags);

        [DllImport("Advapi32.dll", EntryPoint = "CredFree")]
        private static extern void CredFree(IntPtr credential);
    }
}
