using org.apache.log4j;
using org.apache.log4j.xml;

namespace es.quatavan.welvinia.melbevan
{
    /// <summary>
    /// The start of the MELBEVAN tools: the first argument names the tool and the rest go to it.
    /// <code>ameli [-log4j file] platform.xml [-event|-jade]</code> runs an AMELI platform until the
    /// process is stopped; <code>islander file</code> and <code>abuilder file</code> open those
    /// tools; <code>dummy [-log4j file] args...</code> runs a dummy agent from the console
    /// (DummyAgent.main: -host, -port, -name, -actions, -autoActions). Any other first argument
    /// that names a class of this program runs that class's main with the rest. Before the tool or
    /// class, as java takes them: <code>-Dkey=value</code> sets a system property and
    /// <code>-cp</code> or <code>-classpath path</code> the class path (java.class.path).
    /// </summary>
    public partial class MainLauncher : java.lang.Object
    {
        public const string AMELI = "ameli";
        public const string ISLANDER = "islander";
        public const string ABUILDER = "abuilder";
        public const string DUMMY = "dummy";
        public const string LOG4J = "-log4j";
        public const string EVENT = "-event";
        public const string JADE = "-jade";
        public const string CP = "-cp";
        public const string CLASSPATH = "-classpath";

        protected internal static void usage()
        {
            java.lang.System.err.println("usage: MainLauncher [-Dkey=value]... [-cp <path>] <tool or class> ...");
            java.lang.System.err.println("       MainLauncher ameli [-log4j <log4j file>] <platform.xml> [-event|-jade]");
            java.lang.System.err.println("       MainLauncher islander [<institution.xml>]");
            java.lang.System.err.println("       MainLauncher abuilder [<project.xml>]");
            java.lang.System.err.println("       MainLauncher dummy [-log4j <log4j file>] [-host=h] [-port=p] [-name=n] [-actions=file] [-autoActions] [-gui]");
            java.lang.System.err.println("       MainLauncher <class of this program> [<its arguments>]");
        }

        /// <summary>
        /// A name ending in "xml" goes to the DOM configurator, any other to the properties one;
        /// when the file can't be read log4j gets its basic console setup.
        /// </summary>
        protected internal static void configureLog4j(string path)
        {
            try
            {
                java.io.File file = new java.io.File(path);
                if (!file.canRead())
                {
                    throw new java.io.FileNotFoundException(path);
                }
                java.net.URL url = file.toURI().toURL();
                if (java.lang.String.instancehelper_endsWith(java.lang.String.instancehelper_toLowerCase(path), "xml"))
                {
                    DOMConfigurator.configure(url);
                }
                else
                {
                    PropertyConfigurator.configure(url);
                }
            }
            catch (global::System.Exception e)
            {
                BasicConfigurator.configure();
                Logger.getLogger(typeof(MainLauncher).FullName).error("Can't configure log4j with '" + path + "'.", e);
            }
        }

        /// <summary>
        /// Runs the AMELI platform (MainLauncher.Ameli.cs); it sets status when it stops.
        /// </summary>
        static partial void launchAMELI(string[] args, ref int status);

        /// <summary>
        /// Runs the static main(string[]) of a tool's start class when that class is in this build.
        /// </summary>
        protected internal static int launchTool(string tool, string className, string[] args)
        {
            string[] rest = new string[args.Length - 1];
            global::System.Array.Copy(args, 1, rest, 0, rest.Length);
            global::System.Type type = typeof(MainLauncher).Assembly.GetType(className);
            global::System.Reflection.MethodInfo main = type == null ? null : type.GetMethod("main", new[] { typeof(string[]) });
            if (main == null)
            {
                java.lang.System.err.println("The tool '" + tool + "' (" + className + ") isn't built in this program.");
                return 1;
            }
            main.Invoke(null, new object[] { rest });
            return 0;
        }

        protected internal static int launchDummy(string[] args)
        {
            java.util.List rest = new java.util.ArrayList();
            for (int i = 1; i < args.Length; i++)
            {
                if (LOG4J.Equals(args[i]) && i + 1 < args.Length)
                {
                    configureLog4j(args[++i]);
                }
                else
                {
                    rest.add(args[i]);
                }
            }
            string[] dummyArgs = new string[rest.size()];
            for (int i = 0; i < dummyArgs.Length; i++)
            {
                dummyArgs[i] = (string) rest.get(i);
            }
            es.quatavan.welvinia.melbevan.ameli.dummy.DummyAgent.main(dummyArgs);
            return 0;
        }

        /// <summary>
        /// Sets the system properties and class path of the options before the tool or class
        /// (<code>-Dkey</code> sets key to ""), and returns the arguments after them; null when
        /// -cp lacks its path.
        /// </summary>
        protected internal static string[] takeJavaOptions(string[] args)
        {
            int i = 0;
            for (; i < args.Length; i++)
            {
                if (java.lang.String.instancehelper_startsWith(args[i], "-D"))
                {
                    int eq = args[i].IndexOf('=');
                    java.lang.System.setProperty(eq < 0 ? args[i].Substring(2) : args[i].Substring(2, eq - 2), eq < 0 ? "" : args[i].Substring(eq + 1));
                }
                else if (CP.Equals(args[i]) || CLASSPATH.Equals(args[i]))
                {
                    if (i + 1 == args.Length)
                    {
                        java.lang.System.err.println("Error: " + args[i] + " requires class path specification");
                        return null;
                    }
                    java.lang.System.setProperty("java.class.path", args[++i]);
                }
                else
                {
                    break;
                }
            }
            string[] rest = new string[args.Length - i];
            global::System.Array.Copy(args, i, rest, 0, rest.Length);
            return rest;
        }

        public static void main(string[] args)
        {
            int status;
            if (args != null)
            {
                args = takeJavaOptions(args);
            }
            if (args == null || args.Length == 0)
            {
                usage();
                status = 1;
            }
            else if (AMELI.Equals(args[0]))
            {
                status = 1;
                launchAMELI(args, ref status);
            }
            else if (ISLANDER.Equals(args[0]))
            {
                status = launchTool(ISLANDER, "es.quatavan.welvinia.melbevan.islander.Islander", args);
            }
            else if (ABUILDER.Equals(args[0]))
            {
                status = launchTool(ABUILDER, "es.quatavan.welvinia.melbevan.abuilder.AgentBuilder", args);
            }
            else if (DUMMY.Equals(args[0]))
            {
                status = launchDummy(args);
            }
            else if (typeof(MainLauncher).Assembly.GetType(args[0]) != null)
            {
                // As "java <class> args" does: the static main(string[]) of a class of this program.
                status = launchTool(args[0], args[0], args);
            }
            else
            {
                java.lang.System.err.println("Unknown tool '" + args[0] + "'.");
                usage();
                status = 1;
            }
            if (status != 0)
            {
                java.lang.System.exit(status);
            }
        }

        public static void Main(string[] args)
        {
            main(args);
        }
    }
}
