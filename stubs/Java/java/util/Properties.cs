// Stand-in for java.util.Properties (Java class library): .properties text format load/store, written for 002's calls.
using System.Text;
using SRS = System.Runtime.Serialization;

namespace java.util
{
    [System.Serializable]
    public class Properties : Hashtable
    {
        public Properties() { }

        public virtual string getProperty(string key) => base.get(key) as string;
        public virtual string getProperty(string key, string defaultValue) => getProperty(key) ?? defaultValue;
        public virtual object setProperty(string key, string value) => put(key, value);

        public virtual void load(java.io.InputStream inStream) => load0(Encoding.GetEncoding("ISO-8859-1").GetString(java.io.IOUtil.readAll(inStream)));
        public virtual void load(java.io.Reader reader) => load0(java.io.IOUtil.readAll(reader));

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        void load0(string text)
        {
            // Join continuation lines (an odd number of trailing backslashes), then split key and value.
            var lines = text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                var line = lines[i].TrimStart(' ', '\t', '\f');
                if (line.Length == 0 || line[0] == '#' || line[0] == '!') continue;
                while (endsWithContinuation(line) && i + 1 < lines.Length) line = line.Substring(0, line.Length - 1) + lines[++i].TrimStart(' ', '\t', '\f');
                if (endsWithContinuation(line)) line = line.Substring(0, line.Length - 1);
                int k = 0;
                while (k < line.Length && "=: \t\f".IndexOf(line[k]) < 0) k += line[k] == '\\' ? 2 : 1;
                int keyEnd = System.Math.Min(k, line.Length); k = keyEnd;
                while (k < line.Length && (line[k] == ' ' || line[k] == '\t' || line[k] == '\f')) k++;
                if (k < line.Length && (line[k] == '=' || line[k] == ':')) k++;
                while (k < line.Length && (line[k] == ' ' || line[k] == '\t' || line[k] == '\f')) k++;
                put(unescape(line.Substring(0, keyEnd)), unescape(line.Substring(k)));
            }
        }
        static bool endsWithContinuation(string s) { int n = 0; for (int i = s.Length - 1; i >= 0 && s[i] == '\\'; i--) n++; return n % 2 == 1; }
        static string unescape(string s)
        {
            var sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c != '\\' || i + 1 >= s.Length) { sb.Append(c); continue; }
                c = s[++i];
                switch (c)
                {
                    case 't': sb.Append('\t'); break;
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    case 'f': sb.Append('\f'); break;
                    case 'u':
                        if (i + 4 >= s.Length) throw new java.lang.IllegalArgumentException("Malformed \\uxxxx encoding.");
                        // Non-hex digits make Convert throw FormatException here, where Java
                        // throws IllegalArgumentException for a malformed escape.
                        sb.Append((char)System.Convert.ToInt32(s.Substring(i + 1, 4), 16)); i += 4; break;
                    default: sb.Append(c); break;
                }
            }
            return sb.ToString();
        }

        public virtual void store(java.io.OutputStream @out, string comments)
        {
            var b = Encoding.GetEncoding("ISO-8859-1").GetBytes(storeText(comments, true));
            @out.write(b, 0, b.Length); @out.flush();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        string storeText(string comments, bool asciiOnly)
        {
            var nl = System.Environment.NewLine; var sb = new StringBuilder();
            if (comments != null) sb.Append('#').Append(comments.Replace("\r\n", "\n").Replace("\n", nl + "#")).Append(nl);
            sb.Append('#').Append(new Date().toString()).Append(nl);
            for (var it = keySet().iterator(); it.hasNext();)
            {
                var k = it.next();
                sb.Append(escape(Jh.str(k), true, asciiOnly)).Append('=').Append(escape(Jh.str(get(k)), false, asciiOnly)).Append(nl);
            }
            return sb.ToString();
        }
        static string escape(string s, bool isKey, bool asciiOnly)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                switch (c)
                {
                    case ' ': sb.Append(i == 0 || isKey ? "\\ " : " "); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\f': sb.Append("\\f"); break;
                    case '=': case ':': case '#': case '!': case '\\': sb.Append('\\').Append(c); break;
                    default:
                        if (asciiOnly && (c < 0x20 || c > 0x7e)) sb.Append("\\u").Append(((int)c).ToString("X4"));
                        else sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }
    }
}
