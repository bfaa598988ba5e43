// Stand-in for java.security.KeyStore, Provider, SecureRandom and SecureRandomSpi (Java class library), written for
// 002's calls: a key store read from a PKCS#12 stream with its password; random bytes from the system generator.
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace java.security
{
    [global::System.Serializable]
    public abstract class Provider : java.util.Properties
    {
        protected Provider() { }
        protected Provider(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public abstract class SecureRandomSpi : java.lang.Object, java.io.Serializable.__Interface
    {
        protected SecureRandomSpi() { }
        protected SecureRandomSpi(SerializationInfo info, StreamingContext context) { }
    }

    [global::System.Serializable]
    public class SecureRandom : java.util.Random
    {
        [global::System.NonSerialized] readonly RandomNumberGenerator rng = RandomNumberGenerator.Create();

        public SecureRandom() { }
        public SecureRandom(byte[] seed) { }
        protected SecureRandom(SecureRandomSpi secureRandomSpi, Provider provider) { }
        protected SecureRandom(SerializationInfo info, StreamingContext context) : base(info, context) { }

        protected override int next(int bits)
        {
            var b = new byte[4];
            lock (rng) rng.GetBytes(b);
            int v = global::System.BitConverter.ToInt32(b, 0);
            return bits >= 32 ? v : (int)((uint)v >> (32 - bits));
        }

        public override void nextBytes(byte[] bytes) { lock (rng) rng.GetBytes(bytes); }
    }

    public class KeyStore : java.lang.Object
    {
        public interface LoadStoreParameter { }

        readonly string type;
        internal X509Certificate2Collection entries;
        internal char[] password;

        protected KeyStore(string type) { this.type = type; }

        public static KeyStore getInstance(string type) => new KeyStore(type ?? throw new java.lang.NullPointerException("null type name"));
        public static KeyStore getInstance(string type, string provider) => getInstance(type);
        public static KeyStore getInstance(string type, Provider provider) => getInstance(type);

        public static KeyStore getInstance(java.io.File file, char[] password)
        {
            var ks = new KeyStore("PKCS12");
            var @in = new java.io.FileInputStream(file);
            try { ks.load(@in, password); } finally { @in.close(); }
            return ks;
        }

        public static KeyStore getInstance(java.io.File file, LoadStoreParameter param) => getInstance(file, (char[])null);

        public string getType() => type;

        public void load(LoadStoreParameter param) => load(null, null);

        public void load(java.io.InputStream stream, char[] password)
        {
            entries = new X509Certificate2Collection();
            this.password = password;
            if (stream == null) return;
            byte[] data = java.io.IOUtil.readAll(stream);
            try
            {
                entries.Import(data, password == null ? null : new string(password), X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
            }
            catch (CryptographicException e) { throw new java.io.IOException("Invalid keystore format: " + e.Message, e); }
        }

        public int size() => checkLoaded().Count;

        internal X509Certificate2Collection checkLoaded() => entries ?? throw new KeyStoreException("Uninitialized keystore");
    }

    [global::System.Serializable]
    public class GeneralSecurityException : java.lang.Exception
    {
        public GeneralSecurityException() { }
        public GeneralSecurityException(string message) : base(message) { }
        protected GeneralSecurityException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class KeyStoreException : GeneralSecurityException
    {
        public KeyStoreException(string message) : base(message) { }
        protected KeyStoreException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
