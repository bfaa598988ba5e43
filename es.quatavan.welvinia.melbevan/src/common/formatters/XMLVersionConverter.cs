/*
 * Upgrades an XML document to the newest format and writes it to a file. main hands the
 * command-line arguments to convert, which checks them and then runs three steps in order:
 * loadDocument parses the input into a JDOM root element, convertToTheNewestRelease rewrites that
 * element in place, and saveDocument writes its document out. A process exit status of 0 means
 * success, and -1 means any exception.
 */
namespace es.quatavan.welvinia.melbevan.common.formatters {
    public class XMLVersionConverter : XMLVersionConverterFrom2_2To2_3 {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {50, 134})]
        public XMLVersionConverter() {
        }
        
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {160, 127, 103, 103, 135})]
        public override void convertToTheNewestRelease(org.jdom.Element element) {
            // Each step changes the same element in place, and they run oldest first so each one
            // works on the result of the step before.
            this.convert1_1To2_1(element);
            this.convert2_1To2_2(element);
            this.convert2_2To2_3(element);
        }
        
        /// <summary>
        /// Expects exactly two arguments: the input location, which goes to loadDocument, and the
        /// output file path, which goes to saveDocument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.io.IOException", 
            "org.jdom.JDOMException"})]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {98, 136, 98, 99, 135, 255, 6, 69, 106, 103, 170})]
        public virtual void convert(string[] arguments) {
            // A null array or any count other than two is rejected. The list stays null when the
            // array is null, so the message then shows null; with three arguments it lists all
            // three.
            if ((((arguments== null) || (arguments.Length != 2)))) {
                java.util.List localList = null;
                if ((arguments!= null)) {
                    localList = java.util.Arrays.asList(arguments);
                }
                string msg = this.properties.getValue("BAD_NUMBER_OF_ARGUMENTS", new object[] {
                            localList});
                throw new java.lang.IllegalArgumentException(msg);
            }
            // The output file is opened only after loading and conversion succeed, so a parse
            // failure never creates or truncates it.
            org.jdom.Element root = this.loadDocument(arguments[0]);
            this.convertToTheNewestRelease(root);
            this.saveDocument(root, arguments[1]);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.io.IOException", 
            "org.jdom.JDOMException"})]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {160, 68, 113, 163, 242, 70, 226, 60, 129, 241, 
                    70, 102, 104})]
        protected internal virtual org.jdom.Element loadDocument(string file) {
            // Resolution order is a system classpath resource first, then a URL string, then a
            // plain file path. For example, "data/in.xml" that is not on the classpath has no
            // protocol, so new URL throws MalformedURLException and the path is resolved as a file
            // relative to the working directory.
            java.net.URL url = global::java.lang.ClassLoader.getSystemClassLoader().getResource(file);
            if (url == null) {
                try {
                    url = new java.net.URL(file);
                }
                catch(java.net.MalformedURLException ) {
                    url = new java.io.File(file).toURI().toURL();
                }
            }
            org.jdom.input.SAXBuilder saxBuilder = new org.jdom.input.SAXBuilder();
            // SAXBuilder throws JDOMException for malformed XML and IOException when the input
            // can't be read.
            org.jdom.Document doc = saxBuilder.build(url);
            return doc.getRootElement();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.io.IOException"})]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {160, 99, 112, 113, 177, 146, 103, 99, 135, 104, 
                    134})]
        protected internal virtual void saveDocument(org.jdom.Element element, string file) {
            // Pretty format with a two-space indent.
            org.jdom.output.XMLOutputter xmlOutputter = new org.jdom.output.XMLOutputter(org.jdom.output.Format.getPrettyFormat());
            xmlOutputter.getFormat().setIndent("  ");
            xmlOutputter.getFormat().setEncoding("ISO-8859-1");
            // The writer uses ISO-8859-1, the encoding the declaration names.
            java.io.PrintWriter writer = new java.io.PrintWriter(new java.io.BufferedWriter(new java.io.OutputStreamWriter(new java.io.FileOutputStream(file), "ISO-8859-1")), true);
            org.jdom.Document doc = element.getDocument();
            // An element still attached to its document is written through that document. A
            // detached element is wrapped in a new one so the output is a complete XML document.
            if (doc == null) {
                doc = new org.jdom.Document(element);
            }
            xmlOutputter.output(doc, writer);
            // Closing flushes the buffered writer, so without it the file could be left
            // incomplete.
            writer.close();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[] {69, 166, 103, 248, 70, 226, 60, 97, 102, 198})]
        public static void main(string[] argv) {
            XMLVersionConverter converter = new XMLVersionConverter();
            {
                try {
                    converter.convert(argv);
                    // An explicit exit status lets calling scripts tell success from failure.
                    global::java.lang.System.exit(0);
                }
                catch(System.Exception e) {
                    global::java.lang.Throwable.instancehelper_printStackTrace(e);
                    global::java.lang.System.exit(-1);
                }
            }
        }
    }
}
