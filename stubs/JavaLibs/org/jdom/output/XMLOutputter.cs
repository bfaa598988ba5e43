// Stand-in for org.jdom.output.XMLOutputter and Format (JDOM 1.x): writes the org.jdom tree as XML text (raw or pretty), written for 002's calls.
using System.Text;

namespace org.jdom.output
{
    public class Format : java.lang.Object
    {
        public sealed class TextMode : java.lang.Object
        {
            /// <summary>
            /// Only two text modes exist in this stub, while JDOM's Format.TextMode also has
            /// NORMALIZE and TRIM_FULL_WHITE.
            /// </summary>
            public static readonly TextMode PRESERVE = new TextMode("PRESERVE"), TRIM = new TextMode("TRIM");
            private readonly string name;
            private TextMode(string name) { this.name = name; }
            public override string toString() => name;
        }

        internal string indent, lineSeparator = "\r\n", encoding = "UTF-8";
        internal TextMode mode = TextMode.PRESERVE;

        private Format() { }
        public static Format getRawFormat() => new Format();
        public static Format getPrettyFormat() => new Format { indent = "  ", mode = TextMode.TRIM };

        public virtual Format setEncoding(string encoding) { this.encoding = encoding; return this; }
        public virtual Format setIndent(string indent) { this.indent = indent; return this; }
        public virtual Format setLineSeparator(string separator) { lineSeparator = separator; return this; }
        public override object clone() => MemberwiseClone();
    }

    public class XMLOutputter : java.lang.Object
    {
        /// <summary>
        /// The constructor and setFormat clone the Format they receive, yet getFormat hands out
        /// this very object, so changes made through it take effect. JDOM's getFormat returns a
        /// clone, so there such changes would not reach the outputter.
        /// </summary>
        private Format format;

        public XMLOutputter() : this(Format.getRawFormat()) { }
        public XMLOutputter(Format format) { this.format = (Format)format.clone(); }

        // The callers change the returned format in place (getFormat().setIndent(...)) and expect the outputter to use it.
        public virtual Format getFormat() => format;
        public virtual void setFormat(Format newFormat) { format = (Format)newFormat.clone(); }

        public virtual void output(Document doc, java.io.Writer @out) => write(@out, doc);
        public virtual void output(Element element, java.io.Writer @out) => write(@out, element);
        public virtual void output(Document doc, java.io.OutputStream @out) => write(@out, doc);
        public virtual void output(Element element, java.io.OutputStream @out) => write(@out, element);
        public virtual string outputString(Element element) => render(element);

        private void write(java.io.Writer w, object node) { w.write(render(node)); w.flush(); }
        private void write(java.io.OutputStream os, object node) => JavaLibs.JIO.write(os, JavaLibs.JIO.encoding(format.encoding).GetBytes(render(node)));

        private string render(object node)
        {
            var sb = new StringBuilder();
            if (node is Document d) printDocument(sb, d);
            else printNode(sb, node, 0);
            return sb.ToString();
        }

        private void printDocument(StringBuilder sb, Document doc)
        {
            // The XML declaration is always written here, since this Format has no
            // setOmitDeclaration or setOmitEncoding, both of which JDOM's Format offers.
            sb.Append("<?xml version=\"1.0\" encoding=\"").Append(format.encoding).Append("\"?>").Append(format.lineSeparator);
            for (int i = 0; i < doc.content.Count; i++) { if (i > 0) newline(sb, 0); printNode(sb, doc.content[i], 0); }
            sb.Append(format.lineSeparator);
        }

        private void newline(StringBuilder sb, int level)
        {
            if (format.indent == null) return;
            sb.Append(format.lineSeparator);
            for (int i = 0; i < level; i++) sb.Append(format.indent);
        }

        private void printNode(StringBuilder sb, object node, int level)
        {
            switch (node)
            {
                case Element e: printElement(sb, e, level); break;
                case CDATA c: sb.Append("<![CDATA[").Append(c.getText()).Append("]]>"); break;
                case Text t: sb.Append(escape(textOf(t.getText()), false)); break;
                case Comment c: sb.Append("<!--").Append(c.getText()).Append("-->"); break;
                case ProcessingInstruction pi: sb.Append("<?").Append(pi.getTarget()).Append(pi.getData() == "" ? "" : " " + pi.getData()).Append("?>"); break;
                case DocType dt:
                    sb.Append("<!DOCTYPE ").Append(dt.getElementName());
                    if (dt.getPublicID() != null) sb.Append(" PUBLIC \"").Append(dt.getPublicID()).Append('"');
                    if (dt.getSystemID() != null) sb.Append(dt.getPublicID() == null ? " SYSTEM" : "").Append(" \"").Append(dt.getSystemID()).Append('"');
                    if (dt.getInternalSubset() != null) sb.Append(" [").Append(format.lineSeparator).Append(dt.getInternalSubset()).Append(']');
                    sb.Append('>');
                    break;
            }
        }

        private string textOf(string s)
        {
            if (format.mode == Format.TextMode.TRIM) return Element.jtrim(s);
            return s;
        }

        private void printElement(StringBuilder sb, Element e, int level)
        {
            sb.Append('<').Append(e.getQualifiedName());
            var parentNs = e.getParentElement();
            if (e.getNamespaceURI() != "" || e.getNamespacePrefix() != "")
                if (parentNs == null || !inScope(parentNs, e.getNamespace()))
                    nsDecl(sb, e.getNamespace());
            if (e.additionalNamespaces != null) foreach (var ns in e.additionalNamespaces) nsDecl(sb, ns);
            foreach (var a in e.attributes)
            {
                if (a.getNamespaceURI() != "" && a.getNamespace() != Namespace.XML_NAMESPACE && !inScope(e, a.getNamespace())) nsDecl(sb, a.getNamespace());
                sb.Append(' ').Append(a.getQualifiedName()).Append("=\"").Append(escape(a.getValue(), true)).Append('"');
            }
            var content = format.mode == Format.TextMode.PRESERVE ? e.content : e.content.FindAll(c => !(c is Text t) || c is CDATA || textOf(t.getText()) != "");
            if (content.Count == 0)
            {
                sb.Append(" />");
                return;
            }
            sb.Append('>');
            if (content.TrueForAll(c => c is Text))
            {
                if (format.mode == Format.TextMode.PRESERVE) foreach (var c in content) printNode(sb, c, level);
                else
                {
                    // A run of text is joined before trimming, as JDOM does.
                    var all = new StringBuilder();
                    foreach (var c in content) if (!(c is CDATA)) all.Append(((Text)c).getText());
                    if (content.Exists(c => c is CDATA)) foreach (var c in content) printNode(sb, c, level);
                    else sb.Append(escape(textOf(all.ToString()), false));
                }
            }
            else
            {
                foreach (var c in content)
                {
                    if (!(c is Text) || format.mode != Format.TextMode.PRESERVE) newline(sb, level + 1);
                    printNode(sb, c, level + 1);
                }
                newline(sb, level);
            }
            sb.Append("</").Append(e.getQualifiedName()).Append('>');
        }

        private static bool inScope(Element e, Namespace ns)
        {
            for (var p = e; p != null; p = p.getParentElement())
            {
                if (p.getNamespacePrefix() == ns.getPrefix()) return p.getNamespaceURI() == ns.getURI();
                if (p.additionalNamespaces != null && p.additionalNamespaces.Exists(n => n.getPrefix() == ns.getPrefix())) return p.additionalNamespaces.Exists(n => n.getPrefix() == ns.getPrefix() && n.getURI() == ns.getURI());
            }
            return ns.getURI() == "";
        }

        private void nsDecl(StringBuilder sb, Namespace ns) =>
            sb.Append(" xmlns").Append(ns.getPrefix() == "" ? "" : ":" + ns.getPrefix()).Append("=\"").Append(escape(ns.getURI(), true)).Append('"');

        private string escape(string s, bool attribute)
        {
            if (s == null) return "";
            var enc = (format.encoding ?? "UTF-8").ToUpperInvariant();
            int limit = enc.StartsWith("UTF") ? int.MaxValue : enc == "US-ASCII" || enc == "ASCII" ? 0x7F : enc.StartsWith("ISO-8859") || enc == "LATIN1" ? 0xFF : int.MaxValue;
            var sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                switch (c)
                {
                    case '<': sb.Append("&lt;"); break;
                    case '>': sb.Append("&gt;"); break;
                    case '&': sb.Append("&amp;"); break;
                    case '\r': sb.Append("&#xD;"); break;
                    case '"' when attribute: sb.Append("&quot;"); break;
                    case '\t' when attribute: sb.Append("&#x9;"); break;
                    case '\n' when attribute: sb.Append("&#xA;"); break;
                    default:
                        int cp = char.IsHighSurrogate(c) && i + 1 < s.Length ? char.ConvertToUtf32(c, s[++i]) : c;
                        if (cp > limit) sb.Append("&#x").Append(cp.ToString("X")).Append(';');
                        else if (cp > 0xFFFF) sb.Append(char.ConvertFromUtf32(cp));
                        else sb.Append((char)cp);
                        break;
                }
            }
            return sb.ToString();
        }
    }
}
