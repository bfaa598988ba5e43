/*
 * Locates a "glpsol" executable through the PATH environment variable and reads a solver result
 * file to map its "Status:" line onto a four-value Status enumeration. The two static methods
 * share no state and can be called in any order. getDefaultGLPKCommand returns a File or null, and
 * getGLPKStatusAt returns a Status that falls back to UNDEFINED. Both methods swallow every
 * exception rather than throwing.
 */
namespace es {
    namespace quatavan {
        namespace welvinia {
            namespace renvilor {
                using java.io;
                using java.util;
                using System;

                public class GLPKs : java.lang.Object {

                    [Serializable]
                    public sealed class Status : java.lang.Enum {

                        internal static Status undefined;

                        internal static Status optimal;

                        internal static Status nonOptimal;

                        internal static Status notFeasible;

                        private static Status[] allValues;

                        static Status() {
                            undefined = new Status("UNDEFINED", 0);
                            // The OPTIMAL constant's string is "OPTIMAL", so this constant's name
                            // matches the other three, and valueOf("OPTIMAL") finds it.
                            optimal = new Status(GLPKs.OPTIMAL, 1);
                            nonOptimal = new Status("NON_OPTIMAL", 2);
                            notFeasible = new Status("NOT_FEASIBLE", 3);
                            // The array order must follow the ordinals, because values() hands it
                            // out as the declaration order.
                            allValues = new Status[] { undefined, optimal, nonOptimal, notFeasible };
                        }

                        public static Status[] values() {
                            // A copy is returned so that callers who write into the result cannot
                            // alter the shared array.
                            return (Status[]) allValues.Clone();
                        }

                        /// <summary>
                        /// Looks up a constant by its exact name, such as "NOT_FEASIBLE", through
                        /// the Java enum machinery.
                        /// </summary>
                        public static Status valueOf(string name) {
                            return (Status) (object) java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<Status>.Value, name);
                        }

                        private Status(string name, int ordinal) : base(name, ordinal) {
                        }

                        public static Status UNDEFINED {
                            get {
                                return undefined;
                            }
                        }

                        public static Status OPTIMAL {
                            get {
                                return optimal;
                            }
                        }

                        public static Status NON_OPTIMAL {
                            get {
                                return nonOptimal;
                            }
                        }

                        public static Status NOT_FEASIBLE {
                            get {
                                return notFeasible;
                            }
                        }

                        /// <summary>
                        /// Mirrors the four constants in the same ordinal order, so position 2 here
                        /// is NON_OPTIMAL as it is above.
                        /// </summary>
                        [Serializable]
                        public enum __Enum {
                            UNDEFINED,
                            OPTIMAL,
                            NON_OPTIMAL,
                            NOT_FEASIBLE,
                        }
                    }

                    public GLPKs() {
                    }

                    public static File getDefaultGLPKCommand() {
                        try {
                            string programPath = java.lang.System.getenv("PATH");
                            // Splits PATH on the platform path separator, for example ":" or ";",
                            // and checks each directory in order, so an earlier directory wins.
                            StringTokenizer pathTokenizer = new StringTokenizer(programPath, java.lang.System.getProperty("path.separator"), false);
                            while (pathTokenizer.hasMoreTokens()) {
                                // This joins the PATH entry and the name "glpsol" into a bare file
                                // name with no extension.
                                File file = new File(pathTokenizer.nextToken(), GLPSOL);
                                try {
                                    // An exception thrown for one directory is caught below and
                                    // the search goes on with the next entry.
                                    if (file.canExecute()) {
                                        return file;
                                    }
                                    // When the bare name is not executable, the directory is
                                    // scanned for a file whose name is "glpsol" plus an extension.
                                    // For example, "glpsol.exe" becomes "glpsol" once the text
                                    // after its last dot is cut off.
                                    File[] files = file.getParentFile().listFiles();
                                    if (files != null) {
                                        foreach (File candidate in files) {
                                            if (candidate.isFile()) {
                                                string name = candidate.getName();
                                                int dot = name.LastIndexOf('.');
                                                if (dot > -1) {
                                                    name = name.Substring(0, dot);
                                                    // The name comparison is exact and case-sensitive,
                                                    // and the file must also be executable.
                                                    if (GLPSOL.Equals(name) && candidate.canExecute()) {
                                                        return candidate;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                } catch (System.Exception) {
                                }
                            }
                        } catch (System.Exception) {
                        }
                        // Reached when no PATH entry matches or when reading and splitting PATH
                        // throws.
                        return null;
                    }

                    public static Status getGLPKStatusAt(File file) {
                        try {
                            // The finally block below closes the reader whether a status is found,
                            // the scan ends, or a read throws.
                            BufferedReader reader = new BufferedReader(new FileReader(file));
                            try {
                            string line = reader.readLine();
                            while (line != null) {
                                // Only lines that begin in their first column with "Status:" are
                                // looked at.
                                if (line.StartsWith(STATUS, StringComparison.Ordinal)) {
                                    // The text after the prefix is trimmed before it is compared.
                                    // For example, "Status:     INTEGER OPTIMAL" gives "INTEGER
                                    // OPTIMAL", which maps to OPTIMAL.
                                    line = java.lang.String.instancehelper_trim(line.Substring(STATUS.Length));
                                    if (INTEGER_OPTIMAL.Equals(line) || OPTIMAL.Equals(line) || INTERIOR_OPTIMAL.Equals(line)) {
                                        // Returning here still closes the reader in the finally
                                        // block below.
                                        return Status.OPTIMAL;
                                    }
                                    if (INTEGER_NON_OPTIMAL.Equals(line) || FEASIBLE.Equals(line)) {
                                        return Status.NON_OPTIMAL;
                                    }
                                    if (INTEGER_EMPTY.Equals(line) || INFEASIBLE_INTERMEDIATE.Equals(line) || INFEASIBLE_FINAL.Equals(line)) {
                                        return Status.NOT_FEASIBLE;
                                    }
                                }
                                // A status line with text that is not recognized does not stop the
                                // scan, so a later status line can still decide the result.
                                line = reader.readLine();
                            }
                            } finally {
                                reader.close();
                            }
                        } catch (System.Exception) {
                        }
                        // Returned when no status line matches, or when the file cannot be opened
                        // or read.
                        return Status.UNDEFINED;
                    }

                    public const string GLPSOL = "glpsol";

                    public const string INTEGER_UNDEFINED = "INTEGER UNDEFINED";

                    public const string OPTIMAL = "OPTIMAL";

                    public const string INTERIOR_OPTIMAL = "INTERIOR OPTIMAL";

                    public const string INTEGER_OPTIMAL = "INTEGER OPTIMAL";

                    public const string FEASIBLE = "FEASIBLE";

                    public const string INTEGER_NON_OPTIMAL = "INTEGER NON-OPTIMAL";

                    public const string INFEASIBLE_INTERMEDIATE = "INFEASIBLE (INTERMEDIATE)";

                    public const string INFEASIBLE_FINAL = "INFEASIBLE (FINAL)";

                    public const string INTEGER_EMPTY = "INTEGER EMPTY";

                    /// <summary>
                    /// Prefix that marks the status line. The value checks above are exact matches
                    /// against the constants, so a change in spelling or case falls through to
                    /// UNDEFINED.
                    /// </summary>
                    public const string STATUS = "Status:";
                }
            }
        }
    }
}
