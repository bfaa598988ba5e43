// Stand-in for org.xml.sax (SAX 2: InputSource, SAXException) and the org.xml.sax.ext/helpers and javax.xml.parsers/transform packages 002 imports, written for 002's calls.
namespace org.xml.sax
{
    public class InputSource : java.lang.Object
    {
        private string systemId, publicId, encoding;
        private java.io.InputStream byteStream;
        private java.io.Reader characterStream;
        public InputSource() { }
        public InputSource(string systemId) { this.systemId = systemId; }
        public InputSource(java.io.InputStream byteStream) { this.byteStream = byteStream; }
        public InputSource(java.io.Reader characterStream) { this.characterStream = characterStream; }
        public virtual string getSystemId() => systemId;
        public virtual void setSystemId(string systemId) { this.systemId = systemId; }
        public virtual string getPublicId() => publicId;
        public virtual void setPublicId(string publicId) { this.publicId = publicId; }
        public virtual string getEncoding() => encoding;
        public virtual void setEncoding(string encoding) { this.encoding = encoding; }
        public virtual java.io.InputStream getByteStream() => byteStream;
        public virtual void setByteStream(java.io.InputStream byteStream) { this.byteStream = byteStream; }
        public virtual java.io.Reader getCharacterStream() => characterStream;
        public virtual void setCharacterStream(java.io.Reader characterStream) { this.characterStream = characterStream; }
    }

    [System.Serializable]
    public class SAXException : java.lang.Exception
    {
        public SAXException() { }
        public SAXException(string message) : base(message) { }
        public SAXException(string message, System.Exception e) : base(message, e) { }
    }
}

// 002 imports these packages without using a name from them; each namespace needs one type to exist.
namespace org.xml.sax.ext { internal static class PackagePlaceholder { } }
namespace org.xml.sax.helpers { internal static class PackagePlaceholder { } }
namespace javax.xml.parsers { internal static class PackagePlaceholder { } }
namespace javax.xml.transform { internal static class PackagePlaceholder { } }
namespace javax.xml.transform.dom { internal static class PackagePlaceholder { } }
namespace javax.xml.transform.sax { internal static class PackagePlaceholder { } }
namespace javax.xml.transform.stream { internal static class PackagePlaceholder { } }
