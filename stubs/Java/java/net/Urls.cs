// Stand-in for java.net.URI/URL/URLConnection/URLStreamHandler (Java class library): RFC 2396 parsing and resolution, file: and http(s): access over System.IO/System.Net, written for 002's calls.
using System.Text;
using System.Text.RegularExpressions;

namespace java.net
{
    public sealed class URI : java.lang.Object, java.lang.Comparable, java.io.Serializable.__Interface
    {
        static readonly Regex Rx = new Regex(@"^(([a-zA-Z][a-zA-Z0-9+.\-]*):)?(//([^/?#]*))?([^?#]*)(\?([^#]*))?(#(.*))?$", RegexOptions.Singleline);
        internal readonly string scheme, authority, path, query, fragment, str;   // raw (escaped) parts
        public URI(string str)
        {
            if (str == null) throw new java.lang.NullPointerException();
            this.str = str;
            // Only a space is checked here, while Java's URI constructor also rejects other
            // characters that may not appear unescaped, such as '<' or '|', and it checks the host
            // and port in the authority.
            if (str.IndexOf(' ') >= 0) throw new URISyntaxException(str, "Illegal character in path at index " + str.IndexOf(' '));
            var m = Rx.Match(str);
            if (!m.Success) throw new URISyntaxException(str, "Malformed URI");
            scheme = m.Groups[2].Success ? m.Groups[2].Value : null;
            authority = m.Groups[4].Success ? m.Groups[4].Value : null;
            path = m.Groups[5].Value;
            query = m.Groups[7].Success ? m.Groups[7].Value : null;
            fragment = m.Groups[9].Success ? m.Groups[9].Value : null;
        }
        internal URI(string scheme, string authority, string path, string query, string fragment, bool raw)
            : this(build(scheme, authority, path, query, fragment)) { }
        public URI(string scheme, string host, string path, string fragment) : this(scheme, null, host, -1, path, null, fragment) { }
        public URI(string scheme, string authority, string path, string query, string fragment)
            : this(build(scheme, authority == null ? null : quote(authority, "@:[]"), quote(path, "/@:;=+$,&"), query == null ? null : quote(query, "/?:@&=+$,;[]"), fragment == null ? null : quote(fragment, "/?:@&=+$,;[]"))) { }
        public URI(string scheme, string userInfo, string host, int port, string path, string query, string fragment)
            : this(scheme, host == null ? null : (userInfo == null ? "" : userInfo + "@") + host + (port >= 0 ? ":" + port : ""), path, query, fragment) { }
        static string build(string scheme, string authority, string path, string query, string fragment)
        {
            var sb = new StringBuilder();
            if (scheme != null) sb.Append(scheme).Append(':');
            if (authority != null) sb.Append("//").Append(authority);
            sb.Append(path ?? "");
            if (query != null) sb.Append('?').Append(query);
            if (fragment != null) sb.Append('#').Append(fragment);
            return sb.ToString();
        }
        // Percent-encodes what a URI component may not hold (spaces, controls, delimiters, '%'); other characters stay.
        static string quote(string s, string allowed)
        {
            if (s == null) return null;
            var sb = new StringBuilder();
            foreach (var c in s)
            {
                if (char.IsLetterOrDigit(c) || "-_.!~*'()".IndexOf(c) >= 0 || allowed.IndexOf(c) >= 0 || (c > 127 && !char.IsControl(c) && !char.IsWhiteSpace(c))) sb.Append(c);
                else foreach (var b in Encoding.UTF8.GetBytes(c.ToString())) sb.Append('%').Append(b.ToString("X2"));
            }
            return sb.ToString();
        }
        internal static string decode(string s)
        {
            if (s == null || s.IndexOf('%') < 0) return s;
            try { return System.Uri.UnescapeDataString(s); } catch (System.Exception) { return s; }
        }
        public string getScheme() => scheme;
        public bool isOpaque() => scheme != null && !path.StartsWith("/") && authority == null;
        public string getPath() => decode(path);
        public URI resolve(URI r)
        {
            if (r.scheme != null || isOpaque()) return r;
            if (r.authority != null) return new URI(scheme, r.authority, r.path, r.query, r.fragment, true);
            if (r.path.Length == 0) return new URI(scheme, authority, path, r.query ?? query, r.fragment, true);
            string p;
            if (r.path.StartsWith("/")) p = r.path;
            else { int i = path.LastIndexOf('/'); p = (i >= 0 ? path.Substring(0, i + 1) : (authority != null ? "/" : "")) + r.path; }
            return new URI(scheme, authority, removeDots(p), r.query, r.fragment, true);
        }
        static string removeDots(string p)
        {
            var segs = p.Split('/'); var outp = new System.Collections.Generic.List<string>();
            for (int i = 0; i < segs.Length; i++)
            {
                var s = segs[i]; bool last = i == segs.Length - 1;
                if (s == ".") { if (last) outp.Add(""); continue; }
                // A '..' that would climb above the root is dropped, so the merged path /../x
                // becomes /x here, while Java's resolution leaves it as /../x.
                if (s == "..") { if (outp.Count > 1 || (outp.Count == 1 && outp[0] != "")) outp.RemoveAt(outp.Count - 1); if (last) outp.Add(""); continue; }
                outp.Add(s);
            }
            return string.Join("/", outp);
        }
        public URL toURL()
        {
            if (scheme == null) throw new java.lang.IllegalArgumentException("URI is not absolute");
            return new URL(str);
        }
        /// <summary>
        /// Comparison, equality and hashing use the whole string exactly, while Java's URI works
        /// component by component and ignores case in the scheme, the host and the hex digits of
        /// escapes.
        /// </summary>
        public int compareTo(object o) => string.CompareOrdinal(str, ((URI)o).str);
        int System.IComparable.CompareTo(object o) => compareTo(o);
        public override bool equals(object o) => o is URI u && u.str == str;
        public override int hashCode() => java.lang.String.instancehelper_hashCode(str);
        public override string toString() => str;
    }

    public abstract class URLStreamHandler : java.lang.Object
    {
        protected internal abstract URLConnection openConnection(URL u);
    }

    public sealed class URL : java.lang.Object, java.io.Serializable.__Interface
    {
        readonly URI u; readonly string protocol; readonly URLStreamHandler handler;
        public URL(string spec) : this(null, spec, null) { }
        public URL(URL context, string spec, URLStreamHandler handler)
        {
            if (spec == null) throw new MalformedURLException("null");
            spec = spec.Trim();
            URI r;
            // Spaces are stored as %20, so toString and getPath show %20 where Java's URL keeps
            // the space as given.
            try { r = new URI(spec.Replace(" ", "%20")); } catch (URISyntaxException e) { throw new MalformedURLException(e.getMessage()); }
            if (r.scheme == null && context == null) throw new MalformedURLException("no protocol: " + spec);
            u = r.scheme == null || (context != null && r.scheme.ToLowerInvariant() == context.protocol && r.authority == null && !r.path.StartsWith("/")) ? context.u.resolve(r) : r;
            protocol = u.scheme.ToLowerInvariant();
            this.handler = handler ?? (context != null && context.protocol == protocol ? context.handler : null);
            if (this.handler == null && protocol != "file" && protocol != "http" && protocol != "https" && protocol != "jar" && protocol != "ftp") throw new MalformedURLException("unknown protocol: " + protocol);
        }

        public string getProtocol() => protocol;
        public string getPath() => u.path;
        public string toExternalForm() => u.toString();
        public override string toString() => u.toString();
        /// <summary>
        /// Equality compares the URI strings, while Java's URL.equals may resolve both host names
        /// and treat URLs for the same address as equal.
        /// </summary>
        public override bool equals(object o) => o is URL x && x.u.equals(u);
        public override int hashCode() => u.hashCode();
        internal string localPath() => URI.decode(u.path);

        /// <summary>
        /// jar: URLs pass the constructor but, with no handler, go to WebRequest, which has no jar:
        /// handler, whereas Java reads the entry inside the archive.
        /// </summary>
        public URLConnection openConnection() => handler != null ? handler.openConnection(this) : new NetURLConnection(this);
        public java.io.InputStream openStream() => openConnection().getInputStream();
    }

    public abstract class URLConnection : java.lang.Object
    {
        protected URL url; protected bool connected;
        protected URLConnection(URL url) { this.url = url; }
        public abstract void connect();
        public virtual java.io.InputStream getInputStream() => throw new java.net.UnknownServiceException("protocol doesn't support input");
        public override string toString() => getClass().getName() + ":" + url;
    }

    [System.Serializable]
    public class UnknownServiceException : java.io.IOException
    {
        public UnknownServiceException(string msg) : base(msg) { }
    }

    // file: through the file system, other protocols through System.Net.WebRequest.
    internal sealed class NetURLConnection : URLConnection
    {
        System.Net.WebRequest req; System.Net.WebResponse resp;
        internal NetURLConnection(URL url) : base(url) { }
        bool isFile => url.getProtocol() == "file";
        public override void connect()
        {
            if (connected) return;
            if (isFile) { if (!new java.io.File(url.localPath()).exists()) throw new java.io.FileNotFoundException(url.localPath()); }
            else try { req = System.Net.WebRequest.Create(url.toExternalForm()); } catch (System.Exception e) { throw java.io.IOUtil.map(e); }
            connected = true;
        }
        public override java.io.InputStream getInputStream()
        {
            connect();
            if (isFile) { var f = new java.io.File(url.localPath()); if (f.isDirectory()) return new java.io.ByteArrayInputStream(java.io.IOUtil.DefaultEncoding.GetBytes(string.Join("\n", f.list()) + "\n")); return new java.io.FileInputStream(f); }
            try
            {
                resp = resp ?? req.GetResponse();
                return java.io.IOUtil.fromStream(resp.GetResponseStream());
            }
            catch (System.Net.WebException e) when (e.Response is System.Net.HttpWebResponse h && h.StatusCode == System.Net.HttpStatusCode.NotFound) { throw new java.io.FileNotFoundException(url.toExternalForm()); }
            catch (System.Exception e) { throw java.io.IOUtil.map(e); }
        }
    }
}
