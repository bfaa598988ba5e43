// Stand-in for the org.jdom document model (JDOM 1.x: Element, Attribute, Document, Text, Namespace, ...), own tree over plain .NET, written for 002's calls.
using G = System.Collections.Generic;

namespace org.jdom
{
    public interface Parent { }

    [System.Serializable]
    public class JDOMException : java.lang.Exception
    {
        public JDOMException() { }
        public JDOMException(string message) : base(message) { }
        public JDOMException(string message, System.Exception cause) : base(message, cause) { }
    }

    [System.Serializable]
    public class IllegalAddException : java.lang.IllegalArgumentException
    {
        public IllegalAddException(string reason) : base(reason) { }
    }

    [System.Serializable]
    public class IllegalNameException : java.lang.IllegalArgumentException
    {
        public IllegalNameException(string name, string construct, string reason) : base("The name \"" + name + "\" is not legal for JDOM/XML " + construct + "s: " + reason + ".") { }
        internal static string check(string name, string construct)
        {
            try { System.Xml.XmlConvert.VerifyNCName(name); return name; }
            catch (System.Exception e) when (e is System.Xml.XmlException || e is System.ArgumentNullException) { throw new IllegalNameException(name, construct, name == null ? "XML names cannot be null" : e.Message); }
        }
    }

    public sealed class Namespace : java.lang.Object
    {
        public static readonly Namespace NO_NAMESPACE = new Namespace("", "");
        public static readonly Namespace XML_NAMESPACE = new Namespace("xml", "http://www.w3.org/XML/1998/namespace");
        private readonly string prefix, uri;
        private Namespace(string prefix, string uri) { this.prefix = prefix; this.uri = uri; }
        public static Namespace getNamespace(string uri) => getNamespace("", uri);
        public static Namespace getNamespace(string prefix, string uri)
        {
            prefix = prefix ?? ""; uri = uri ?? "";
            if (prefix == "" && uri == "") return NO_NAMESPACE;
            if (prefix == "xml" && uri == XML_NAMESPACE.uri) return XML_NAMESPACE;
            if (prefix != "" && uri == "") throw new IllegalNameException("", "namespace", "Namespace URIs must be non-null and non-empty Strings");
            if (prefix != "") IllegalNameException.check(prefix, "namespace prefix");
            return new Namespace(prefix, uri);
        }
        public string getPrefix() => prefix;
        public string getURI() => uri;
        public override bool equals(object o) => o is Namespace n && n.uri == uri;
        public override int hashCode() => java.lang.Object.instancehelper_hashCode(uri);
        public override string toString() => "[Namespace: prefix \"" + prefix + "\" is mapped to URI \"" + uri + "\"]";
    }

    [System.Serializable]
    public abstract class Content : java.lang.Object
    {
        internal Parent parent;
        protected Content() { }
        public virtual Parent getParent() => parent;
        public virtual Element getParentElement() => parent as Element;
        public virtual Document getDocument() => parent is Document d ? d : parent is Element e ? e.getDocument() : null;
        public virtual Content detach()
        {
            if (parent is Element e) e.removeContent(this);
            else if (parent is Document d) d.removeContent(this);
            return this;
        }
        public abstract string getValue();
        public override object clone() { var c = (Content)MemberwiseClone(); c.parent = null; return c; }
        public sealed override bool equals(object o) => ReferenceEquals(this, o);
        public sealed override int hashCode() => base.hashCode();
    }

    [System.Serializable]
    public class Text : Content
    {
        protected internal string value;
        protected Text() { }
        public Text(string str) { value = str ?? ""; }
        public virtual string getText() => value;
        public virtual string getTextTrim() => Element.jtrim(value);
        public virtual Text setText(string str) { value = str ?? ""; return this; }
        public override string getValue() => value;
        public static string normalizeString(string str) => str == null ? "" : string.Join(" ", str.Split(new[] { ' ', '\t', '\n', '\r' }, System.StringSplitOptions.RemoveEmptyEntries));
        public override string toString() => "[Text: " + value + "]";
    }

    [System.Serializable]
    public class CDATA : Text
    {
        protected CDATA() { }
        public CDATA(string str) : base(str)
        {
            if (value.Contains("]]>")) throw new IllegalDataException("CDATA cannot internally contain a CDATA ending delimiter (]]>)");
        }
        public override string toString() => "[CDATA: " + value + "]";
    }

    [System.Serializable]
    public class IllegalDataException : java.lang.IllegalArgumentException
    {
        public IllegalDataException(string reason) : base(reason) { }
    }

    [System.Serializable]
    public class Comment : Content
    {
        protected string text;
        protected Comment() { }
        public Comment(string text) { this.text = text; }
        public virtual string getText() => text;
        public virtual Comment setText(string text) { this.text = text; return this; }
        public override string getValue() => text;
        public override string toString() => "[Comment: <!--" + text + "-->]";
    }

    [System.Serializable]
    public class ProcessingInstruction : Content
    {
        protected string target, rawData;
        protected ProcessingInstruction() { }
        public ProcessingInstruction(string target, string data) { this.target = target; rawData = data ?? ""; }
        public virtual string getTarget() => target;
        public virtual string getData() => rawData;
        public override string getValue() => rawData;
        public override string toString() => "[ProcessingInstruction: <?" + target + " " + rawData + "?>]";
    }

    [System.Serializable]
    public class EntityRef : Content
    {
        protected string name, publicID, systemID;
        protected EntityRef() { }
        public EntityRef(string name) { this.name = name; }
        public EntityRef(string name, string systemID) : this(name) { this.systemID = systemID; }
        public EntityRef(string name, string publicID, string systemID) : this(name, systemID) { this.publicID = publicID; }
        public virtual string getName() => name;
        public virtual string getPublicID() => publicID;
        public virtual string getSystemID() => systemID;
        public override string getValue() => "";
        public override string toString() => "[EntityRef: &" + name + ";]";
    }

    [System.Serializable]
    public class DocType : Content
    {
        protected string elementName, publicID, systemID, internalSubset;
        protected DocType() { }
        public DocType(string elementName) { this.elementName = elementName; }
        public DocType(string elementName, string systemID) : this(elementName) { this.systemID = systemID; }
        public DocType(string elementName, string publicID, string systemID) : this(elementName, systemID) { this.publicID = publicID; }
        public virtual string getElementName() => elementName;
        public virtual string getPublicID() => publicID;
        public virtual string getSystemID() => systemID;
        public virtual string getInternalSubset() => internalSubset;
        public virtual void setInternalSubset(string s) { internalSubset = s; }
        public override string getValue() => "";
        public override string toString() => "[DocType: <!DOCTYPE " + elementName + (publicID != null ? " PUBLIC \"" + publicID + "\"" : "") + (systemID != null ? (publicID == null ? " SYSTEM" : "") + " \"" + systemID + "\"" : "") + ">]";
    }

    [System.Serializable]
    public class Attribute : java.lang.Object
    {
        protected string name, value;
        protected Namespace @namespace;
        internal Element parent;
        protected Attribute() { }
        public Attribute(string name, string value) : this(name, value, Namespace.NO_NAMESPACE) { }
        public Attribute(string name, string value, Namespace ns)
        {
            this.name = IllegalNameException.check(name, "attribute");
            this.value = value ?? throw new IllegalDataException("The value of an attribute cannot be null");
            @namespace = ns ?? Namespace.NO_NAMESPACE;
        }
        public virtual string getName() => name;
        public virtual string getQualifiedName() => @namespace.getPrefix() == "" ? name : @namespace.getPrefix() + ":" + name;
        public virtual Namespace getNamespace() => @namespace;
        public virtual string getNamespacePrefix() => @namespace.getPrefix();
        public virtual string getNamespaceURI() => @namespace.getURI();
        public virtual string getValue() => value;
        public virtual Attribute setValue(string value) { this.value = value ?? throw new IllegalDataException("The value of an attribute cannot be null"); return this; }
        public virtual Element getParent() => parent;
        public override object clone() { var a = (Attribute)MemberwiseClone(); a.parent = null; return a; }
        public override string toString() => "[Attribute: " + getQualifiedName() + "=\"" + value + "\"]";
    }

    [System.Serializable]
    public class Element : Content, Parent
    {
        protected string name;
        protected Namespace @namespace;
        internal G.List<Content> content = new G.List<Content>();
        internal G.List<Attribute> attributes = new G.List<Attribute>();
        internal G.List<Namespace> additionalNamespaces;
        internal int modCount;

        protected Element() { @namespace = Namespace.NO_NAMESPACE; }
        public Element(string name) : this(name, Namespace.NO_NAMESPACE) { }
        public Element(string name, string uri) : this(name, Namespace.getNamespace("", uri)) { }
        public Element(string name, string prefix, string uri) : this(name, Namespace.getNamespace(prefix, uri)) { }
        public Element(string name, Namespace ns) { setName(name); @namespace = ns ?? Namespace.NO_NAMESPACE; }

        public virtual string getName() => name;
        public virtual Element setName(string name) { this.name = IllegalNameException.check(name, "element"); return this; }
        public virtual Namespace getNamespace() => @namespace;
        public virtual Element setNamespace(Namespace ns) { @namespace = ns ?? Namespace.NO_NAMESPACE; return this; }
        public virtual string getNamespacePrefix() => @namespace.getPrefix();
        public virtual string getNamespaceURI() => @namespace.getURI();
        public virtual string getQualifiedName() => @namespace.getPrefix() == "" ? name : @namespace.getPrefix() + ":" + name;
        public virtual void addNamespaceDeclaration(Namespace ns) { (additionalNamespaces = additionalNamespaces ?? new G.List<Namespace>()).Add(ns); }
        public virtual java.util.List getAdditionalNamespaces() => toList(additionalNamespaces ?? new G.List<Namespace>());

        // ---- text
        public virtual string getText()
        {
            var sb = new System.Text.StringBuilder();
            foreach (var c in content) if (c is Text t) sb.Append(t.getText());
            return sb.ToString();
        }
        public virtual string getTextTrim() => jtrim(getText());
        public override string getValue()
        {
            var sb = new System.Text.StringBuilder();
            foreach (var c in content) if (c is Element || c is Text) sb.Append(c.getValue());
            return sb.ToString();
        }
        public virtual Element setText(string text)
        {
            foreach (var c in content) c.parent = null;
            content.Clear();
            modCount++;
            if (text != null) addContent(new Text(text));
            return this;
        }
        public virtual string getChildText(string name) => getChild(name)?.getText();
        public virtual string getChildText(string name, Namespace ns) => getChild(name, ns)?.getText();
        public virtual string getChildTextTrim(string name) => getChild(name)?.getTextTrim();
        public virtual string getChildTextTrim(string name, Namespace ns) => getChild(name, ns)?.getTextTrim();

        // ---- children (the returned lists are live views of this element's content, as in JDOM)
        internal bool matches(Content c, string n, Namespace ns) => c is Element e && (n == null || (e.name == n && e.@namespace.getURI() == (ns ?? Namespace.NO_NAMESPACE).getURI()));
        public virtual Element getChild(string name) => getChild(name, Namespace.NO_NAMESPACE);
        public virtual Element getChild(string name, Namespace ns)
        {
            foreach (var c in content) if (matches(c, name, ns)) return (Element)c;
            return null;
        }
        public virtual java.util.List getChildren() => new ContentList(this, c => c is Element, true);
        public virtual java.util.List getChildren(string name) => getChildren(name, Namespace.NO_NAMESPACE);
        public virtual java.util.List getChildren(string name, Namespace ns) => new ContentList(this, c => matches(c, name, ns), true);
        public virtual bool removeChild(string name) => removeChild(name, Namespace.NO_NAMESPACE);
        public virtual bool removeChild(string name, Namespace ns)
        {
            var e = getChild(name, ns);
            return e != null && removeContent(e);
        }
        public virtual bool removeChildren(string name) => removeChildren(name, Namespace.NO_NAMESPACE);
        public virtual bool removeChildren(string name, Namespace ns)
        {
            bool removed = false;
            for (int i = content.Count - 1; i >= 0; i--) if (matches(content[i], name, ns)) { removeAt(i); removed = true; }
            return removed;
        }

        // ---- content
        public virtual java.util.List getContent() => new ContentList(this, null, false);
        public virtual Element addContent(string str) => addContent(new Text(str));
        public virtual Element addContent(Content child) { insert(content.Count, child); return this; }
        public virtual Element addContent(int index, Content child) { insert(index, child); return this; }
        public virtual Element addContent(java.util.Collection c) => addContent(content.Count, c);
        public virtual Element addContent(int index, java.util.Collection c)
        {
            foreach (var o in c.toArray()) insert(index++, (Content)o);
            return this;
        }
        public virtual java.util.List removeContent()
        {
            var r = new java.util.ArrayList();
            while (content.Count > 0) r.add(removeAt(0));
            return r;
        }
        public virtual java.util.List removeContent(filter.Filter f)
        {
            var r = new java.util.ArrayList();
            for (int i = 0; i < content.Count;) if (f.matches(content[i])) r.add(removeAt(i)); else i++;
            return r;
        }
        public virtual Content removeContent(int index) => removeAt(index);
        public virtual bool removeContent(Content child)
        {
            int i = content.IndexOf(child);
            if (i < 0) return false;
            removeAt(i);
            return true;
        }
        internal void insert(int index, Content child)
        {
            if (child == null) throw new IllegalAddException("Cannot add null object");
            if (child.parent != null) throw new IllegalAddException("The Content already has an existing parent \"" + (child.parent is Element pe ? pe.getQualifiedName() : "document") + "\"");
            if (child is Document || child is DocType) throw new IllegalAddException("A DocType is not allowed except at the document level");
            for (Parent p = this; p is Element pe2; p = pe2.parent) if (ReferenceEquals(p, child)) throw new IllegalAddException("The element cannot be added to itself or one of its descendants");
            if (index < 0 || index > content.Count) throw new java.lang.IndexOutOfBoundsException("Index: " + index + " Size: " + content.Count);
            content.Insert(index, child);
            child.parent = this;
            modCount++;
        }
        internal Content removeAt(int index)
        {
            var c = content[index];
            content.RemoveAt(index);
            c.parent = null;
            modCount++;
            return c;
        }

        // ---- attributes
        public virtual java.util.List getAttributes() => toList(attributes);
        public virtual Attribute getAttribute(string name) => getAttribute(name, Namespace.NO_NAMESPACE);
        public virtual Attribute getAttribute(string name, Namespace ns)
        {
            string uri = (ns ?? Namespace.NO_NAMESPACE).getURI();
            return attributes.Find(a => a.getName() == name && a.getNamespaceURI() == uri);
        }
        public virtual string getAttributeValue(string name) => getAttribute(name)?.getValue();
        public virtual string getAttributeValue(string name, string def) => getAttribute(name)?.getValue() ?? def;
        public virtual string getAttributeValue(string name, Namespace ns) => getAttribute(name, ns)?.getValue();
        public virtual string getAttributeValue(string name, Namespace ns, string def) => getAttribute(name, ns)?.getValue() ?? def;
        public virtual Element setAttribute(string name, string value) => setAttribute(new Attribute(name, value));
        public virtual Element setAttribute(string name, string value, Namespace ns) => setAttribute(new Attribute(name, value, ns));
        public virtual Element setAttribute(Attribute attribute)
        {
            if (attribute.parent != null) throw new IllegalAddException("The attribute already has an existing parent \"" + attribute.parent.getQualifiedName() + "\"");
            var old = getAttribute(attribute.getName(), attribute.getNamespace());
            int i = old == null ? attributes.Count : attributes.IndexOf(old);
            if (old != null) { old.parent = null; attributes[i] = attribute; } else attributes.Add(attribute);
            attribute.parent = this;
            return this;
        }
        public virtual bool removeAttribute(string name) => removeAttribute(name, Namespace.NO_NAMESPACE);
        public virtual bool removeAttribute(string name, Namespace ns)
        {
            var a = getAttribute(name, ns);
            return a != null && removeAttribute(a);
        }
        public virtual bool removeAttribute(Attribute attribute)
        {
            if (!attributes.Remove(attribute)) return false;
            attribute.parent = null;
            return true;
        }

        public override object clone()
        {
            var e = (Element)base.clone();
            e.content = new G.List<Content>();
            e.attributes = new G.List<Attribute>();
            e.additionalNamespaces = additionalNamespaces == null ? null : new G.List<Namespace>(additionalNamespaces);
            foreach (var a in attributes) e.setAttribute((Attribute)a.clone());
            foreach (var c in content) e.addContent((Content)c.clone());
            return e;
        }
        public override string toString() => "[Element: <" + getQualifiedName() + (@namespace.getURI() == "" ? "" : " [Namespace: " + @namespace.getURI() + "]") + "/>]";

        internal static string jtrim(string s) => s?.Trim(jws);
        private static readonly char[] jws = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(System.Linq.Enumerable.Range(0, 33), i => (char)i));
        internal static java.util.List toList<T>(G.IEnumerable<T> items)
        {
            var r = new java.util.ArrayList();
            foreach (var x in items) r.add(x);
            return r;
        }
    }

    // Live view of an element's content (all of it, or only what a filter admits), as JDOM's getContent()/getChildren() return.
    [System.Serializable]
    internal sealed class ContentList : java.util.AbstractList
    {
        private readonly Element owner;
        private readonly System.Predicate<Content> filter;
        private readonly bool elementsOnly;
        internal ContentList(Element owner, System.Predicate<Content> filter, bool elementsOnly) { this.owner = owner; this.filter = filter; this.elementsOnly = elementsOnly; }
        // Positions in the owner's content of the items this view admits, found anew on every call
        // (as JDOM re-applies the filter), so a child renamed away drops out at once.
        private G.List<int> view()
        {
            var positions = new G.List<int>();
            for (int i = 0; i < owner.content.Count; i++) if (filter == null || filter(owner.content[i])) positions.Add(i);
            return positions;
        }
        private int map(int index) { var v = view(); return index >= 0 && index < v.Count ? v[index] : -1; }
        public override int size() => view().Count;
        public override object get(int index)
        {
            int k = map(index);
            if (k < 0) throw new java.lang.IndexOutOfBoundsException("Index: " + index + " Size: " + size());
            return owner.content[k];
        }
        private Content check(object o)
        {
            if (!(o is Content c) || (elementsOnly && !(o is Element)) || (filter != null && !filter(c) && !elementsOnly))
                throw new IllegalAddException("Filter won't allow the " + (o == null ? "null" : o.GetType().Name) + " to be added to the list");
            return c;
        }
        public override void add(int index, object o)
        {
            var c = check(o);
            int n = size();
            if (index < 0 || index > n) throw new java.lang.IndexOutOfBoundsException("Index: " + index + " Size: " + n);
            owner.insert(index == n ? owner.content.Count : map(index), c);
        }
        public override object remove(int index)
        {
            int k = map(index);
            if (k < 0) throw new java.lang.IndexOutOfBoundsException("Index: " + index + " Size: " + size());
            return owner.removeAt(k);
        }
        public override object set(int index, object o)
        {
            var c = check(o);
            int k = map(index);
            if (k < 0) throw new java.lang.IndexOutOfBoundsException("Index: " + index + " Size: " + size());
            var old = owner.removeAt(k);
            try { owner.insert(k, c); } catch { owner.insert(k, old); throw; }
            return old;
        }
    }

    [System.Serializable]
    public class Document : java.lang.Object, Parent
    {
        internal G.List<Content> content = new G.List<Content>();
        protected string baseURI;
        public Document() { }
        public Document(Element rootElement) : this(rootElement, null, null) { }
        public Document(Element rootElement, DocType docType) : this(rootElement, docType, null) { }
        public Document(Element rootElement, DocType docType, string baseURI)
        {
            if (rootElement != null) setRootElement(rootElement);
            if (docType != null) setDocType(docType);
            this.baseURI = baseURI;
        }
        public Document(java.util.List content) { setContent(content); }

        public virtual bool hasRootElement() => content.Exists(c => c is Element);
        public virtual Element getRootElement()
        {
            var r = (Element)content.Find(c => c is Element);
            if (r == null) throw new java.lang.IllegalStateException("Root element not set");
            return r;
        }
        public virtual Document setRootElement(Element rootElement)
        {
            int i = content.FindIndex(c => c is Element);
            if (i < 0) return addContent(rootElement);
            var old = content[i];
            add(i, rootElement, true);
            old.parent = null;
            return this;
        }
        public virtual DocType getDocType() => (DocType)content.Find(c => c is DocType);
        public virtual Document setDocType(DocType docType)
        {
            int i = content.FindIndex(c => c is DocType);
            if (docType == null) { if (i >= 0) removeContent(content[i]); return this; }
            if (i >= 0) { var old = content[i]; add(i, docType, true); old.parent = null; } else add(0, docType, false);
            return this;
        }
        public virtual string getBaseURI() => baseURI;
        public virtual void setBaseURI(string uri) { baseURI = uri; }
        public virtual java.util.List getContent() => Element.toList(content);
        public virtual Document addContent(Content child) { add(content.Count, child, false); return this; }
        public virtual Document setContent(java.util.Collection c)
        {
            foreach (var x in content) x.parent = null;
            content.Clear();
            if (c != null) foreach (var o in c.toArray()) addContent((Content)o);
            return this;
        }
        public virtual bool removeContent(Content child)
        {
            if (!content.Remove(child)) return false;
            child.parent = null;
            return true;
        }
        private void add(int index, Content child, bool replace)
        {
            if (child == null) throw new IllegalAddException("Cannot add null object");
            if (child.parent != null) throw new IllegalAddException("The Content already has an existing parent");
            if (child is Text || child is EntityRef) throw new IllegalAddException("A " + child.GetType().Name + " is not allowed at the document root");
            if (!replace && child is Element && hasRootElement()) throw new IllegalAddException("Cannot add a second root element, only one is allowed");
            if (!replace && child is DocType && getDocType() != null) throw new IllegalAddException("Cannot add a second doctype, only one is allowed");
            if (replace) content[index] = child; else content.Insert(index, child);
            child.parent = this;
        }
        public override object clone()
        {
            var d = (Document)MemberwiseClone();
            d.content = new G.List<Content>();
            foreach (var c in content) d.addContent((Content)c.clone());
            return d;
        }
        public sealed override bool equals(object o) => ReferenceEquals(this, o);
        public sealed override int hashCode() => base.hashCode();
        public override string toString()
        {
            var r = content.Find(c => c is Element) as Element;
            return "[Document: " + (getDocType()?.toString() ?? " No DOCTYPE declaration") + ", " + (r != null ? "Root is " + r.toString() : " No root element") + "]";
        }
    }
}

namespace org.jdom.filter
{
    public interface Filter
    {
        bool matches(object obj);
    }
}
