// Stand-in for ikvm.extensions.ExtensionMethods (IKVM runtime), written for 002's calls: Java members on any
// object, exception or string.
using System;
using JString = java.lang.String;

namespace ikvm.extensions
{
    public static class ExtensionMethods
    {
        public static java.lang.Class getClass(this object o) => java.lang.Object.instancehelper_getClass(o);

        public static void printStackTrace(this Exception e) => java.lang.Throwable.instancehelper_printStackTrace(e);
        public static string getMessage(this Exception e) => java.lang.Throwable.instancehelper_getMessage(e);
    }
}
