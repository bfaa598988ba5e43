// Stand-in for java.lang.reflect.AccessibleObject, Executable and Constructor (Java class library), written for 002's
// calls: a constructor found by reflection that builds instances.
using System.Reflection;

namespace java.lang.reflect
{
    public class AccessibleObject : java.lang.Object
    {
        protected AccessibleObject() { }
        public virtual void setAccessible(bool flag) { }
    }

    public abstract class Executable : AccessibleObject
    {
        protected Executable() { }
    }

    public sealed class Constructor : Executable
    {
        readonly ConstructorInfo ctor;

        internal Constructor(ConstructorInfo ctor) { this.ctor = ctor; }

        public object newInstance(params object[] args)
        {
            if (ctor.DeclaringType.IsAbstract) throw new java.lang.InstantiationException(ctor.DeclaringType.FullName);
            if ((args?.Length ?? 0) != ctor.GetParameters().Length) throw new java.lang.IllegalArgumentException("wrong number of arguments");
            var ps = ctor.GetParameters();
            var a = new object[ps.Length];
            for (int i = 0; i < a.Length; i++) a[i] = unbox(args[i], ps[i].ParameterType);
            try { return ctor.Invoke(a); }
            catch (TargetInvocationException e) { throw new InvocationTargetException(e.InnerException); }
            catch (global::System.ArgumentException e) { throw new java.lang.IllegalArgumentException(e.Message); }
        }

        public object newInstance(object[] args, ikvm.@internal.CallerID caller) => newInstance(args);

        static object unbox(object v, global::System.Type t)
        {
            if (!t.IsPrimitive || v == null) return v;
            switch (v)
            {
                case java.lang.Number n when t == typeof(int): return n.intValue();
                case java.lang.Number n when t == typeof(long): return n.longValue();
                case java.lang.Number n when t == typeof(double): return n.doubleValue();
                case java.lang.Number n when t == typeof(float): return n.floatValue();
                case java.lang.Number n when t == typeof(short): return n.shortValue();
                case java.lang.Number n when t == typeof(byte): return n.byteValue();
                case java.lang.Boolean b when t == typeof(bool): return b.booleanValue();
                case java.lang.Character c when t == typeof(char): return c.charValue();
                default: return v;
            }
        }

        public java.lang.Class getDeclaringClass() => java.lang.Class.of(ctor.DeclaringType);
        public override string toString() => ctor.ToString();
    }
}
