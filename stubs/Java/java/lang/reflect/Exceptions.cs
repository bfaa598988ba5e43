// Stand-in for the java.lang.reflect exception and error classes (Java class library), written for 002's calls.
using System.Runtime.Serialization;

namespace java.lang.reflect
{
    [global::System.Serializable]
    public class InvocationTargetException : java.lang.ReflectiveOperationException
    {
        public InvocationTargetException(global::System.Exception cause) : base(cause) { }
    }
}
