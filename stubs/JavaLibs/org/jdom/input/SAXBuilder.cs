// Stand-in for org.jdom.input.SAXBuilder (JDOM 1.x): builds the org.jdom tree with System.Xml's XmlReader, written for 002's calls.
using System.Xml;

namespace org.jdom.input
{
    public class SAXBuilder : java.lang.Object
    {
        public SAXBuilder() { }

        // External DTDs and external entities are never fetched by this builder, whatever the features say.
        public virtual void setFeature(string name, bool value) { }

        public virtual Document build(java.io.File file) => build(file.getAbsolutePath());
        public virtual Document build(java.net.URL url)
        {
            byte[] data;
            try { data = JavaLibs.JIO.readAll(url); } catch (System.Exception e) { throw JavaLibs.JIO.map(e); }
            return parse(() => XmlReader.Create(new System.IO.MemoryStream(data), settings(), url.toString()));
        }
        public virtual Document build(string systemId)
        {
            if (systemId == null) throw new java.lang.NullPointerException("Unable to build a URI from a null systemID");
            if (System.Uri.TryCreate(systemId, System.UriKind.Absolute, out var uri) && !uri.IsFile && uri.Scheme.Length > 1)
                return build(new java.net.URL(systemId));
            string path = uri != null && uri.IsFile && systemId.StartsWith("file:") ? uri.LocalPath : systemId;
            byte[] data;
            try { data = System.IO.File.ReadAllBytes(path); } catch (System.Exception e) { throw JavaLibs.JIO.map(e); }
            return parse(() => XmlReader.Create(new System.IO.MemoryStream(data), settings(), new System.Uri(System.IO.Path.GetFullPath(path)).AbsoluteUri));
        }
        public virtual Document build(java.io.InputStream @in) => build(@in, null);
        public virtual Document build(java.io.InputStream @in, string systemId)
        {
            var data = JavaLibs.JIO.readAll(@in);
            return parse(() => XmlReader.Create(new System.IO.MemoryStream(data), settings(), systemId));
        }
        public virtual Document build(java.io.Reader reader) => build(reader, null);
        public virtual Document build(java.io.Reader reader, string systemId)
        {
            var text = JavaLibs.JIO.readAll(reader);
            return parse(() => XmlReader.Create(new System.IO.StringReader(text), settings(), systemId));
        }

        private XmlReaderSettings settings() => new XmlReaderSettings
        {
            DtdProcessing = DtdProcessing.Parse,
            XmlResolver = null,
            IgnoreWhitespace = false,
            IgnoreComments = false,
            IgnoreProcessingInstructions = false,
        };

        private Document parse(System.Func<XmlReader> open)
        {
            try
            {
                using (var r = open()) return read(r);
            }
            catch (XmlException e)
            {
                // Parse errors come out here as a plain JDOMException whose message carries the
                // source and line. JDOM throws its subclass JDOMParseException, which also offers
                // the line and column through getters.
                throw new JDOMException(e.SourceUri + " (line " + e.LineNumber + "): " + e.Message, e);
            }
        }

        private Document read(XmlReader r)
        {
            var doc = new Document();
            Element current = null;
            while (r.Read())
            {
                switch (r.NodeType)
                {
                    case XmlNodeType.Element:
                        var e = new Element(r.LocalName, Namespace.getNamespace(r.Prefix, r.NamespaceURI));
                        bool empty = r.IsEmptyElement;
                        while (r.MoveToNextAttribute())
                        {
                            if (r.NamespaceURI == "http://www.w3.org/2000/xmlns/")
                            {
                                string prefix = r.Prefix == "xmlns" ? r.LocalName : "";
                                if (prefix != e.getNamespacePrefix()) e.addNamespaceDeclaration(Namespace.getNamespace(prefix, r.Value));
                            }
                            else e.setAttribute(new Attribute(r.LocalName, r.Value, Namespace.getNamespace(r.Prefix, r.NamespaceURI)));
                        }
                        r.MoveToElement();
                        if (current == null) doc.addContent(e); else current.addContent(e);
                        if (!empty) current = e;
                        break;
                    case XmlNodeType.EndElement:
                        current = current.getParentElement();
                        break;
                    case XmlNodeType.Text:
                    case XmlNodeType.Whitespace:
                    case XmlNodeType.SignificantWhitespace:
                        if (current != null) current.addContent(new Text(r.Value));
                        break;
                    case XmlNodeType.CDATA:
                        if (current != null) current.addContent(new CDATA(r.Value));
                        break;
                    case XmlNodeType.Comment:
                        if (current == null) doc.addContent(new Comment(r.Value)); else current.addContent(new Comment(r.Value));
                        break;
                    case XmlNodeType.ProcessingInstruction:
                        var pi = new ProcessingInstruction(r.Name, r.Value);
                        if (current == null) doc.addContent(pi); else current.addContent(pi);
                        break;
                    case XmlNodeType.DocumentType:
                        var dt = new DocType(r.Name, r.GetAttribute("PUBLIC"), r.GetAttribute("SYSTEM"));
                        if (!string.IsNullOrEmpty(r.Value)) dt.setInternalSubset(r.Value);
                        doc.setDocType(dt);
                        break;
                }
            }
            if (!doc.hasRootElement()) throw new JDOMException("no root element in the XML read");
            return doc;
        }
    }
}
