// Stand-in for ikvm.extensions.ExtensionMethods (IKVM runtime), written for 002's calls: Java members on any
// object, exception or string.
using System;
using JString = java.lang.String;

namespace ikvm.extensions
{
    public static class ExtensionMethods
    {
        public static java.lang.Class getClass(this object o) => java.lang.Object.instancehelper_getClass(o);
        public static string getName(this Type t) => java.lang.Class.of(t).getName();
        public static bool equals(this object o, object other) => java.lang.Object.instancehelper_equals(o, other);
        public static int hashCode(this object o) => java.lang.Object.instancehelper_hashCode(o);
        public static string toString(this object o) => java.lang.Object.instancehelper_toString(o);
        public static void notify(this object o) => java.lang.Object.instancehelper_notify(o);
        public static void notifyAll(this object o) => java.lang.Object.instancehelper_notifyAll(o);
        public static void wait(this object o) => java.lang.Object.instancehelper_wait(o);
        public static void wait(this object o, long timeout) => java.lang.Object.instancehelper_wait(o, timeout);

        public static void printStackTrace(this Exception e) => java.lang.Throwable.instancehelper_printStackTrace(e);
        public static void printStackTrace(this Exception e, java.io.PrintStream s) => java.lang.Throwable.instancehelper_printStackTrace(e, s);
        public static void printStackTrace(this Exception e, java.io.PrintWriter s) => java.lang.Throwable.instancehelper_printStackTrace(e, s);
        public static string getMessage(this Exception e) => java.lang.Throwable.instancehelper_getMessage(e);
        public static string getLocalizedMessage(this Exception e) => java.lang.Throwable.instancehelper_getLocalizedMessage(e);
        public static Exception getCause(this Exception e) => java.lang.Throwable.instancehelper_getCause(e);
        public static Exception initCause(this Exception e, Exception cause) => java.lang.Throwable.instancehelper_initCause(e, cause);

        public static int length(this string s) => JString.instancehelper_length(s);
        public static char charAt(this string s, int i) => JString.instancehelper_charAt(s, i);
        public static string trim(this string s) => JString.instancehelper_trim(s);
        public static string substring(this string s, int b) => JString.instancehelper_substring(s, b);
        public static string substring(this string s, int b, int e) => JString.instancehelper_substring(s, b, e);
        public static int indexOf(this string s, string t) => JString.instancehelper_indexOf(s, t);
        public static int indexOf(this string s, int c) => JString.instancehelper_indexOf(s, c);
        public static int lastIndexOf(this string s, string t) => JString.instancehelper_lastIndexOf(s, t);
        public static int lastIndexOf(this string s, int c) => JString.instancehelper_lastIndexOf(s, c);
        public static bool startsWith(this string s, string p) => JString.instancehelper_startsWith(s, p);
        public static bool endsWith(this string s, string p) => JString.instancehelper_endsWith(s, p);
        public static bool equalsIgnoreCase(this string s, string o) => JString.instancehelper_equalsIgnoreCase(s, o);
        public static int compareTo(this string s, string o) => JString.instancehelper_compareTo(s, o);
        public static int compareToIgnoreCase(this string s, string o) => JString.instancehelper_compareToIgnoreCase(s, o);
        public static string toLowerCase(this string s) => JString.instancehelper_toLowerCase(s);
        public static string toUpperCase(this string s) => JString.instancehelper_toUpperCase(s);
        public static string replace(this string s, char a, char b) => JString.instancehelper_replace(s, a, b);
        public static string replace(this string s, string a, string b) => JString.instancehelper_replace(s, a, b);
        public static string replaceAll(this string s, string re, string r) => JString.instancehelper_replaceAll(s, re, r);
        public static bool matches(this string s, string re) => JString.instancehelper_matches(s, re);
        public static string[] split(this string s, string re) => JString.instancehelper_split(s, re);
        public static char[] toCharArray(this string s) => JString.instancehelper_toCharArray(s);
        public static byte[] getBytes(this string s) => JString.instancehelper_getBytes(s);
        public static bool isEmpty(this string s) => JString.instancehelper_isEmpty(s);
    }
}
