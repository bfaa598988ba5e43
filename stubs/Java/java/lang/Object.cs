// Stand-in for java.lang.Object (Java class library), written for 002's calls.
using System.Runtime.CompilerServices;
using System.Threading;

namespace java.lang
{
    [global::System.Serializable]
    public class Object
    {
        public Object() { }

        public virtual bool equals(object obj) => ReferenceEquals(this, obj);
        public virtual int hashCode() => RuntimeHelpers.GetHashCode(this);
        public virtual string toString() => getClass().getName() + "@" + Integer.toHexString(hashCode());

        public virtual object clone()
        {
            if (!(this is Cloneable.__Interface)) throw new CloneNotSupportedException(getClass().getName());
            return MemberwiseClone();
        }

        /// <summary>
        /// The .NET garbage collector does not call this method, unlike Java's.
        /// </summary>
        public virtual void finalize() { }

        public Class getClass() => Class.of(GetType());

        public override bool Equals(object obj) => equals(obj);
        public override int GetHashCode() => hashCode();
        public override string ToString() => toString();

        public static bool instancehelper_equals(object @this, object obj)
        {
            if (@this == null) throw new NullPointerException();
            if (@this is Object o) return o.equals(obj);
            if (@this is string s) return obj is string t && string.Equals(s, t);
            return @this.Equals(obj);
        }

        public static int instancehelper_hashCode(object @this)
        {
            if (@this == null) throw new NullPointerException();
            if (@this is Object o) return o.hashCode();
            if (@this is string s) return String.instancehelper_hashCode(s);
            if (@this is global::System.Array) return RuntimeHelpers.GetHashCode(@this);
            return @this.GetHashCode();
        }

        public static string instancehelper_toString(object @this)
        {
            if (@this == null) throw new NullPointerException();
            return JavaText.str(@this);
        }

        public static Class instancehelper_getClass(object @this)
        {
            if (@this == null) throw new NullPointerException();
            return Class.of(@this.GetType());
        }

        public static void instancehelper_notify(object @this)
        {
            // A null receiver gets ArgumentNullException from Monitor here, not
            // NullPointerException.
            try { Monitor.Pulse(@this); }
            catch (SynchronizationLockException) { throw new IllegalMonitorStateException(); }
        }

        public static void instancehelper_notifyAll(object @this)
        {
            try { Monitor.PulseAll(@this); }
            catch (SynchronizationLockException) { throw new IllegalMonitorStateException(); }
        }

        public static void instancehelper_wait(object @this) => instancehelper_wait(@this, 0L);

        public static void instancehelper_wait(object @this, long timeout)
        {
            if (timeout < 0) throw new IllegalArgumentException("timeout value is negative");
            try { Thread.waitOn(@this, timeout); }
            catch (SynchronizationLockException) { throw new IllegalMonitorStateException(); }
        }
    }
}
