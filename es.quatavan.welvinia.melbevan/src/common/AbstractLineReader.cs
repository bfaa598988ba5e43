/*
 * Reads text line by line from a reader or byte stream and passes each line to appendLine, which
 * subclasses implement to store it; as a Runnable it can run on its own thread. run loops until
 * readLine returns null at end of input. Any exception stops reading and is logged at error level
 * through log4j under the concrete class, so lines already appended stay and the caller sees no
 * exception.
 */
using System;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using org.apache.log4j;

namespace es.quatavan.welvinia.melbevan.common {
    // Reads a file reader by reader and appends all the lines to the specified List.
    [Implements(new String[] { "java.lang.Runnable" })]
    public abstract class AbstractLineReader : java.lang.Object, java.lang.Runnable {
        // Buffered reader to support efficient reading.
        protected internal BufferedReader reader;

        // Appends the line to the data structure implemented by the class.
        protected internal abstract void appendLine(string str);

        [LineNumberTable(55)]
        public AbstractLineReader(java.io.Reader reader) {
            // An existing BufferedReader is used as it is, sharing its buffer and position with
            // the caller; any other reader is wrapped.
            if (reader is BufferedReader) {
                this.reader = (BufferedReader) reader;
            }
            else {
                this.reader = new BufferedReader(reader);
            }
        }


        // InputStreamReader decodes the stream with the platform default charset.
        [LineNumberTable(46)]
        public AbstractLineReader(java.io.InputStream stream)
            : this(new InputStreamReader(stream)) {
        }

        [LineNumberTable(66)]
        public virtual void run() {
            try {
                var str = reader.readLine();
                while (true) {
                    if (str == null) {
                        break;
                    }
                    appendLine(str);
                    str = reader.readLine();
                }
            }
            catch (System.Exception e) {
                // Converts the caught .NET exception into a Java throwable so that log4j can
                // record it.
                var runtimeException = ByteCodeHelper.MapException<System.Exception>(e, ByteCodeHelper.MapFlags.None);
                var logger = Logger.getLogger(java.lang.Object.instancehelper_getClass(this));
                if (logger.isEnabledFor(Level.ERROR)) {
                    logger.error(
                        "Could not read more lines.",
                        runtimeException);
                }
            }
        }
    }
}
