namespace es.quatavan.welvinia.renvilor {
    /// <summary>
    /// Utils operations for Strings. It's a facility class.
    /// </summary>
    public class StringUtils : java.lang.Object {
        /// <summary>
        /// Converts the source string words captitalizing their first letter.
        /// </summary>
        /// <param name="source"> The string to transform </param>
        /// <returns> A new string with the words captitalized </returns>
        public static string captitalize(string source) {
            // Starting as a space makes the first word count as following a separator, so "ab cd"
            // becomes "Ab Cd".
            int previousChar = ' ';
            java.lang.StringBuffer buffer = new java.lang.StringBuffer(source);
            for (int i = 0; i < buffer.length(); i++) {
                int currentChar = buffer.charAt(i);
                if (currentChar != ' ') {
                    // Only a plain space separates words; tabs or newlines do not, and repeated
                    // spaces are skipped because a space is never uppercased.
                    if (i == 0 || (i > 0 && previousChar == ' ')) {
                        buffer.setCharAt(i, java.lang.Character.toUpperCase((char)currentChar));
                    }                                      
                }
                previousChar = currentChar;
            }
            string result = buffer.toString();
            return result;
        }
    }
}
