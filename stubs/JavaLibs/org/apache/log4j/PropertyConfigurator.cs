// Stand-in for org.apache.log4j.PropertyConfigurator and org.apache.log4j.xml.DOMConfigurator (log4j 1.2 configuration files), own code, written for 002's calls.
using G = System.Collections.Generic;

namespace org.apache.log4j
{
    public class PropertyConfigurator : java.lang.Object
    {
        private readonly G.Dictionary<string, Appender> registry = new G.Dictionary<string, Appender>();

        public PropertyConfigurator() { }

        public static void configure(java.net.URL configURL)
        {
            byte[] data;
            try { data = JavaLibs.JIO.readAll(configURL); }
            catch (System.Exception e) { System.Console.Error.WriteLine("log4j: cannot read " + configURL + ": " + e.Message); return; }
            new PropertyConfigurator().doConfigure(parse(System.Text.Encoding.GetEncoding("ISO-8859-1").GetString(data)));
        }

        // Java .properties syntax: comments (#, !), key/value separated by '=', ':' or blanks, continuation lines, backslash escapes.
        internal static G.Dictionary<string, string> parse(string text)
        {
            var props = new G.Dictionary<string, string>();
            var lines = text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].TrimStart(' ', '\t', '\f');
                if (line.Length == 0 || line[0] == '#' || line[0] == '!') continue;
                while (endsWithContinuation(line) && i + 1 < lines.Length) line = line.Substring(0, line.Length - 1) + lines[++i].TrimStart(' ', '\t', '\f');
                int k = 0;
                while (k < line.Length && !(line[k] == '=' || line[k] == ':' || char.IsWhiteSpace(line[k]))) { if (line[k] == '\\') k++; k++; }
                string key = unescape(line.Substring(0, System.Math.Min(k, line.Length)));
                int v = k;
                while (v < line.Length && char.IsWhiteSpace(line[v])) v++;
                if (v < line.Length && (line[v] == '=' || line[v] == ':')) v++;
                while (v < line.Length && char.IsWhiteSpace(line[v])) v++;
                props[key] = unescape(v < line.Length ? line.Substring(v) : "");
            }
            return props;
        }
        private static bool endsWithContinuation(string line)
        {
            int n = 0;
            for (int i = line.Length - 1; i >= 0 && line[i] == '\\'; i--) n++;
            return n % 2 == 1;
        }
        private static string unescape(string s)
        {
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c != '\\' || i + 1 >= s.Length) { sb.Append(c); continue; }
                c = s[++i];
                if (c == 'u' && i + 4 < s.Length) { sb.Append((char)System.Convert.ToInt32(s.Substring(i + 1, 4), 16)); i += 4; }
                else sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c == 'f' ? '\f' : c);
            }
            return sb.ToString();
        }

        private static string subst(string value, G.Dictionary<string, string> props)
        {
            if (value == null) return null;
            for (int start = value.IndexOf("${"); start >= 0; start = value.IndexOf("${", start))
            {
                int end = value.IndexOf('}', start);
                if (end < 0) break;
                string key = value.Substring(start + 2, end - start - 2);
                string rep = java.lang.System.getProperty(key) ?? (props.TryGetValue(key, out var p) ? p : "");
                value = value.Substring(0, start) + rep + value.Substring(end + 1);
                // The replacement's own ${...} references are not expanded here. For example, with
                // a=${b} and b=x, the text ${a} gives ${b} here but x in log4j, whose substVars
                // substitutes recursively.
                start += rep.Length;
            }
            return value;
        }

        public virtual void doConfigure(G.Dictionary<string, string> props)
        {
            string get(string key) => props.TryGetValue(key, out var v) ? subst(v, props)?.Trim() : null;
            var repo = LogManager.hierarchy;
            if (OptionConverter.toBoolean(get("log4j.reset"), false)) repo.resetConfiguration();
            var threshold = get("log4j.threshold");
            if (threshold != null) repo.setThreshold(threshold);

            var root = get("log4j.rootLogger") ?? get("log4j.rootCategory");
            if (root != null) parseCategory(props, get, repo.getRootLogger(), root, true);
            foreach (var key in new G.List<string>(props.Keys))
            {
                string loggerName = key.StartsWith("log4j.logger.") ? key.Substring(13) : key.StartsWith("log4j.category.") ? key.Substring(15) : null;
                if (loggerName == null) continue;
                var logger = repo.getLogger(loggerName);
                parseCategory(props, get, logger, get(key), false);
                var additivity = get("log4j.additivity." + loggerName);
                if (additivity != null) logger.setAdditivity(OptionConverter.toBoolean(additivity, true));
            }
            registry.Clear();
        }

        private void parseCategory(G.Dictionary<string, string> props, System.Func<string, string> get, Logger logger, string value, bool isRoot)
        {
            var parts = value.Split(',');
            string levelStr = parts[0].Trim();
            if (!value.StartsWith(",") && levelStr != "")
            {
                if (levelStr.Equals("INHERITED", System.StringComparison.OrdinalIgnoreCase) || levelStr.Equals("NULL", System.StringComparison.OrdinalIgnoreCase))
                    logger.setLevel(isRoot ? logger.getLevel() : null);
                else logger.setLevel(Level.toLevel(levelStr, Level.DEBUG));
            }
            logger.removeAllAppenders();
            for (int i = 1; i < parts.Length; i++)
            {
                string name = parts[i].Trim();
                if (name == "" || name == ",") continue;
                var appender = parseAppender(props, get, name);
                if (appender != null) logger.addAppender(appender);
            }
        }

        private Appender parseAppender(G.Dictionary<string, string> props, System.Func<string, string> get, string name)
        {
            if (registry.TryGetValue(name, out var known)) return known;
            string prefix = "log4j.appender." + name;
            // A class that is not an Appender makes this cast throw InvalidCastException, where
            // log4j reports the class as not assignable and skips the appender.
            var appender = (Appender)instantiate(get(prefix), "appender", name);
            if (appender == null) return null;
            appender.setName(name);
            if (appender.requiresLayout())
            {
                var layout = (Layout)instantiate(get(prefix + ".layout"), "layout", name);
                if (layout != null)
                {
                    setOptions(layout, props, get, prefix + ".layout.");
                    layout.activateOptions();
                    appender.setLayout(layout);
                }
            }
            setOptions(appender, props, get, prefix + ".");
            // An exception here drops the appender and keeps it out of the registry. log4j's
            // FileAppender catches a file it cannot open, logs an error and keeps the appender.
            try { (appender as AppenderSkeleton)?.activateOptions(); }
            catch (System.Exception e) { System.Console.Error.WriteLine("log4j: appender " + name + " failed to start: " + e.Message); return null; }
            registry[name] = appender;
            return appender;
        }

        internal static object instantiate(string className, string what, string name)
        {
            if (className == null) { System.Console.Error.WriteLine("log4j: no class given for " + what + " " + name); return null; }
            var type = typeof(Layout).Assembly.GetType(className.Trim());
            if (type == null) foreach (var asm in System.AppDomain.CurrentDomain.GetAssemblies()) if ((type = asm.GetType(className.Trim())) != null) break;
            try { return System.Activator.CreateInstance(type); }
            catch (System.Exception) { System.Console.Error.WriteLine("log4j: cannot make a " + className); return null; }
        }

        // Bean properties: "X" sets setX(string|bool|Priority) on the object.
        internal static void setOptions(object target, G.Dictionary<string, string> props, System.Func<string, string> get, string prefix)
        {
            foreach (var key in props.Keys)
            {
                if (!key.StartsWith(prefix) || key.Length == prefix.Length) continue;
                string option = key.Substring(prefix.Length);
                if (option.Contains(".") || option == "layout") continue;
                setOption(target, option, get(key));
            }
        }

        internal static void setOption(object target, string option, string value)
        {
            string setter = "set" + char.ToUpperInvariant(option[0]) + option.Substring(1);
            foreach (var m in target.GetType().GetMethods())
            {
                var ps = m.GetParameters();
                if (m.Name != setter || ps.Length != 1) continue;
                var t = ps[0].ParameterType;
                // Only string, bool and Priority setters are used, so an int setter is passed over
                // and reported as a missing option. An unrecognised bool becomes false, while
                // log4j's PropertySetter also converts int and long and reports such a bool as an
                // error.
                object arg = t == typeof(string) ? value : t == typeof(bool) ? OptionConverter.toBoolean(value, false)
                    : typeof(Priority).IsAssignableFrom(t) ? Level.toLevel(value, Level.DEBUG) : null;
                if (arg == null && t != typeof(string)) continue;
                m.Invoke(target, new[] { arg });
                return;
            }
            System.Console.Error.WriteLine("log4j: " + target.GetType().FullName + " has no option " + option);
        }
    }
}

namespace org.apache.log4j.xml
{
    // The log4j XML form (<appender>, <param>, <layout>, <logger>/<category>, <root>) read into the properties form.
    public class DOMConfigurator : java.lang.Object
    {
        public static void configure(java.net.URL url)
        {
            try
            {
                var data = JavaLibs.JIO.readAll(url);
                var settings = new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Parse, XmlResolver = null };
                using (var r = System.Xml.XmlReader.Create(new System.IO.MemoryStream(data), settings)) configure(System.Xml.Linq.XDocument.Load(r));
            }
            catch (System.Exception e) { System.Console.Error.WriteLine("log4j: cannot read " + url + ": " + e.Message); }
        }

        private static void configure(System.Xml.Linq.XDocument doc)
        {
            var props = new G.Dictionary<string, string>();
            var root = doc.Root;
            string attr(System.Xml.Linq.XElement e, string n) => (string)e.Attribute(n);
            if (attr(root, "threshold") != null) props["log4j.threshold"] = attr(root, "threshold");
            if (attr(root, "reset") != null) props["log4j.reset"] = attr(root, "reset");
            foreach (var e in root.Elements())
            {
                switch (e.Name.LocalName)
                {
                    case "appender":
                        string p = "log4j.appender." + attr(e, "name");
                        props[p] = attr(e, "class");
                        foreach (var c in e.Elements())
                        {
                            if (c.Name.LocalName == "param") props[p + "." + attr(c, "name")] = attr(c, "value");
                            else if (c.Name.LocalName == "layout")
                            {
                                props[p + ".layout"] = attr(c, "class");
                                foreach (var lp in c.Elements()) if (lp.Name.LocalName == "param") props[p + ".layout." + attr(lp, "name")] = attr(lp, "value");
                            }
                        }
                        break;
                    case "logger":
                    case "category":
                    case "root":
                        string level = null;
                        var refs = new G.List<string>();
                        foreach (var c in e.Elements())
                        {
                            if (c.Name.LocalName == "level" || c.Name.LocalName == "priority") level = attr(c, "value");
                            else if (c.Name.LocalName == "appender-ref") refs.Add(attr(c, "ref"));
                        }
                        string key = e.Name.LocalName == "root" ? "log4j.rootLogger" : "log4j.logger." + attr(e, "name");
                        props[key] = (level ?? "") + (refs.Count > 0 || level == null ? ", " + string.Join(", ", refs) : "");
                        if (e.Name.LocalName != "root" && attr(e, "additivity") != null) props["log4j.additivity." + attr(e, "name")] = attr(e, "additivity");
                        break;
                }
            }
            new PropertyConfigurator().doConfigure(props);
        }
    }
}
