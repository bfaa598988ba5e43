// Stand-in for the java.lang exception and error classes (Java class library), written for 002's calls.
using System.Runtime.Serialization;

namespace java.lang
{
    [global::System.Serializable]
    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
        public Exception(string message, global::System.Exception cause) : base(message, cause) { }
        public Exception(global::System.Exception cause) : base(cause) { }
        protected Exception(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected Exception(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class Error : Throwable
    {
        public Error() { }
        public Error(string message) : base(message) { }
        public Error(string message, global::System.Exception cause) : base(message, cause) { }
        public Error(global::System.Exception cause) : base(cause) { }
        protected Error(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected Error(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
        public RuntimeException(string message, global::System.Exception cause) : base(message, cause) { }
        public RuntimeException(global::System.Exception cause) : base(cause) { }
        protected RuntimeException(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected RuntimeException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException() { }
        public IllegalArgumentException(string message) : base(message) { }
        public IllegalArgumentException(string message, global::System.Exception cause) : base(message, cause) { }
        public IllegalArgumentException(global::System.Exception cause) : base(cause) { }
        protected IllegalArgumentException(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected IllegalArgumentException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException() { }
        public IllegalStateException(string message) : base(message) { }
        public IllegalStateException(string message, global::System.Exception cause) : base(message, cause) { }
        public IllegalStateException(global::System.Exception cause) : base(cause) { }
        protected IllegalStateException(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected IllegalStateException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class NullPointerException : RuntimeException
    {
        public NullPointerException() { }
        public NullPointerException(string message) : base(message) { }
        public NullPointerException(string message, global::System.Exception cause) : base(message, cause) { }
        public NullPointerException(global::System.Exception cause) : base(cause) { }
        protected NullPointerException(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected NullPointerException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class UnsupportedOperationException : RuntimeException
    {
        public UnsupportedOperationException() { }
        public UnsupportedOperationException(string message) : base(message) { }
        public UnsupportedOperationException(string message, global::System.Exception cause) : base(message, cause) { }
        public UnsupportedOperationException(global::System.Exception cause) : base(cause) { }
        protected UnsupportedOperationException(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected UnsupportedOperationException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class IndexOutOfBoundsException : RuntimeException
    {
        public IndexOutOfBoundsException() { }
        public IndexOutOfBoundsException(string message) : base(message) { }
        public IndexOutOfBoundsException(string message, global::System.Exception cause) : base(message, cause) { }
        public IndexOutOfBoundsException(global::System.Exception cause) : base(cause) { }
        protected IndexOutOfBoundsException(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected IndexOutOfBoundsException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class ArrayIndexOutOfBoundsException : IndexOutOfBoundsException
    {
        public ArrayIndexOutOfBoundsException() { }
        public ArrayIndexOutOfBoundsException(string message) : base(message) { }
        public ArrayIndexOutOfBoundsException(string message, global::System.Exception cause) : base(message, cause) { }
        public ArrayIndexOutOfBoundsException(global::System.Exception cause) : base(cause) { }
        protected ArrayIndexOutOfBoundsException(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected ArrayIndexOutOfBoundsException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class StringIndexOutOfBoundsException : IndexOutOfBoundsException
    {
        public StringIndexOutOfBoundsException() { }
        public StringIndexOutOfBoundsException(string message) : base(message) { }
        public StringIndexOutOfBoundsException(string message, global::System.Exception cause) : base(message, cause) { }
        public StringIndexOutOfBoundsException(global::System.Exception cause) : base(cause) { }
        protected StringIndexOutOfBoundsException(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected StringIndexOutOfBoundsException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class ClassCastException : RuntimeException
    {
        public ClassCastException() { }
        public ClassCastException(string message) : base(message) { }
        public ClassCastException(string message, global::System.Exception cause) : base(message, cause) { }
        public ClassCastException(global::System.Exception cause) : base(cause) { }
        protected ClassCastException(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected ClassCastException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class NumberFormatException : IllegalArgumentException
    {
        public NumberFormatException() { }
        public NumberFormatException(string message) : base(message) { }
        public NumberFormatException(string message, global::System.Exception cause) : base(message, cause) { }
        public NumberFormatException(global::System.Exception cause) : base(cause) { }
        protected NumberFormatException(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected NumberFormatException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class ArithmeticException : RuntimeException
    {
        public ArithmeticException() { }
        public ArithmeticException(string message) : base(message) { }
        public ArithmeticException(string message, global::System.Exception cause) : base(message, cause) { }
        public ArithmeticException(global::System.Exception cause) : base(cause) { }
        protected ArithmeticException(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected ArithmeticException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class ArrayStoreException : RuntimeException
    {
        public ArrayStoreException() { }
        public ArrayStoreException(string message) : base(message) { }
        public ArrayStoreException(string message, global::System.Exception cause) : base(message, cause) { }
        public ArrayStoreException(global::System.Exception cause) : base(cause) { }
        protected ArrayStoreException(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected ArrayStoreException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class NegativeArraySizeException : RuntimeException
    {
        public NegativeArraySizeException() { }
        public NegativeArraySizeException(string message) : base(message) { }
        public NegativeArraySizeException(string message, global::System.Exception cause) : base(message, cause) { }
        public NegativeArraySizeException(global::System.Exception cause) : base(cause) { }
        protected NegativeArraySizeException(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected NegativeArraySizeException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class IllegalMonitorStateException : RuntimeException
    {
        public IllegalMonitorStateException() { }
        public IllegalMonitorStateException(string message) : base(message) { }
        public IllegalMonitorStateException(string message, global::System.Exception cause) : base(message, cause) { }
        public IllegalMonitorStateException(global::System.Exception cause) : base(cause) { }
        protected IllegalMonitorStateException(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected IllegalMonitorStateException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class IllegalThreadStateException : IllegalArgumentException
    {
        public IllegalThreadStateException() { }
        public IllegalThreadStateException(string message) : base(message) { }
        public IllegalThreadStateException(string message, global::System.Exception cause) : base(message, cause) { }
        public IllegalThreadStateException(global::System.Exception cause) : base(cause) { }
        protected IllegalThreadStateException(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected IllegalThreadStateException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class SecurityException : RuntimeException
    {
        public SecurityException() { }
        public SecurityException(string message) : base(message) { }
        public SecurityException(string message, global::System.Exception cause) : base(message, cause) { }
        public SecurityException(global::System.Exception cause) : base(cause) { }
        protected SecurityException(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected SecurityException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class InterruptedException : Exception
    {
        public InterruptedException() { }
        public InterruptedException(string message) : base(message) { }
        public InterruptedException(string message, global::System.Exception cause) : base(message, cause) { }
        public InterruptedException(global::System.Exception cause) : base(cause) { }
        protected InterruptedException(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected InterruptedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class CloneNotSupportedException : Exception
    {
        public CloneNotSupportedException() { }
        public CloneNotSupportedException(string message) : base(message) { }
        public CloneNotSupportedException(string message, global::System.Exception cause) : base(message, cause) { }
        public CloneNotSupportedException(global::System.Exception cause) : base(cause) { }
        protected CloneNotSupportedException(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected CloneNotSupportedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class ReflectiveOperationException : Exception
    {
        public ReflectiveOperationException() { }
        public ReflectiveOperationException(string message) : base(message) { }
        public ReflectiveOperationException(string message, global::System.Exception cause) : base(message, cause) { }
        public ReflectiveOperationException(global::System.Exception cause) : base(cause) { }
        protected ReflectiveOperationException(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected ReflectiveOperationException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class ClassNotFoundException : ReflectiveOperationException
    {
        public ClassNotFoundException() { }
        public ClassNotFoundException(string message) : base(message) { }
        public ClassNotFoundException(string message, global::System.Exception cause) : base(message, cause) { }
        public ClassNotFoundException(global::System.Exception cause) : base(cause) { }
        protected ClassNotFoundException(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected ClassNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class IllegalAccessException : ReflectiveOperationException
    {
        public IllegalAccessException() { }
        public IllegalAccessException(string message) : base(message) { }
        public IllegalAccessException(string message, global::System.Exception cause) : base(message, cause) { }
        public IllegalAccessException(global::System.Exception cause) : base(cause) { }
        protected IllegalAccessException(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected IllegalAccessException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class InstantiationException : ReflectiveOperationException
    {
        public InstantiationException() { }
        public InstantiationException(string message) : base(message) { }
        public InstantiationException(string message, global::System.Exception cause) : base(message, cause) { }
        public InstantiationException(global::System.Exception cause) : base(cause) { }
        protected InstantiationException(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected InstantiationException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class NoSuchMethodException : ReflectiveOperationException
    {
        public NoSuchMethodException() { }
        public NoSuchMethodException(string message) : base(message) { }
        public NoSuchMethodException(string message, global::System.Exception cause) : base(message, cause) { }
        public NoSuchMethodException(global::System.Exception cause) : base(cause) { }
        protected NoSuchMethodException(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected NoSuchMethodException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class NoSuchFieldException : ReflectiveOperationException
    {
        public NoSuchFieldException() { }
        public NoSuchFieldException(string message) : base(message) { }
        public NoSuchFieldException(string message, global::System.Exception cause) : base(message, cause) { }
        public NoSuchFieldException(global::System.Exception cause) : base(cause) { }
        protected NoSuchFieldException(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected NoSuchFieldException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class LinkageError : Error
    {
        public LinkageError() { }
        public LinkageError(string message) : base(message) { }
        public LinkageError(string message, global::System.Exception cause) : base(message, cause) { }
        public LinkageError(global::System.Exception cause) : base(cause) { }
        protected LinkageError(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected LinkageError(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class IncompatibleClassChangeError : LinkageError
    {
        public IncompatibleClassChangeError() { }
        public IncompatibleClassChangeError(string message) : base(message) { }
        public IncompatibleClassChangeError(string message, global::System.Exception cause) : base(message, cause) { }
        public IncompatibleClassChangeError(global::System.Exception cause) : base(cause) { }
        protected IncompatibleClassChangeError(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected IncompatibleClassChangeError(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class AbstractMethodError : IncompatibleClassChangeError
    {
        public AbstractMethodError() { }
        public AbstractMethodError(string message) : base(message) { }
        public AbstractMethodError(string message, global::System.Exception cause) : base(message, cause) { }
        public AbstractMethodError(global::System.Exception cause) : base(cause) { }
        protected AbstractMethodError(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected AbstractMethodError(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class NoClassDefFoundError : LinkageError
    {
        public NoClassDefFoundError() { }
        public NoClassDefFoundError(string message) : base(message) { }
        public NoClassDefFoundError(string message, global::System.Exception cause) : base(message, cause) { }
        public NoClassDefFoundError(global::System.Exception cause) : base(cause) { }
        protected NoClassDefFoundError(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected NoClassDefFoundError(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class ExceptionInInitializerError : LinkageError
    {
        public ExceptionInInitializerError() { }
        public ExceptionInInitializerError(string message) : base(message) { }
        public ExceptionInInitializerError(string message, global::System.Exception cause) : base(message, cause) { }
        public ExceptionInInitializerError(global::System.Exception cause) : base(cause) { }
        protected ExceptionInInitializerError(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected ExceptionInInitializerError(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public abstract class VirtualMachineError : Error
    {
        public VirtualMachineError() { }
        public VirtualMachineError(string message) : base(message) { }
        public VirtualMachineError(string message, global::System.Exception cause) : base(message, cause) { }
        public VirtualMachineError(global::System.Exception cause) : base(cause) { }
        protected VirtualMachineError(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected VirtualMachineError(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class InternalError : VirtualMachineError
    {
        public InternalError() { }
        public InternalError(string message) : base(message) { }
        public InternalError(string message, global::System.Exception cause) : base(message, cause) { }
        public InternalError(global::System.Exception cause) : base(cause) { }
        protected InternalError(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected InternalError(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class OutOfMemoryError : VirtualMachineError
    {
        public OutOfMemoryError() { }
        public OutOfMemoryError(string message) : base(message) { }
        public OutOfMemoryError(string message, global::System.Exception cause) : base(message, cause) { }
        public OutOfMemoryError(global::System.Exception cause) : base(cause) { }
        protected OutOfMemoryError(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected OutOfMemoryError(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class StackOverflowError : VirtualMachineError
    {
        public StackOverflowError() { }
        public StackOverflowError(string message) : base(message) { }
        public StackOverflowError(string message, global::System.Exception cause) : base(message, cause) { }
        public StackOverflowError(global::System.Exception cause) : base(cause) { }
        protected StackOverflowError(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected StackOverflowError(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [global::System.Serializable]
    public class AssertionError : Error
    {
        public AssertionError() { }
        public AssertionError(string message) : base(message) { }
        public AssertionError(string message, global::System.Exception cause) : base(message, cause) { }
        public AssertionError(global::System.Exception cause) : base(cause) { }
        protected AssertionError(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected AssertionError(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

}
