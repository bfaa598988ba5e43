// Stand-in for the org.jdom document model (JDOM 1.x: Element, Attribute, Document, Text, Namespace, ...), own tree over plain .NET, written for 002's calls.
using G = System.Collections.Generic;

namespace org.jdom
{
    public interface Parent { }

    [System.Serializable]
    public class JDOMException : java.lang.Exception
    {
        public JDOMException(string message) : base(message) { }
        public JDOMException(string message, System.Exception cause) : base(message, cause) { }
    }

    [System.Serializable]
    public class IllegalAddException : java.lang.IllegalArgumentException
    {
        public IllegalAddException(string reason) : base(reason) { }
    }

    public sealed class Namespace : java.lang.Object
    {
        public static readonly Namespace NO_NAMESPACE = new Namespace("", "");
        public static readonly Namespace XML_NAMESPACE = new Namespace("xml", "http://www.w3.org/XML/1998/namespace");
        private readonly string prefix, uri;
        private Namespace(string prefix, string uri) { this.prefix = prefix; this.uri = uri; }
        /// <summary>
        /// No checks are made on the prefix or URI in this stub. A malformed prefix, or a prefix
        /// paired with an empty URI, still yields a Namespace here, where JDOM's getNamespace
        /// throws IllegalNameException.
        /// </summary>
        public static Namespace getNamespace(string prefix, string uri)
        {
            prefix = prefix ?? ""; uri = uri ?? "";
            if (prefix == "" && uri == "") return NO_NAMESPACE;
            if (prefix == "xml" && uri == XML_NAMESPACE.uri) return XML_NAMESPACE;
            return new Namespace(prefix, uri);
        }
        public string getPrefix() => prefix;
        public string getURI() => uri;
        public override bool equals(object o) => o is Namespace n && n.uri == uri;
        public override int hashCode() => java.lang.Object.instancehelper_hashCode(uri);
        public override string toString() => prefix + "=" + uri;
    }

    [System.Serializable]
    public abstract class Content : java.lang.Object
    {
        internal Parent parent;
        protected Content() { }
        public virtual Parent getParent() => parent;
        public virtual Element getParentElement() => parent as Element;
        public virtual Document getDocument() => parent is Document d ? d : parent is Element e ? e.getDocument() : null;
        public abstract string getValue();
        public override object clone() { var c = (Content)MemberwiseClone(); c.parent = null; return c; }
        public sealed override bool equals(object o) => ReferenceEquals(this, o);
        public sealed override int hashCode() => base.hashCode();
    }

    [System.Serializable]
    public class Text : Content
    {
        protected internal string value;
        /// <summary>
        /// The characters are not checked in this stub, unlike JDOM, where Text throws
        /// IllegalDataException for characters XML does not allow.
        /// </summary>
        public Text(string str) { value = str ?? ""; }
        public virtual string getText() => value;
        public override string getValue() => value;
        public override string toString() => value;
    }

    [System.Serializable]
    public class CDATA : Text
    {
        public CDATA(string str) : base(str) { }
    }

    [System.Serializable]
    public class Comment : Content
    {
        protected string text;
        /// <summary>
        /// The text is not checked in this stub, so a comment containing "--" is accepted, whereas
        /// JDOM throws IllegalDataException.
        /// </summary>
        public Comment(string text) { this.text = text; }
        public virtual string getText() => text;
        public override string getValue() => text;
        public override string toString() => "<!--" + text + "-->";
    }

    [System.Serializable]
    public class ProcessingInstruction : Content
    {
        protected string target, rawData;
        public ProcessingInstruction(string target, string data) { this.target = target; rawData = data ?? ""; }
        public virtual string getTarget() => target;
        public virtual string getData() => rawData;
        public override string getValue() => rawData;
        public override string toString() => "<?" + target + " " + rawData + "?>";
    }

    [System.Serializable]
    public class DocType : Content
    {
        protected string elementName, publicID, systemID, internalSubset;
        public DocType(string elementName) { this.elementName = elementName; }
        public DocType(string elementName, string systemID) : this(elementName) { this.systemID = systemID; }
        public DocType(string elementName, string publicID, string systemID) : this(elementName, systemID) { this.publicID = publicID; }
        public virtual string getElementName() => elementName;
        public virtual string getPublicID() => publicID;
        public virtual string getSystemID() => systemID;
        public virtual string getInternalSubset() => internalSubset;
        public virtual void setInternalSubset(string s) { internalSubset = s; }
        public override string getValue() => "";
        public override string toString() => "<!DOCTYPE " + elementName + ">";
    }

    [System.Serializable]
    public class Attribute : java.lang.Object
    {
        protected string name, value;
        protected Namespace @namespace;
        internal Element parent;
        public Attribute(string name, string value) : this(name, value, Namespace.NO_NAMESPACE) { }
        /// <summary>
        /// Neither the name nor the value is checked in this stub. A null value, or a namespace
        /// with a URI but no prefix, is accepted here, where JDOM throws IllegalDataException or
        /// IllegalNameException.
        /// </summary>
        public Attribute(string name, string value, Namespace ns)
        {
            this.name = name;
            this.value = value;
            @namespace = ns ?? Namespace.NO_NAMESPACE;
        }
        public virtual string getName() => name;
        public virtual string getQualifiedName() => @namespace.getPrefix() == "" ? name : @namespace.getPrefix() + ":" + name;
        public virtual Namespace getNamespace() => @namespace;
        public virtual string getNamespaceURI() => @namespace.getURI();
        public virtual string getValue() => value;
        public override object clone() { var a = (Attribute)MemberwiseClone(); a.parent = null; return a; }
        public override string toString() => getQualifiedName() + "=\"" + value + "\"";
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

        public Element(string name) : this(name, Namespace.NO_NAMESPACE) { }
        public Element(string name, Namespace ns) { setName(name); @namespace = ns ?? Namespace.NO_NAMESPACE; }

        public virtual string getName() => name;
        /// <summary>
        /// This setName accepts any string, including null, while JDOM checks the name and throws
        /// IllegalNameException for one XML does not allow.
        /// </summary>
        public virtual Element setName(string name) { this.name = name; return this; }
        public virtual Namespace getNamespace() => @namespace;
        public virtual string getNamespacePrefix() => @namespace.getPrefix();
        public virtual string getNamespaceURI() => @namespace.getURI();
        public virtual string getQualifiedName() => @namespace.getPrefix() == "" ? name : @namespace.getPrefix() + ":" + name;
        /// <summary>
        /// The namespace is added without any collision check in this stub, so a prefix already
        /// bound to another URI on this element is kept. JDOM's addNamespaceDeclaration throws
        /// IllegalAddException in that case.
        /// </summary>
        public virtual void addNamespaceDeclaration(Namespace ns) { (additionalNamespaces = additionalNamespaces ?? new G.List<Namespace>()).Add(ns); }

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
        public virtual string getChildTextTrim(string name) => getChild(name)?.getTextTrim();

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
        public virtual Element addContent(string str) => addContent(new Text(str));
        public virtual Element addContent(Content child) { insert(content.Count, child); return this; }
        public virtual bool removeContent(Content child)
        {
            int i = content.IndexOf(child);
            if (i < 0) return false;
            removeAt(i);
            return true;
        }
        internal void insert(int index, Content child)
        {
            if (child == null) throw new IllegalAddException("no content to add");
            if (child.parent != null) throw new IllegalAddException("content has a parent already: detach it first");
            if (child is DocType) throw new IllegalAddException("a doctype belongs to a document, not an element");
            for (Parent p = this; p is Element pe2; p = pe2.parent) if (ReferenceEquals(p, child)) throw new IllegalAddException("an element cannot hold itself or its ancestors");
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
        public virtual Element setAttribute(string name, string value) => setAttribute(new Attribute(name, value));
        public virtual Element setAttribute(Attribute attribute)
        {
            if (attribute.parent != null) throw new IllegalAddException("attribute has an element already: clone it first");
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
        /// <summary>
        /// JDOM's Element.toString wraps this in a label, as in "[Element: &lt;root/&gt;]", and
        /// names the namespace URI. This stub gives only the bare empty tag.
        /// </summary>
        public override string toString() => "<" + getQualifiedName() + "/>";

        internal static string jtrim(string s) => s?.Trim(jws);
        private static readonly char[] jws = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(System.Linq.Enumerable.Range(0, 33), i => (char)i));
        /// <summary>
        /// getAttributes goes through here, so it returns a new ArrayList snapshot and changes to
        /// it do not reach the element. JDOM's getAttributes list is live.
        /// </summary>
        internal static java.util.List toList<T>(G.IEnumerable<T> items)
        {
            var r = new java.util.ArrayList();
            foreach (var x in items) r.add(x);
            return r;
        }
    }

    // Live view of an element's children (those a filter admits), as JDOM's getChildren() returns.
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
                throw new IllegalAddException("this list takes no " + (o == null ? "null" : o.GetType().Name));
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
        public Document() { }
        public Document(Element rootElement) { if (rootElement != null) setRootElement(rootElement); }

        public virtual bool hasRootElement() => content.Exists(c => c is Element);
        public virtual Element getRootElement()
        {
            var r = (Element)content.Find(c => c is Element);
            if (r == null) throw new java.lang.IllegalStateException("the document has no root element");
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
        public virtual Document addContent(Content child) { add(content.Count, child, false); return this; }
        public virtual bool removeContent(Content child)
        {
            if (!content.Remove(child)) return false;
            child.parent = null;
            return true;
        }
        private void add(int index, Content child, bool replace)
        {
            if (child == null) throw new IllegalAddException("no content to add");
            if (child.parent != null) throw new IllegalAddException("content has a parent already: detach it first");
            if (child is Text) throw new IllegalAddException("a document holds no " + child.GetType().Name);
            if (!replace && child is Element && hasRootElement()) throw new IllegalAddException("a document has one root element");
            if (!replace && child is DocType && getDocType() != null) throw new IllegalAddException("a document has one doctype");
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
            return "document " + (r != null ? r.toString() : "without root");
        }
    }
}
