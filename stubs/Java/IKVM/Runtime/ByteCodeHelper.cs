// Stand-in for IKVM.Runtime.ByteCodeHelper (IKVM runtime), written for 002's calls: Java number conversions,
// exception mapping, dynamic casts by class name and multi-dimensional arrays.
using System;
using System.Threading;

namespace IKVM.Runtime
{
    public static class ByteCodeHelper
    {
        public enum MapFlags { None = 0, NoRemapping = 1, Unused = 2, NullException = 4 }

        public static T MapException<T>(Exception x, MapFlags mode) where T : Exception
        {
            if (x == null) return null;
            if ((mode & MapFlags.NoRemapping) == 0) x = Map(x);
            return x as T;
        }

        internal static Exception Map(Exception x)
        {
            switch (x)
            {
                case java.lang.Throwable _: return x;
                case NullReferenceException _: return new java.lang.NullPointerException();
                case InvalidCastException _: return new java.lang.ClassCastException(x.Message);
                case IndexOutOfRangeException _: return new java.lang.ArrayIndexOutOfBoundsException(x.Message);
                case ArgumentOutOfRangeException _: return new java.lang.IndexOutOfBoundsException(x.Message);
                case ArrayTypeMismatchException _: return new java.lang.ArrayStoreException(x.Message);
                case DivideByZeroException _: return new java.lang.ArithmeticException("/ by zero");
                case ArithmeticException _: return new java.lang.ArithmeticException(x.Message);
                case OutOfMemoryException _: return new java.lang.OutOfMemoryError(x.Message);
                case StackOverflowException _: return new java.lang.StackOverflowError(x.Message);
                case ThreadInterruptedException _: return new java.lang.InterruptedException();
                case FormatException _: return new java.lang.NumberFormatException(x.Message);
                case NotSupportedException _: return new java.lang.UnsupportedOperationException(x.Message);
                case System.Security.SecurityException _: return new java.lang.SecurityException(x.Message);
                case System.Reflection.TargetInvocationException t: return new java.lang.reflect.InvocationTargetException(Map(t.InnerException));
                case System.IO.FileNotFoundException _: return new java.io.FileNotFoundException(x.Message);
                case System.IO.DirectoryNotFoundException _: return new java.io.FileNotFoundException(x.Message);
                case UnauthorizedAccessException _: return new java.io.FileNotFoundException(x.Message);
                case System.Net.Sockets.SocketException _: return new java.net.SocketException(x.Message);
                case System.IO.IOException _: return new java.io.IOException(x.Message);
                default: return x;
            }
        }

        public static object DynamicCast(object obj, RuntimeTypeHandle context, string clazz)
        {
            if (obj != null && !DynamicInstanceOf(obj, context, clazz))
                throw new java.lang.ClassCastException(java.lang.Class.of(obj.GetType()).getName() + " cannot be cast to " + clazz);
            return obj;
        }

        /// <summary>
        /// The context handle is ignored and the name goes to Class.forName, while IKVM resolves
        /// the name through the class loader of the context type.
        /// </summary>
        public static bool DynamicInstanceOf(object obj, RuntimeTypeHandle context, string clazz)
        {
            if (obj == null) return false;
            java.lang.Class c;
            try { c = java.lang.Class.forName(clazz); }
            catch (java.lang.ClassNotFoundException) { throw new java.lang.NoClassDefFoundError(clazz); }
            return c.isInstance(obj);
        }

        public static int f2i(float f) => d2i(f);
        public static long f2l(float f) => d2l(f);
        public static double l2d(long l) => l;

        public static int d2i(double d)
        {
            if (double.IsNaN(d)) return 0;
            if (d >= int.MaxValue) return int.MaxValue;
            if (d <= int.MinValue) return int.MinValue;
            return (int)d;
        }

        public static long d2l(double d)
        {
            if (double.IsNaN(d)) return 0;
            if (d >= long.MaxValue) return long.MaxValue;
            if (d <= long.MinValue) return long.MinValue;
            return (long)d;
        }

        public static object multianewarray(RuntimeTypeHandle typeHandle, int[] lengths)
        {
            foreach (int l in lengths) if (l < 0) throw new java.lang.NegativeArraySizeException();
            return Build(Type.GetTypeFromHandle(typeHandle), lengths, 0);
        }

        static Array Build(Type arrayType, int[] lengths, int i)
        {
            var elem = arrayType.GetElementType();
            var a = Array.CreateInstance(elem, lengths[i]);
            if (i + 1 < lengths.Length && elem.IsArray)
                for (int k = 0; k < lengths[i]; k++) a.SetValue(Build(elem, lengths, i + 1), k);
            return a;
        }
    }
}
