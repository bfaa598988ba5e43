// Stand-in for java.lang.Throwable (Java class library), written for 002's calls: a System.Exception with Java's
// detail message, settable cause, toString and printStackTrace; static helpers serve any .NET exception.
using System.Runtime.Serialization;
using System.Text;

namespace java.lang
{
    [global::System.Serializable]
    public class Throwable : global::System.Exception
    {
        [global::System.NonSerialized] string detailMessage;
        [global::System.NonSerialized] global::System.Exception cause;
        [global::System.NonSerialized] bool causeSet;

        public Throwable() { }
        public Throwable(string message) : base(message) { detailMessage = message; }
        public Throwable(string message, global::System.Exception cause) : base(message, cause) { detailMessage = message; this.cause = cause; causeSet = true; }
        public Throwable(global::System.Exception cause) : base(cause == null ? null : instancehelper_toString(cause), cause)
        {
            detailMessage = cause == null ? null : instancehelper_toString(cause); this.cause = cause; causeSet = true;
        }
        protected Throwable(SerializationInfo info, StreamingContext context) : base(info, context) { detailMessage = info.GetString("Message"); cause = InnerException; causeSet = true; }

        public virtual string getMessage() => detailMessage;
        public virtual string getLocalizedMessage() => getMessage();
        public virtual global::System.Exception getCause() => cause;

        public virtual global::System.Exception initCause(global::System.Exception cause)
        {
            if (causeSet) throw new IllegalStateException("Can't overwrite cause with " + (cause == null ? "a null" : instancehelper_toString(cause)), this);
            if (cause == this) throw new IllegalArgumentException("Self-causation not permitted", this);
            this.cause = cause; causeSet = true;
            return this;
        }

        public virtual string toString()
        {
            string msg = getLocalizedMessage();
            string name = Class.of(GetType()).getName();
            return msg != null ? name + ": " + msg : name;
        }

        public virtual void printStackTrace() => instancehelper_printStackTrace(this);
        public virtual void printStackTrace(java.io.PrintStream s) => s.println(stackText(this));

        public override string Message => getMessage() ?? "";
        public override string ToString() => toString();

        public static string instancehelper_getMessage(global::System.Exception e) => e is Throwable t ? t.getMessage() : e.Message;
        public static global::System.Exception instancehelper_getCause(global::System.Exception e) => e is Throwable t ? t.getCause() : e.InnerException;

        public static string instancehelper_toString(global::System.Exception e)
        {
            if (e is Throwable t) return t.toString();
            if (global::IKVM.Runtime.ByteCodeHelper.Map(e) is Throwable mapped) return mapped.toString();
            string name = e.GetType().FullName;
            return string.IsNullOrEmpty(e.Message) ? name : name + ": " + e.Message;
        }

        public static void instancehelper_printStackTrace(global::System.Exception e) => System.err.println(stackText(e));
        public static void instancehelper_printStackTrace(global::System.Exception e, java.io.PrintStream s) => s.println(stackText(e));
        public static void instancehelper_printStackTrace(global::System.Exception e, java.io.PrintWriter s) => s.println(stackText(e));

        internal static string stackText(global::System.Exception e)
        {
            var sb = new global::System.Text.StringBuilder();
            string prefix = "";
            // Frames are .NET stack-trace lines; the cause chain stops after 32 entries, and
            // frames shared with the enclosing trace are not folded into Java's "... n more" line.
            for (int depth = 0; e != null && depth < 32; depth++)
            {
                sb.Append(prefix).Append(instancehelper_toString(e));
                // A .NET exception has no StackTrace until it is thrown, so one that was only
                // created prints no frames here, where Java records them at construction.
                if (e.StackTrace != null)
                    foreach (string line in e.StackTrace.Split('\n'))
                    {
                        string l = line.Trim();
                        if (l.Length == 0) continue;
                        if (l.StartsWith("at ")) l = l.Substring(3);
                        sb.Append(global::System.Environment.NewLine).Append("\tat ").Append(l);
                    }
                var next = instancehelper_getCause(e);
                if (next == e) break;
                e = next;
                prefix = global::System.Environment.NewLine + "Caused by: ";
            }
            return sb.ToString();
        }
    }
}
