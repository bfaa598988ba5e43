// Stand-in for the java.lang exception and error classes (Java class library), written for 002's calls.
using System.Runtime.Serialization;

namespace java.lang
{
    /// <summary>
    /// Mirrors Java's hierarchy of exceptions and errors under Throwable, so a catch clause for a
    /// parent type such as RuntimeException or LinkageError also catches its subclasses here.
    /// </summary>
    [global::System.Serializable]
    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
        public Exception(string message, global::System.Exception cause) : base(message, cause) { }
        public Exception(global::System.Exception cause) : base(cause) { }
        protected Exception(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class Error : Throwable
    {
        public Error() { }
        public Error(string message) : base(message) { }
    }

    [global::System.Serializable]
    public class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
        public RuntimeException(string message, global::System.Exception cause) : base(message, cause) { }
        protected RuntimeException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException() { }
        public IllegalArgumentException(string message) : base(message) { }
        public IllegalArgumentException(string message, global::System.Exception cause) : base(message, cause) { }
    }

    [global::System.Serializable]
    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException() { }
        public IllegalStateException(string message) : base(message) { }
        public IllegalStateException(string message, global::System.Exception cause) : base(message, cause) { }
    }

    [global::System.Serializable]
    public class NullPointerException : RuntimeException
    {
        public NullPointerException() { }
        public NullPointerException(string message) : base(message) { }
    }

    [global::System.Serializable]
    public class UnsupportedOperationException : RuntimeException
    {
        public UnsupportedOperationException() { }
        public UnsupportedOperationException(string message) : base(message) { }
    }

    [global::System.Serializable]
    public class IndexOutOfBoundsException : RuntimeException
    {
        public IndexOutOfBoundsException() { }
        public IndexOutOfBoundsException(string message) : base(message) { }
    }

    [global::System.Serializable]
    public class ArrayIndexOutOfBoundsException : IndexOutOfBoundsException
    {
        public ArrayIndexOutOfBoundsException(string message) : base(message) { }
    }

    [global::System.Serializable]
    public class StringIndexOutOfBoundsException : IndexOutOfBoundsException
    {
        public StringIndexOutOfBoundsException(string message) : base(message) { }
    }

    [global::System.Serializable]
    public class ClassCastException : RuntimeException
    {
        public ClassCastException(string message) : base(message) { }
    }

    [global::System.Serializable]
    public class NumberFormatException : IllegalArgumentException
    {
        public NumberFormatException(string message) : base(message) { }
    }

    [global::System.Serializable]
    public class ArithmeticException : RuntimeException
    {
        public ArithmeticException(string message) : base(message) { }
    }

    [global::System.Serializable]
    public class ArrayStoreException : RuntimeException
    {
        public ArrayStoreException(string message) : base(message) { }
    }

    [global::System.Serializable]
    public class NegativeArraySizeException : RuntimeException
    {
        public NegativeArraySizeException() { }
    }

    [global::System.Serializable]
    public class IllegalMonitorStateException : RuntimeException
    {
        public IllegalMonitorStateException() { }
    }

    [global::System.Serializable]
    public class IllegalThreadStateException : IllegalArgumentException
    {
        public IllegalThreadStateException() { }
    }

    [global::System.Serializable]
    public class SecurityException : RuntimeException
    {
        public SecurityException(string message) : base(message) { }
    }

    [global::System.Serializable]
    public class InterruptedException : Exception
    {
        public InterruptedException() { }
    }

    [global::System.Serializable]
    public class CloneNotSupportedException : Exception
    {
        public CloneNotSupportedException(string message) : base(message) { }
    }

    [global::System.Serializable]
    public class ReflectiveOperationException : Exception
    {
        public ReflectiveOperationException(string message) : base(message) { }
        public ReflectiveOperationException(global::System.Exception cause) : base(cause) { }
    }

    [global::System.Serializable]
    public class ClassNotFoundException : ReflectiveOperationException
    {
        public ClassNotFoundException(string message) : base(message) { }
    }

    [global::System.Serializable]
    public class IllegalAccessException : ReflectiveOperationException
    {
        public IllegalAccessException(string message) : base(message) { }
    }

    [global::System.Serializable]
    public class InstantiationException : ReflectiveOperationException
    {
        public InstantiationException(string message) : base(message) { }
    }

    [global::System.Serializable]
    public class NoSuchMethodException : ReflectiveOperationException
    {
        public NoSuchMethodException(string message) : base(message) { }
    }

    [global::System.Serializable]
    public class LinkageError : Error
    {
        public LinkageError() { }
        public LinkageError(string message) : base(message) { }
    }

    [global::System.Serializable]
    public class IncompatibleClassChangeError : LinkageError
    {
        public IncompatibleClassChangeError() { }
    }

    [global::System.Serializable]
    public class AbstractMethodError : IncompatibleClassChangeError
    {
        public AbstractMethodError() { }
    }

    [global::System.Serializable]
    public class NoClassDefFoundError : LinkageError
    {
        public NoClassDefFoundError(string message) : base(message) { }
    }

    [global::System.Serializable]
    public abstract class VirtualMachineError : Error
    {
        public VirtualMachineError() { }
        public VirtualMachineError(string message) : base(message) { }
    }

    [global::System.Serializable]
    public class InternalError : VirtualMachineError
    {
        public InternalError() { }
    }

    [global::System.Serializable]
    public class OutOfMemoryError : VirtualMachineError
    {
        public OutOfMemoryError(string message) : base(message) { }
    }

    [global::System.Serializable]
    public class StackOverflowError : VirtualMachineError
    {
        public StackOverflowError(string message) : base(message) { }
    }

    [global::System.Serializable]
    public class AssertionError : Error
    {
        public AssertionError() { }
        public AssertionError(string message) : base(message) { }
    }
}
