// Stand-in for java.security.cert.Certificate and X509Certificate (Java class library): a certificate over the .NET
// X509Certificate2 it came from.
using System.Runtime.Serialization;

namespace java.security.cert
{
    [global::System.Serializable]
    public abstract class Certificate : java.lang.Object, java.io.Serializable.__Interface
    {
        /// <summary>
        /// Unlike Java's Certificate, no type string is taken here and there is no getType.
        /// </summary>
        protected Certificate() { }
        public abstract byte[] getEncoded();
        public override bool equals(object o) => o is Certificate c && global::System.Linq.Enumerable.SequenceEqual(getEncoded(), c.getEncoded());
        public override int hashCode() { int h = 0; foreach (byte b in getEncoded()) h = unchecked(31 * h + (sbyte)b); return h; }
    }

    [global::System.Serializable]
    public abstract class X509Certificate : Certificate
    {
        protected X509Certificate() { }

        internal static X509Certificate of(global::System.Security.Cryptography.X509Certificates.X509Certificate2 c) => new NetX509(c);

        sealed class NetX509 : X509Certificate
        {
            readonly global::System.Security.Cryptography.X509Certificates.X509Certificate2 c;
            internal NetX509(global::System.Security.Cryptography.X509Certificates.X509Certificate2 c) { this.c = c; }
            public override byte[] getEncoded() => c.RawData;
            public override string toString() => c.ToString();
        }
    }
}
