// Stand-in for java.util.ResourceBundle/PropertyResourceBundle (Java class library): bundles are .properties files (or ResourceBundle classes) found on the class path with Java's locale fallback, written for 002's calls.
using G = System.Collections.Generic;

namespace java.util
{
    public abstract class ResourceBundle : java.lang.Object
    {
        protected ResourceBundle parent;
        internal Locale locale;
        static readonly G.Dictionary<string, ResourceBundle> cache = new G.Dictionary<string, ResourceBundle>();

        protected ResourceBundle() { }
        public abstract Enumeration getKeys();
        protected abstract object handleGetObject(string key);
        public virtual void setParent(ResourceBundle parent) { this.parent = parent; }
        public virtual Locale getLocale() => locale;
        public object getObject(string key)
        {
            if (key == null) throw new java.lang.NullPointerException();
            for (var rb = this; rb != null; rb = rb.parent) { var o = rb.handleGetObject(key); if (o != null) return o; }
            throw new MissingResourceException("Can't find resource for bundle " + GetType().FullName + ", key " + key, GetType().FullName, key);
        }
        public string getString(string key) => (string)getObject(key);
        protected virtual Set handleKeySet()
        {
            var s = new HashSet();
            for (var e = getKeys(); e.hasMoreElements();) { var k = (string)e.nextElement(); if (handleGetObject(k) != null) s.add(k); }
            return s;
        }
        public virtual Set keySet()
        {
            var s = new HashSet();
            for (var rb = this; rb != null; rb = rb.parent) s.addAll(rb.handleKeySet());
            return s;
        }

        /// <summary>
        /// Empties the whole cache for every loader, whereas Java's clearCache removes only the
        /// bundles loaded for the caller's class loader or module.
        /// </summary>
        public static void clearCache() { lock (cache) cache.Clear(); }
        public static ResourceBundle getBundle(string baseName, Locale locale) => getBundle(baseName, locale, java.lang.ClassLoader.getSystemClassLoader());
        public static ResourceBundle getBundle(string baseName, Locale locale, java.lang.ClassLoader loader)
        {
            if (baseName == null || locale == null || loader == null) throw new java.lang.NullPointerException();
            var rb = chain(baseName, locale, loader);
            // Only the base bundle matched a non-root request: Java next tries the default locale's chain.
            if ((rb == null || (rb.locale.toString().Length == 0 && !rb.locale.equals(locale))) && !locale.equals(Locale.getDefault()))
            {
                var d = chain(baseName, Locale.getDefault(), loader);
                if (d != null && d.locale.toString().Length > 0) rb = d;
            }
            if (rb == null)
                throw new MissingResourceException("Can't find bundle for base name " + baseName + ", locale " + locale.toString(), baseName + "_" + locale.toString(), "");
            return rb;
        }

        // Loads base, base_lang, base_lang_COUNTRY, base_lang_COUNTRY_variant (the ones that exist) and links them by parent.
        static ResourceBundle chain(string baseName, Locale l, java.lang.ClassLoader loader)
        {
            var names = new G.List<(string, Locale)> { ("", new Locale("")) };
            if (l.getLanguage().Length > 0) names.Add(("_" + l.getLanguage(), new Locale(l.getLanguage())));
            if (l.getCountry().Length > 0) names.Add(("_" + l.getLanguage() + "_" + l.getCountry(), new Locale(l.getLanguage(), l.getCountry())));
            if (l.getVariant().Length > 0) names.Add(("_" + l.toString(), l));
            ResourceBundle result = null;
            foreach (var (suffix, loc) in names)
            {
                var rb = load(baseName + suffix, loc, loader);
                if (rb == null) continue;
                if (rb.parent == null && !ReferenceEquals(rb, result)) rb.parent = result;
                result = rb;
            }
            return result;
        }
        static ResourceBundle load(string name, Locale loc, java.lang.ClassLoader loader)
        {
            lock (cache)
            {
                var key = name + "\u0000" + java.lang.Object.instancehelper_hashCode(loader);
                if (cache.TryGetValue(key, out var hit)) return hit;
                ResourceBundle rb = null;
                try
                {
                    var c = java.lang.Class.forName(name, false, loader);
                    if (typeof(ResourceBundle).IsAssignableFrom(c.type) && !c.type.IsAbstract) rb = (ResourceBundle)c.newInstance();
                }
                catch (System.Exception) { }
                if (rb == null)
                {
                    var url = loader.getResource(name.Replace('.', '/') + ".properties");
                    if (url != null) { var s = url.openStream(); try { rb = new PropertyResourceBundle(s); } finally { s.close(); } }
                }
                if (rb != null) rb.locale = loc;
                cache[key] = rb;
                return rb;
            }
        }
    }

    public class PropertyResourceBundle : ResourceBundle
    {
        readonly HashMap lookup = new HashMap();
        public PropertyResourceBundle(java.io.InputStream stream)
        {
            // Read as UTF-8, falling back to ISO-8859-1 when the bytes are not valid UTF-8 (as Java 9+ does).
            var bytes = java.io.IOUtil.readAll(stream);
            string text;
            try { text = new System.Text.UTF8Encoding(false, true).GetString(bytes); }
            catch (System.Text.DecoderFallbackException) { text = System.Text.Encoding.GetEncoding("ISO-8859-1").GetString(bytes); }
            init(new java.io.StringReader(text));
        }
        void init(java.io.Reader reader)
        {
            var p = new Properties(); p.load(reader);
            for (var it = p.keySet().iterator(); it.hasNext();) { var k = it.next(); lookup.put(k, p.get(k)); }
        }
        protected override object handleGetObject(string key) { if (key == null) throw new java.lang.NullPointerException(); return lookup.get(key); }
        public override Enumeration getKeys()
        {
            var s = new LinkedHashSet(lookup.keySet());
            if (parent != null) for (var e = parent.getKeys(); e.hasMoreElements();) s.add(e.nextElement());
            return Collections.enumeration(s);
        }
        protected override Set handleKeySet() => lookup.keySet();
    }
}
