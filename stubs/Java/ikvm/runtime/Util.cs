// Stand-in for ikvm.runtime.Util (IKVM runtime), written for 002's calls: java.lang.Class of an object or type.
using System;

namespace ikvm.runtime
{
    public static class Util
    {
        public static java.lang.Class getClassFromObject(object o)
        {
            if (o == null) throw new java.lang.NullPointerException();
            return java.lang.Class.of(o.GetType());
        }

        public static java.lang.Class getClassFromTypeHandle(RuntimeTypeHandle handle) => java.lang.Class.of(Type.GetTypeFromHandle(handle));
        public static java.lang.Class getFriendlyClassFromType(Type type) => type == null ? null : java.lang.Class.of(type);
    }
}
