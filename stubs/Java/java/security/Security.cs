// Stand-in for java.security.KeyStore and SecureRandom (Java class library), written for
// 002's calls: a key store read from a PKCS#12 stream with its password; SecureRandom is only handed to SSLContext.init.
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace java.security
{
    [global::System.Serializable]
    public class SecureRandom : java.util.Random
    {
        public SecureRandom() { }
    }

    public class KeyStore : java.lang.Object
    {
        internal X509Certificate2Collection entries;

        protected KeyStore() { }

        /// <summary>
        /// Any non-null type is accepted and load always reads PKCS#12 data, while Java throws
        /// KeyStoreException for a type no provider supports.
        /// </summary>
        public static KeyStore getInstance(string type) => type == null ? throw new java.lang.NullPointerException() : new KeyStore();

        public void load(java.io.InputStream stream, char[] password)
        {
            entries = new X509Certificate2Collection();
            if (stream == null) return;
            byte[] data = java.io.IOUtil.readAll(stream);
            try
            {
                entries.Import(data, password == null ? null : new string(password), X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
            }
            catch (CryptographicException e) { throw new java.io.IOException("Invalid keystore format: " + e.Message, e); }
        }

        internal X509Certificate2Collection checkLoaded() => entries ?? throw new KeyStoreException("key store not loaded");
    }

    [global::System.Serializable]
    public class GeneralSecurityException : java.lang.Exception
    {
        public GeneralSecurityException(string message) : base(message) { }
    }

    [global::System.Serializable]
    public class KeyStoreException : GeneralSecurityException
    {
        public KeyStoreException(string message) : base(message) { }
    }
}
