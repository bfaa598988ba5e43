// Stand-in for java.beans.Encoder, XMLEncoder, XMLDecoder and ExceptionListener (Java class library), written for
// 002's calls: objects written as Java-style "<java>" XML (strings, boxes, arrays, collections, maps, and beans through
// their get/set property pairs) and read back.
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml;
using JClass = java.lang.Class;

namespace java.beans
{
    public interface ExceptionListener
    {
        void exceptionThrown(global::System.Exception e);
    }

    public class Encoder : java.lang.Object
    {
        public Encoder() { }

        /// <summary>
        /// Failures go only to standard error with this message; this stub has no
        /// setExceptionListener, unlike Java's Encoder, which hands them to any listener set
        /// through that method.
        /// </summary>
        internal void report(global::System.Exception e)
        {
            java.lang.System.err.println("XMLEncoder: value not written: " + java.lang.Throwable.instancehelper_toString(e));
        }
    }

    public class XMLEncoder : Encoder, java.lang.AutoCloseable
    {
        readonly java.io.OutputStream @out;
        readonly string charset;
        readonly List<object> objects = new List<object>();
        bool closed;

        public XMLEncoder(java.io.OutputStream @out) : this(@out, "UTF-8", true, 0) { }

        /// <summary>
        /// Only the stream and charset are kept; declaration and indentation are ignored, so a
        /// declaration and one-space indentation are always written, whereas Java's XMLEncoder
        /// honours both arguments.
        /// </summary>
        public XMLEncoder(java.io.OutputStream @out, string charset, bool declaration, int indentation)
        {
            this.@out = @out; this.charset = charset;
        }

        public virtual void writeObject(object o) => objects.Add(o);

        /// <summary>
        /// Each flush writes a complete document, with its declaration and closed java root, for
        /// the objects queued since the last flush, so two flushes put two documents on one stream;
        /// Java's XMLEncoder writes the opening part once and closes the root only in close.
        /// </summary>
        public virtual void flush()
        {
            var ms = new global::System.IO.MemoryStream();
            var settings = new XmlWriterSettings { Indent = true, IndentChars = " ", Encoding = new global::System.Text.UTF8Encoding(false) };
            if (charset != null && !charset.Equals("UTF-8", global::System.StringComparison.OrdinalIgnoreCase)) settings.Encoding = global::System.Text.Encoding.GetEncoding(charset);
            using (var w = XmlWriter.Create(ms, settings))
            {
                w.WriteStartDocument();
                w.WriteStartElement("java");
                // The version is fixed here, while Java's encoder writes the version of the
                // running Java runtime.
                w.WriteAttributeString("version", "1.8.0");
                w.WriteAttributeString("class", "java.beans.XMLDecoder");
                foreach (var o in objects)
                {
                    try { write(w, o); }
                    catch (global::System.Exception e) { report(e); }
                }
                w.WriteEndElement();
            }
            objects.Clear();
            var b = ms.ToArray();
            @out.write(b, 0, b.Length);
            @out.flush();
        }

        public virtual void close()
        {
            if (closed) return;
            closed = true;
            flush();
            @out.close();
        }

        static string className(object o) => JClass.of(o.GetType()).getName();

        static void write(XmlWriter w, object o)
        {
            switch (o)
            {
                case null: w.WriteElementString("null", ""); return;
                case string s: w.WriteElementString("string", s); return;
                case java.lang.Integer i: w.WriteElementString("int", i.toString()); return;
                case java.lang.Long l: w.WriteElementString("long", l.toString()); return;
                case java.lang.Short s: w.WriteElementString("short", s.toString()); return;
                case java.lang.Byte b: w.WriteElementString("byte", b.toString()); return;
                case java.lang.Double d: w.WriteElementString("double", d.toString()); return;
                case java.lang.Float f: w.WriteElementString("float", f.toString()); return;
                case java.lang.Boolean z: w.WriteElementString("boolean", z.toString()); return;
                case java.lang.Character c: w.WriteElementString("char", c.toString()); return;
                case JClass k: w.WriteElementString("class", k.getName()); return;
                case int i: w.WriteElementString("int", i.ToString(CultureInfo.InvariantCulture)); return;
                case long l: w.WriteElementString("long", l.ToString(CultureInfo.InvariantCulture)); return;
                case double d: w.WriteElementString("double", java.lang.JavaText.dbl(d)); return;
                case float f: w.WriteElementString("float", java.lang.JavaText.flt(f)); return;
                case bool z: w.WriteElementString("boolean", z ? "true" : "false"); return;
                case char c: w.WriteElementString("char", c.ToString()); return;
                case short s: w.WriteElementString("short", s.ToString(CultureInfo.InvariantCulture)); return;
                case byte b: w.WriteElementString("byte", ((sbyte)b).ToString(CultureInfo.InvariantCulture)); return;
                case global::System.Array a:
                    w.WriteStartElement("array");
                    w.WriteAttributeString("class", JClass.of(a.GetType().GetElementType()).getName());
                    w.WriteAttributeString("length", a.Length.ToString(CultureInfo.InvariantCulture));
                    for (int i = 0; i < a.Length; i++)
                    {
                        w.WriteStartElement("void");
                        w.WriteAttributeString("index", i.ToString(CultureInfo.InvariantCulture));
                        write(w, a.GetValue(i));
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                    return;
            }
            w.WriteStartElement("object");
            w.WriteAttributeString("class", className(o));
            if (o is java.util.Map m)
            {
                var it = m.keySet().iterator();
                while (it.hasNext())
                {
                    object k = it.next();
                    w.WriteStartElement("void");
                    w.WriteAttributeString("method", "put");
                    write(w, k);
                    write(w, m.get(k));
                    w.WriteEndElement();
                }
            }
            else if (o is java.util.Collection c)
            {
                var it = c.iterator();
                while (it.hasNext())
                {
                    w.WriteStartElement("void");
                    w.WriteAttributeString("method", "add");
                    write(w, it.next());
                    w.WriteEndElement();
                }
            }
            else
            {
                if (o.GetType().GetConstructor(global::System.Type.EmptyTypes) == null)
                    throw new java.lang.InstantiationException(className(o));
                // Every readable and writable property is written, even when it holds its default
                // value, whereas Java's XMLEncoder leaves out properties equal to those of a
                // freshly built instance; an object reached twice is also written in full each
                // time, where Java writes it once with an id and refers back to it with idref.
                foreach (var p in properties(o.GetType()))
                {
                    object v = p.Value.getter.Invoke(o, null);
                    w.WriteStartElement("void");
                    w.WriteAttributeString("property", p.Key);
                    write(w, v);
                    w.WriteEndElement();
                }
            }
            w.WriteEndElement();
        }

        internal struct Accessors { internal MethodInfo getter, setter; }

        internal static SortedDictionary<string, Accessors> properties(global::System.Type t)
        {
            var r = new SortedDictionary<string, Accessors>(global::System.StringComparer.Ordinal);
            foreach (var set in t.GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!set.Name.StartsWith("set") || set.Name.Length < 4 || set.GetParameters().Length != 1) continue;
                string prop = set.Name.Substring(3);
                var ptype = set.GetParameters()[0].ParameterType;
                var get = t.GetMethod("get" + prop, global::System.Type.EmptyTypes) ?? (ptype == typeof(bool) ? t.GetMethod("is" + prop, global::System.Type.EmptyTypes) : null);
                if (get == null || get.ReturnType != ptype) continue;
                string name = prop.Length > 1 && char.IsUpper(prop[1]) ? prop : char.ToLowerInvariant(prop[0]) + prop.Substring(1);
                r[name] = new Accessors { getter = get, setter = set };
            }
            return r;
        }
    }

    public class XMLDecoder : java.lang.Object, java.lang.AutoCloseable
    {
        readonly java.io.InputStream @in;
        readonly ExceptionListener listener;
        List<object> values;
        int next;

        public XMLDecoder(java.io.InputStream @in) : this(@in, null, null) { }
        /// <summary>
        /// The owner is discarded, unlike Java's XMLDecoder, which keeps it for getOwner and for
        /// owner references in the XML.
        /// </summary>
        public XMLDecoder(java.io.InputStream @in, object owner, ExceptionListener exceptionListener) { this.@in = @in; listener = exceptionListener; }

        public virtual object readObject()
        {
            if (values == null) parse();
            if (next >= values.Count) throw new java.lang.ArrayIndexOutOfBoundsException("Array index out of range: " + next);
            return values[next++];
        }

        public virtual void close() => @in?.close();

        void parse()
        {
            values = new List<object>();
            var doc = new XmlDocument();
            try { doc.Load(java.io.IOUtil.toStream(@in)); }
            catch (XmlException e)
            {
                if (listener != null) listener.exceptionThrown(new java.lang.Exception(e.Message, e));
                return;
            }
            var root = doc.DocumentElement;
            if (root == null) return;
            foreach (XmlNode n in root.ChildNodes)
            {
                if (!(n is XmlElement e)) continue;
                try { values.Add(read(e)); }
                catch (global::System.Exception ex)
                {
                    if (listener != null) listener.exceptionThrown(ex);
                    else java.lang.Throwable.instancehelper_printStackTrace(ex);
                }
            }
        }

        static IEnumerable<XmlElement> children(XmlElement e)
        {
            foreach (XmlNode n in e.ChildNodes) if (n is XmlElement c) yield return c;
        }

        static object read(XmlElement e)
        {
            string t = e.InnerText;
            switch (e.Name)
            {
                case "null": return null;
                case "string": return t;
                case "int": return java.lang.Integer.valueOf(java.lang.Integer.parseInt(t));
                case "long": return java.lang.Long.valueOf(java.lang.Long.parseLong(t));
                case "short": return java.lang.Short.valueOf(java.lang.Short.parseShort(t));
                case "byte": return java.lang.Byte.valueOf(java.lang.Byte.parseByte(t));
                case "double": return java.lang.Double.valueOf(java.lang.Double.parseDouble(t));
                case "float": return java.lang.Float.valueOf(java.lang.Float.parseFloat(t));
                case "boolean": return java.lang.Boolean.valueOf(t);
                case "char": return java.lang.Character.valueOf(t.Length > 0 ? t[0] : '\0');
                case "class": return JClass.forName(t);
                case "array":
                    {
                        var elem = JClass.forName(e.GetAttribute("class")).type;
                        var a = global::System.Array.CreateInstance(elem, int.Parse(e.GetAttribute("length"), CultureInfo.InvariantCulture));
                        foreach (var v in children(e))
                            a.SetValue(unbox(read(first(v)), elem), int.Parse(v.GetAttribute("index"), CultureInfo.InvariantCulture));
                        return a;
                    }
                case "object":
                    {
                        var cls = JClass.forName(e.GetAttribute("class"));
                        object o = cls.newInstance();
                        var props = XMLEncoder.properties(cls.type);
                        foreach (var v in children(e))
                        {
                            if (v.Name != "void") continue;
                            var args = new List<object>();
                            foreach (var a in children(v)) args.Add(read(a));
                            if (v.HasAttribute("property"))
                            {
                                var s = props[v.GetAttribute("property")].setter;
                                s.Invoke(o, new[] { unbox(args[0], s.GetParameters()[0].ParameterType) });
                            }
                            else if (v.GetAttribute("method") == "put") ((java.util.Map)o).put(args[0], args[1]);
                            else if (v.GetAttribute("method") == "add") ((java.util.Collection)o).add(args[0]);
                        }
                        return o;
                    }
                // Only the element names this encoder writes are read; any other throws here,
                // whereas Java's XMLDecoder also accepts elements such as var, field, method and
                // new.
                default: throw new java.lang.IllegalArgumentException("Unsupported element: " + e.Name);
            }
        }

        static XmlElement first(XmlElement e)
        {
            foreach (var c in children(e)) return c;
            throw new java.lang.IllegalArgumentException("empty element: " + e.Name);
        }

        static object unbox(object v, global::System.Type target)
        {
            switch (v)
            {
                case java.lang.Integer i when target == typeof(int): return i.intValue();
                case java.lang.Long l when target == typeof(long): return l.longValue();
                case java.lang.Short s when target == typeof(short): return s.shortValue();
                case java.lang.Byte b when target == typeof(byte): return b.byteValue();
                case java.lang.Double d when target == typeof(double): return d.doubleValue();
                case java.lang.Float f when target == typeof(float): return f.floatValue();
                case java.lang.Boolean z when target == typeof(bool): return z.booleanValue();
                case java.lang.Character c when target == typeof(char): return c.charValue();
                default: return v;
            }
        }
    }
}
