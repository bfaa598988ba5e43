// Stand-in for java.lang.Process and java.lang.ProcessBuilder (Java class library), written for 002's calls: child
// processes over System.Diagnostics.Process with their standard streams.
using System.Diagnostics;
using System.Text;

namespace java.lang
{
    public abstract class Process : Object
    {
        protected Process() { }
        public abstract java.io.OutputStream getOutputStream();
        public abstract java.io.InputStream getInputStream();
        public abstract java.io.InputStream getErrorStream();
        public abstract int waitFor();
        public abstract void destroy();
    }

    public sealed class ProcessBuilder : Object
    {
        readonly global::System.Collections.Generic.List<string> command = new global::System.Collections.Generic.List<string>();
        java.io.File dir;

        public ProcessBuilder(java.util.List command)
        {
            // The elements are copied now, so later changes to the list aren't seen, unlike Java,
            // whose builder keeps the list it was given.
            for (int i = 0; i < command.size(); i++) this.command.Add(JavaText.str(command.get(i)));
        }

        public ProcessBuilder(params string[] command) { this.command.AddRange(command); }

        public ProcessBuilder directory(java.io.File directory) { dir = directory; return this; }

        static string quote(string a)
        {
            if (a.Length > 0 && a.IndexOfAny(new[] { ' ', '\t', '"' }) < 0) return a;
            var sb = new global::System.Text.StringBuilder("\"");
            int bs = 0;
            foreach (char c in a)
            {
                if (c == '\\') { bs++; continue; }
                if (c == '"') { sb.Append('\\', bs * 2 + 1).Append('"'); bs = 0; continue; }
                sb.Append('\\', bs).Append(c); bs = 0;
            }
            return sb.Append('\\', bs * 2).Append('"').ToString();
        }

        public Process start()
        {
            if (command.Count == 0) throw new IndexOutOfBoundsException();
            var args = new global::System.Text.StringBuilder();
            for (int i = 1; i < command.Count; i++) args.Append(i > 1 ? " " : "").Append(quote(command[i]));
            var psi = new ProcessStartInfo(command[0], args.ToString())
            {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
                WorkingDirectory = dir == null ? global::System.Environment.CurrentDirectory : dir.getAbsolutePath()
            };
            try { return new ChildProcess(global::System.Diagnostics.Process.Start(psi)); }
            catch (global::System.Exception e)
            {
                throw new java.io.IOException("Cannot run program \"" + command[0] + "\"" + (dir == null ? "" : " (in directory \"" + dir.getPath() + "\")") + ": " + e.Message, e);
            }
        }

        sealed class ChildProcess : Process
        {
            readonly global::System.Diagnostics.Process p;
            readonly java.io.InputStream stdout, stderr;
            readonly java.io.OutputStream stdin;

            internal ChildProcess(global::System.Diagnostics.Process p)
            {
                this.p = p;
                stdin = java.io.IOUtil.fromStream(p.StandardInput.BaseStream, true);
                stdout = java.io.IOUtil.fromStream(p.StandardOutput.BaseStream);
                stderr = java.io.IOUtil.fromStream(p.StandardError.BaseStream);
            }

            public override java.io.OutputStream getOutputStream() => stdin;
            public override java.io.InputStream getInputStream() => stdout;
            public override java.io.InputStream getErrorStream() => stderr;
            public override int waitFor() { p.WaitForExit(); return p.ExitCode; }
            /// <summary>
            /// Kill ends the child at once (SIGKILL on Unix), where Java's destroy sends SIGTERM
            /// there.
            /// </summary>
            public override void destroy() { try { if (!p.HasExited) p.Kill(); } catch (global::System.Exception) { } }
        }
    }
}
