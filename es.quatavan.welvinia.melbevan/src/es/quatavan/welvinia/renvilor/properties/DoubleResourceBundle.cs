/*
 * Layers two resource bundles: a locale-specific one held in RBLocale and a root-locale fallback
 * held in the inherited parent field, so each lookup tries the first and then the second.
 * Construction finds the fallback bundle by trying a short list of class loaders in order.
 * setLocale then loads the locale bundle the same way and rejects it when its locale does not
 * match the request. Every typed accessor goes through getValue(key), which turns absent keys into
 * an empty string, and then parses, splits, formats or resolves that text. Instances can be nested
 * as each other's parent, and getValue, setLocale and setGrandParent recurse down the chain when
 * they meet one.
 */
namespace es.quatavan.welvinia.renvilor.properties
{
    using global::java.io;
    using global::java.lang;
    using global::java.net;
    using global::java.text;
    using global::java.util;
    
    public class DoubleResourceBundle : global::java.util.ResourceBundle
    {
        
        /// <summary>
        /// Locale-specific bundle consulted before parent; null when the bundle was built without a
        /// locale, in which case lookups go straight to parent.
        /// </summary>
        protected internal global::java.util.ResourceBundle RBLocale;
        
        /// <summary>
        /// Path-style name used for both bundle loads; null in the wrapper built by the protected
        /// constructor, which makes setLocale skip reloading.
        /// </summary>
        protected internal string baseName;
        
        /// <summary>
        /// Shared by every formatted getValue call, which replaces its pattern each time; setLocale
        /// keeps its locale in step. Null in the protected-constructor wrapper.
        /// </summary>
        protected internal global::java.text.MessageFormat formatter;
        
        /// <summary>
        /// Class loaders tried in order when loading bundles and resources; the first that succeeds
        /// wins.
        /// </summary>
        protected internal global::java.lang.ClassLoader[] loaders;
        
        /// <summary>
        /// Derives the base name from the class name, so a class a.b.C reads bundles under
        /// resources/a/b/C, and loads no locale bundle.
        /// </summary>
        [global::IKVM.Attributes.Throws(new string[] {
                "java.util.MissingResourceException"})]
        public DoubleResourceBundle(global::java.lang.Class clazz) : 
                this("resources/" + clazz.getName().Replace('.', '/'), null, clazz.getClassLoader())
        {
        }
        
        /// <summary>
        /// Treats the key's value as a resource path: an empty or blank value gives null, then each
        /// loader is asked in order, and finally the trimmed text is tried as a file-system path.
        /// </summary>
        public virtual global::java.net.URL getResource(string key)
        {
            string value = global::java.lang.String.instancehelper_trim(this.getValue(key));
            if (value.Length == 0)
            {
                return null;
            }
            foreach (global::java.lang.ClassLoader loader in this.loaders)
            {
                global::java.net.URL resource = loader.getResource(value);
                if (resource != null)
                {
                    return resource;
                }
            }
            // Reached only when no loader knows the path; a missing file or a failed URL
            // conversion both give null.
            try
            {
                global::java.io.File file = new global::java.io.File(value);
                return file.exists() ? file.toURI().toURL() : null;
            }
            catch (global::System.Exception)
            {
                return null;
            }
        }
        
        /// <summary>
        /// Looks in RBLocale first and falls back to getDefaultValue, which searches parent; a null
        /// key or a key found in neither gives an empty string, so callers get text rather than an
        /// exception for a missing key.
        /// </summary>
        public virtual string getValue(string key)
        {
            if (key == null)
            {
                return "";
            }
            if (this.RBLocale == null)
            {
                return this.getDefaultValue(key);
            }
            try
            {
                // A nested instance is asked through getValue so its own two-level lookup and
                // empty-string result apply.
                if (this.RBLocale is global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle)
                {
                    return ((global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle)(object)this.RBLocale).getValue(key);
                }
                return this.RBLocale.getString(key);
            }
            catch (global::java.util.MissingResourceException)
            {
            }
            // A key missing from the locale bundle is not an error: the catch drops through to the
            // root-locale lookup.
            return this.getDefaultValue(key);
        }
        
        /// <summary>
        /// Reads the whole text of the resource getResource finds, dropping lines that start with #
        /// or !, and ends every kept line with the platform line separator, so lines "a", "#x", "b"
        /// yield a, separator, b, separator. Returns null when there is no resource or reading
        /// fails.
        /// </summary>
        public virtual string getResourceValue(string key)
        {
            global::java.net.URL resource = this.getResource(key);
            if (resource == null)
            {
                return null;
            }
            try
            {
                global::java.io.BufferedReader reader = new global::java.io.BufferedReader(new global::java.io.InputStreamReader(resource.openStream()));
                string property = global::java.lang.System.getProperty("line.separator");
                string text = "";
                // Lines are read until readLine reports the end of the stream. The reader is
                // never closed here.
                string line;
                while ((line = reader.readLine()) != null)
                {
                    if (!line.StartsWith("#", global::System.StringComparison.Ordinal) && !line.StartsWith("!", global::System.StringComparison.Ordinal))
                    {
                        text = text + line + property;
                    }
                }
                return text;
            }
            catch (global::java.io.IOException)
            {
                return null;
            }
        }
        
        /// <summary>
        /// Reports the locale of the locale-specific bundle, or null when none is loaded, even
        /// though parent still holds root-locale data.
        /// </summary>
        public override global::java.util.Locale getLocale()
        {
            if (this.RBLocale != null)
            {
                return this.RBLocale.getLocale();
            }
            return null;
        }
        
        /// <summary>
        /// Uses the key's value as a MessageFormat pattern, so a value "Hello {0}" with argument
        /// "Ann" gives "Hello Ann". A malformed pattern or an argument the pattern can't format
        /// yields an empty string.
        /// </summary>
        public virtual string getValue(string key, object[] arguments)
        {
            try
            {
                this.formatter.applyPattern(this.getValue(key));
                return this.formatter.format(arguments);
            }
            catch (global::java.lang.IllegalArgumentException)
            {
                return "";
            }
        }
        
        [global::IKVM.Attributes.Throws(new string[] {
                "java.util.MissingResourceException"})]
        public DoubleResourceBundle(global::java.lang.Class clazz, global::java.util.Locale locale) : 
                this("resources/" + clazz.getName().Replace('.', '/'), locale, clazz.getClassLoader())
        {
        }
        
        /// <summary>
        /// Wraps the single argument in an array for the array overload, filling placeholder {0}.
        /// </summary>
        public virtual string getValue(string key, object argument)
        {
            return this.getValue(key, new object[] {
                        argument});
        }
        
        /// <summary>
        /// Appends grandParent below the deepest parent: nested instances pass the call down, and
        /// at the last level the existing parent is wrapped in a new instance whose locale bundle
        /// is that old parent and whose parent is grandParent. Lookups then try the old parent
        /// before grandParent.
        /// </summary>
        public virtual void setGrandParent(global::java.util.ResourceBundle grandParent)
        {
            if (this.parent is global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle)
            {
                ((global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle)(object)this.parent).setGrandParent(grandParent);
            }
            else
            {
                // The protected constructor leaves baseName null, so later setLocale calls on this
                // wrapper pass straight through to grandParent without reloading.
                DoubleResourceBundle bundle = new DoubleResourceBundle();
                bundle.setParent(grandParent);
                bundle.setLocaleResource(this.parent);
                this.parent = bundle;
            }
        }
        
        /// <summary>
        /// Fills placeholders {0} and {1} through the array overload.
        /// </summary>
        public virtual string getValue(string key, object argument1, object argument2)
        {
            return this.getValue(key, new object[] {
                        argument1, argument2});
        }
        
        public virtual string getValue(string key, object arg1, object arg2, object arg3)
        {
            return this.getValue(key, new object[] {
                        arg1, arg2, arg3});
        }
        
        /// <summary>
        /// Splits on spaces and commas.
        /// </summary>
        public virtual string[] getArrayValue(string key)
        {
            return this.getArrayValue(key, " ,");
        }
        
        /// <summary>
        /// Replaces the locale bundle and returns the locale of the previous one, or null if there
        /// was none.
        /// </summary>
        [global::IKVM.Attributes.Throws(new string[] {
                "java.util.MissingResourceException"})]
        public virtual global::java.util.Locale setLocale(global::java.util.Locale locale)
        {
            global::java.util.Locale locale2 = null;
            if (this.RBLocale != null)
            {
                locale2 = this.RBLocale.getLocale();
            }
            if (this.baseName != null)
            {
                // Cleared first so the fallback below runs only when every loader failed.
                this.RBLocale = null;
                foreach (global::java.lang.ClassLoader loader in this.loaders)
                {
                    try
                    {
                        this.RBLocale = global::java.util.ResourceBundle.getBundle(this.baseName, locale, loader);
                        break;
                    }
                    catch (global::java.util.MissingResourceException)
                    {
                    }
                }
                if (this.RBLocale == null)
                {
                    // Loads with the default loader; if this also finds nothing, the
                    // MissingResourceException escapes to the caller.
                    this.RBLocale = global::java.util.ResourceBundle.getBundle(this.baseName, locale);
                }
                // getBundle may return a broader bundle than asked for, such as a default-locale
                // or root bundle; that case throws here, before the parent and formatter are
                // updated.
                if (!this.isEquivalentLocale(locale))
                {
                    string text = "Can't found properties of '" + this.baseName + "' for the locale '" + global::java.lang.String.valueOf(locale) + "'.";
                    throw new global::java.util.MissingResourceException(text, null, null);
                }
            }
            // Nested instances are switched to the same locale so the whole chain agrees.
            if (this.parent is global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle)
            {
                ((global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle)(object)this.parent).setLocale(locale);
            }
            if (this.formatter != null)
            {
                this.formatter.setLocale(locale);
            }
            return locale2;
        }
        
        /// <summary>
        /// Boolean(String) is true only for "true" in any letter case, so an empty or missing value
        /// reads as false.
        /// </summary>
        public virtual global::System.Boolean getBooleanValue(string key)
        {
            return new global::java.lang.Boolean(this.getValue(key)).booleanValue();
        }
        
        /// <summary>
        /// Falls back to -1 for a missing or non-numeric value.
        /// </summary>
        public virtual global::System.Int32 getIntValue(string key)
        {
            return this.getIntValue(key, -1);
        }
        
        /// <summary>
        /// parseInt does not trim, so " 42" or "4.2" returns defaultValue just as an empty value
        /// does; "42" returns 42.
        /// </summary>
        public virtual global::System.Int32 getIntValue(string key, global::System.Int32 defaultValue)
        {
            try
            {
                return global::java.lang.Integer.parseInt(this.getValue(key));
            }
            catch (global::java.lang.NumberFormatException)
            {
                return defaultValue;
            }
        }
        
        /// <summary>
        /// Enumerates keySet, so keys from both layers appear once each.
        /// </summary>
        public override global::java.util.Enumeration getKeys()
        {
            return global::java.util.Collections.enumeration(this.keySet());
        }
        
        public virtual string getBaseName()
        {
            return this.baseName;
        }
        
        public virtual global::java.util.List getListValue(string key)
        {
            return this.getListValue(key, " ,");
        }
        
        /// <summary>
        /// Collects up to three distinct loaders, in order the one given, this class's own and the
        /// system loader, loads the root-locale bundle into parent from the first loader that has
        /// it, and then loads the locale bundle if locale is given. A base name found by no loader
        /// throws MissingResourceException.
        /// </summary>
        [global::IKVM.Attributes.Throws(new string[] {
                "java.util.MissingResourceException"})]
        public DoubleResourceBundle(string baseName, global::java.util.Locale locale, global::java.lang.ClassLoader classLoader)
        {
            this.baseName = baseName;
            global::java.util.ArrayList temporalLoaders = new global::java.util.ArrayList();
            if (classLoader != null)
            {
                temporalLoaders.add(classLoader);
            }
            global::java.lang.ClassLoader loader2 = global::ikvm.runtime.Util.getClassFromObject(this).getClassLoader();
            if (loader2 != null && classLoader != loader2)
            {
                temporalLoaders.add(loader2);
            }
            global::java.lang.ClassLoader systemClassLoader = global::java.lang.ClassLoader.getSystemClassLoader();
            if (((systemClassLoader != null) && (classLoader != systemClassLoader)) && (loader2 != systemClassLoader))
            {
                temporalLoaders.add(systemClassLoader);
            }
            this.loaders = (global::java.lang.ClassLoader[])temporalLoaders.toArray(new global::java.lang.ClassLoader[temporalLoaders.size()]);
            this.parent = null;
            foreach (global::java.lang.ClassLoader loader in this.loaders)
            {
                try
                {
                    // new Locale("") asks for the root bundle, so parent holds the
                    // locale-independent values.
                    this.parent = global::java.util.ResourceBundle.getBundle(baseName, new global::java.util.Locale(""), loader);
                    break;
                }
                catch (global::java.util.MissingResourceException)
                {
                }
            }
            if (this.parent == null)
            {
                // Last try with the default loader; its exception propagates out of the
                // constructor.
                this.parent = global::java.util.ResourceBundle.getBundle(baseName, new global::java.util.Locale(""));
            }
            // Created before setLocale, which sets its locale.
            this.formatter = new global::java.text.MessageFormat("");
            if (locale != null)
            {
                this.setLocale(locale);
            }
            else
            {
                this.RBLocale = null;
            }
        }
        
        [global::IKVM.Attributes.Throws(new string[] {
                "java.util.MissingResourceException"})]
        public DoubleResourceBundle(string baseName, global::java.util.Locale locale) : 
                this(baseName, locale, null)
        {
        }
        
        /// <summary>
        /// Builds an empty wrapper with no base name and no formatter, used by setGrandParent; its
        /// loader list is fixed to this class's loader and the system loader.
        /// </summary>
        protected internal DoubleResourceBundle() : 
                base()
        {
            this.baseName = null;
            this.parent = null;
            this.RBLocale = null;
            this.formatter = null;
            this.loaders = new global::java.lang.ClassLoader[] {
                    global::ikvm.runtime.Util.getClassFromObject(this).getClassLoader(), global::java.lang.ClassLoader.getSystemClassLoader()};
        }
        
        /// <summary>
        /// Exposed publicly so a wrapper can be linked to any bundle as its fallback.
        /// </summary>
        public override void setParent(global::java.util.ResourceBundle parent)
        {
            this.parent = parent;
        }
        
        public virtual void setLocaleResource(global::java.util.ResourceBundle RBLocale)
        {
            this.RBLocale = RBLocale;
        }
        
        /// <summary>
        /// Compares only as many parts as the loaded bundle has: a bundle for fr matches fr_CA, a
        /// bundle for fr_FR matches fr_FR with any variant, and anything else, including the root
        /// bundle with its empty language, must equal locale exactly. A missing bundle matches only
        /// a null locale.
        /// </summary>
        public virtual global::System.Boolean isEquivalentLocale(global::java.util.Locale locale)
        {
            if (this.RBLocale == null)
            {
                return locale == null;
            }
            if (locale == null)
            {
                return false;
            }
            global::java.util.Locale locale2 = this.RBLocale.getLocale();
            string language = locale2.getLanguage();
            string country = locale2.getCountry();
            string variant = locale2.getVariant();
            if (((language != null) && !"".Equals(language)) && ((country == null || "".Equals(country)) && ((variant == null || "".Equals(variant)))))
            {
                return language.Equals(locale.getLanguage());
            }
            if (((language != null) && !"".Equals(language)) && ((country != null && !"".Equals(country)) && ((variant == null || "".Equals(variant)))))
            {
                return language.Equals(locale.getLanguage()) && country.Equals(locale.getCountry());
            }
            return locale2.equals(locale);
        }
        
        /// <summary>
        /// Sorted union of the keys of parent and of the locale bundle; a key in both appears once.
        /// </summary>
        public override global::java.util.Set keySet()
        {
            global::java.util.TreeSet set = new global::java.util.TreeSet();
            if (this.parent != null)
            {
                set.addAll(global::java.util.Collections.list(this.parent.getKeys()));
            }
            if (this.RBLocale != null)
            {
                set.addAll(global::java.util.Collections.list(this.RBLocale.getKeys()));
            }
            return set;
        }
        
        /// <summary>
        /// Searches only parent, with the same empty-string result for a null key, no parent, or a
        /// missing key; nested instances are asked through getValue.
        /// </summary>
        public virtual string getDefaultValue(string key)
        {
            if ((key == null) || (this.parent == null))
            {
                return "";
            }
            try
            {
                if (this.parent is global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle)
                {
                    return ((global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle)(object)this.parent).getValue(key);
                }
                return this.parent.getString(key);
            }
            catch (global::java.util.MissingResourceException)
            {
            }
            return "";
        }
        
        /// <summary>
        /// Like getIntValue: the untrimmed value goes to parseLong and any parse failure gives
        /// defaultValue.
        /// </summary>
        public virtual global::System.Int64 getLongValue(string key, global::System.Int64 defaultValue)
        {
            try
            {
                return global::java.lang.Long.parseLong(this.getValue(key));
            }
            catch (global::java.lang.NumberFormatException)
            {
                return defaultValue;
            }
        }
        
        /// <summary>
        /// Any text parseFloat rejects, including an empty value, gives defaultValue.
        /// </summary>
        public virtual global::System.Single getFloatValue(string key, global::System.Single defaultValue)
        {
            try
            {
                return global::java.lang.Float.parseFloat(this.getValue(key));
            }
            catch (global::java.lang.NumberFormatException)
            {
                return defaultValue;
            }
        }
        
        /// <summary>
        /// Any text parseDouble rejects, including an empty value, gives defaultValue.
        /// </summary>
        public virtual global::System.Double getDoubleValue(string key, global::System.Double defaultValue)
        {
            try
            {
                return global::java.lang.Double.parseDouble(this.getValue(key));
            }
            catch (global::java.lang.NumberFormatException)
            {
                return defaultValue;
            }
        }
        
        /// <summary>
        /// Each character of delimiters separates tokens and runs of them collapse, so "a, b,,c"
        /// with " ," gives [a, b, c]; an empty value gives an empty array.
        /// </summary>
        public virtual string[] getArrayValue(string key, string delimiters)
        {
            global::java.util.StringTokenizer tokenizer = new global::java.util.StringTokenizer(this.getValue(key), delimiters);
            string[] strArray = new string[tokenizer.countTokens()];
            for (int i = 0; i < strArray.Length; i++)
            {
                strArray[i] = tokenizer.nextToken();
            }
            return strArray;
        }
        
        /// <summary>
        /// Same tokenizing as getArrayValue, returned as a list sized to the token count.
        /// </summary>
        public virtual global::java.util.List getListValue(string key, string delimiters)
        {
            global::java.util.StringTokenizer tokenizer = new global::java.util.StringTokenizer(this.getValue(key), delimiters);
            int count = tokenizer.countTokens();
            global::java.util.ArrayList list = new global::java.util.ArrayList(count);
            for (int i = 0; i < count; i++)
            {
                string token = tokenizer.nextToken();
                list.add(token);
            }
            return list;
        }
        
        /// <summary>
        /// Loads only the root-locale bundle, with no locale bundle and no explicit loader.
        /// </summary>
        [global::IKVM.Attributes.Throws(new string[] {
                "java.util.MissingResourceException"})]
        public DoubleResourceBundle(string baseName) : 
                this(baseName, null)
        {
        }
        
        /// <summary>
        /// Answers standard ResourceBundle lookups from the locale bundle alone;
        /// ResourceBundle.getObject moves on to parent itself when this returns null.
        /// </summary>
        protected override object handleGetObject(string key)
        {
            if (this.RBLocale != null)
            {
                return this.RBLocale.getObject(key);
            }
            return null;
        }
        
        public virtual global::java.util.ResourceBundle getParent()
        {
            return this.parent;
        }
        
        public virtual global::java.util.ResourceBundle getLocaleResource()
        {
            return this.RBLocale;
        }
        
        /// <summary>
        /// A missing or unparsable value gives -1, as in the int form; the float and double forms
        /// below do the same.
        /// </summary>
        public virtual global::System.Int64 getLongValue(string key)
        {
            return this.getLongValue(key, -1L);
        }
        
        public virtual global::System.Single getFloatValue(string key)
        {
            return this.getFloatValue(key, -1f);
        }
        
        public virtual global::System.Double getDoubleValue(string key)
        {
            return this.getDoubleValue(key, -1d);
        }
    }
}
