// Stand-in for java.lang.reflect.Constructor (Java class library), written for 002's calls: a constructor found by
// reflection that builds instances.
using System.Reflection;

namespace java.lang.reflect
{
    public sealed class Constructor : java.lang.Object
    {
        readonly ConstructorInfo ctor;

        internal Constructor(ConstructorInfo ctor) { this.ctor = ctor; }

        public object newInstance(params object[] args)
        {
            if (ctor.DeclaringType.IsAbstract) throw new java.lang.InstantiationException(ctor.DeclaringType.FullName);
            var ps = ctor.GetParameters();
            if ((args?.Length ?? 0) != ps.Length) throw new java.lang.IllegalArgumentException("wrong number of arguments");
            try { return ctor.Invoke(args); }
            catch (TargetInvocationException e) { throw new InvocationTargetException(e.InnerException); }
            catch (global::System.ArgumentException e) { throw new java.lang.IllegalArgumentException(e.Message); }
        }

        /// <summary>
        /// The caller is ignored here, so no access check depends on it.
        /// </summary>
        public object newInstance(object[] args, ikvm.@internal.CallerID caller) => newInstance(args);
    }
}
