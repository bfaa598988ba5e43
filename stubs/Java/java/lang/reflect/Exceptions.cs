// Stand-in for the java.lang.reflect exception and error classes (Java class library), written for 002's calls.
using System.Runtime.Serialization;

namespace java.lang.reflect
{
    [global::System.Serializable]
    public class InvocationTargetException : java.lang.ReflectiveOperationException
    {
        public InvocationTargetException() { }
        public InvocationTargetException(string message) : base(message) { }
        public InvocationTargetException(string message, global::System.Exception cause) : base(message, cause) { }
        public InvocationTargetException(global::System.Exception cause) : base(cause) { }
        protected InvocationTargetException(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected InvocationTargetException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        public virtual global::System.Exception getTargetException() => getCause();
    }

    [global::System.Serializable]
    public class UndeclaredThrowableException : java.lang.RuntimeException
    {
        public UndeclaredThrowableException() { }
        public UndeclaredThrowableException(string message) : base(message) { }
        public UndeclaredThrowableException(string message, global::System.Exception cause) : base(message, cause) { }
        public UndeclaredThrowableException(global::System.Exception cause) : base(cause) { }
        protected UndeclaredThrowableException(string message, global::System.Exception cause, bool enableSuppression, bool writableStackTrace) : base(message, cause, enableSuppression, writableStackTrace) { }
        protected UndeclaredThrowableException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

}
