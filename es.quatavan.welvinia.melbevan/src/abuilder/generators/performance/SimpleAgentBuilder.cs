/*
 * Command-line entry point that reads a project description and generates from it, opens a
 * graphical front end, or prints localized help and error messages. main dispatches on the
 * argument count and on the first argument. With one plain argument, main hands it to getProject,
 * which resolves it through Files, parses the XML document and turns its root element into a
 * ProjectGenerator; main then runs generate with a console listener. Every message is looked up by
 * key in a DoubleResourceBundle bound to this class, and a fresh bundle is built on each call, so
 * no state is shared between calls.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance
{
    [global::IKVM.Attributes.SourceFile("es/quatavan/welvinia/melbevan/abuilder/generators/performance/SimpleAgentBuilder.java")]
    public class SimpleAgentBuilder : global::java.lang.Object
    {
        /// <summary>
        /// Prints the text stored under HELP_MESSAGE_FILE to standard output; main calls it when no
        /// arguments are given.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 99, 144, 255, 8, 72, 226, 60, 129, 198 })]
        protected internal static void informHelp()
        {
            try
            {
                // The bundle is keyed on this class, so its resources are looked up relative to
                // SimpleAgentBuilder rather than to a caller.
                es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle bundle = new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(global::ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.generators.performance.SimpleAgentBuilder>.Value);
                global::java.lang.System.@out.println(bundle.getResourceValue("HELP_MESSAGE_FILE"));
            }
            catch (global::java.util.MissingResourceException e)
            {
                // If a key is missing, the trace is printed and the method returns normally; no
                // message reaches standard output.
                global::java.lang.Throwable.instancehelper_printStackTrace(e);
            }
        }

        /// <summary>
        /// Returns null after printing NOT_READ_PROJECT in two cases: the document could not be
        /// read, or the root element could not be converted. Callers need only test for null,
        /// because the error is already reported.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 123, 108, 99, 172, 131, 106, 194, 226, 69, 106 })]
        protected internal static global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.ProjectGenerator getProject(string path)
        {
            global::org.jdom.Document document = global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.Files.readDocument(global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.Files.getFileURL(path));
            if (document != null)
            {
                global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.ProjectGenerator result = global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.xml.ProjectGeneratorXML.toProjectGenerator(document.getRootElement());
                // A document that parses but does not describe a project gets the same message as
                // an unreadable file.
                if (result == null)
                {
                    global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.SimpleAgentBuilder.informError("NOT_READ_PROJECT");
                    return null;
                }
                return result;
            }
            else
            {
                global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.SimpleAgentBuilder.informError("NOT_READ_PROJECT");
                return null;
            }
        }

        /// <summary>
        /// Prints the localized text for errorKey to standard output; the key itself is never
        /// printed.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 120, 144, 255, 4, 70, 226, 60, 129, 198 })]
        protected internal static void informError(string errorKey)
        {
            try
            {
                es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle bundle = new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(global::ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.generators.performance.SimpleAgentBuilder>.Value);
                global::java.lang.System.@out.println(bundle.getValue(errorKey));
            }
            catch (global::java.util.MissingResourceException e)
            {
                // A lookup failure is caught here, so reporting an error cannot make main throw.
                global::java.lang.Throwable.instancehelper_printStackTrace(e);
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(84)]
        public SimpleAgentBuilder()
            : base()
        {
        }

        /// <summary>
        /// Dispatch examples: no arguments prints help; "-gui" or "-gui f" opens the GUI; "-gui a
        /// b" has three arguments, so it falls through to TOO_MUCH_PARAMETERS_MSG; "p.xml"
        /// generates from that file.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 68, 135, 138, 212, 133, 103, 102, 134, 133, 171, 212, 145, 165, 105, 102, 140, 170, 130, 170 })]
        public static void main(string[] args)
        {
            // A null array is treated the same as an empty one.
            if (args == null || args.Length == 0)
            {
                global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.SimpleAgentBuilder.informHelp();
            }
            else if (global::java.lang.String.instancehelper_equals("-gui", args[0]) && args.Length <= 2)
            {
                // Only the second argument is forwarded to the GUI; with "-gui" alone it gets null
                // instead of an empty array.
                if (args.Length == 2)
                {
                    global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.SimpleAgentBuilderGUI.main(new string[] { args[1] });
                }
                else
                {
                    global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.SimpleAgentBuilderGUI.main(null);
                }
            }
            else if (global::java.lang.String.instancehelper_equals("-auto", args[0]) && args.Length == 3)
            {
                global::java.lang.System.err.println("Sorry. This isn\'t implemented yet.");
            }
            else if (args.Length == 1)
            {
                global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.ProjectGenerator project = global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.SimpleAgentBuilder.getProject(args[0]);
                global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.ConsoleGeneratorListener generatorListener = new global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.ConsoleGeneratorListener();
                // A null project was already reported by getProject, so it is skipped here to
                // avoid a second message; only a false return from generate prints NOT_GENERATED.
                if (project != null && !project.generate(generatorListener))
                {
                    global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.SimpleAgentBuilder.informError("NOT_GENERATED");
                }
            }
            else
            {
                global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.SimpleAgentBuilder.informError("TOO_MUCH_PARAMETERS_MSG");
            }
        }

        /// <summary>
        /// Prints the keyed message and then the stack trace of throwable, both to standard output,
        /// so the two stay together in one stream.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 80, 144, 113, 253, 70, 226, 60, 129, 198 })]
        protected internal static void informError(string errorKey, global::System.Exception throwable)
        {
            try
            {
                es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle bundle = new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(global::ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.generators.performance.SimpleAgentBuilder>.Value);
                global::java.lang.System.@out.println(bundle.getValue(errorKey));
                global::java.lang.Throwable.instancehelper_printStackTrace(throwable, global::java.lang.System.@out);
            }
            catch (global::java.util.MissingResourceException e)
            {
                global::java.lang.Throwable.instancehelper_printStackTrace(e);
            }
        }

        /// <summary>
        /// Same text as the literal that main compares against args[0]; main does not read this
        /// constant.
        /// </summary>
        public const string AUTO = "-auto";

        /// <summary>
        /// Matches the "-gui" literal tested in main, which must be the first argument.
        /// </summary>
        public const string GUI = "-gui";
    }
}
