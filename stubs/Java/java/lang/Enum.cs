// Stand-in for java.lang.Enum (Java class library), written for 002's calls: named constants with ordinals and
// lookup by name.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace java.lang
{
    /// <summary>
    /// Constructors register each constant under the type just below Enum, where valueOf looks it
    /// up by name.
    /// </summary>
    [global::System.Serializable]
    public abstract class Enum : Object, Comparable
    {
        static readonly ConcurrentDictionary<global::System.Type, List<Enum>> constants = new ConcurrentDictionary<global::System.Type, List<Enum>>();

        readonly string _name;
        readonly int _ordinal;

        protected Enum(string name, int ordinal)
        {
            _name = name; _ordinal = ordinal;
            var type = GetType();
            while (type.BaseType != typeof(Enum)) type = type.BaseType;
            var list = constants.GetOrAdd(type, t => new List<Enum>());
            lock (list) list.Add(this);
        }

        public override string toString() => _name;
        public sealed override bool equals(object other) => ReferenceEquals(this, other);
        public sealed override int hashCode() => base.hashCode();
        /// <summary>
        /// Any two enums compare by ordinal, while Java throws ClassCastException across enum
        /// types.
        /// </summary>
        public int compareTo(object o) => _ordinal - ((Enum)o)._ordinal;
        int global::System.IComparable.CompareTo(object o) => compareTo(o);

        public static Enum valueOf(Class enumType, string name)
        {
            if (name == null) throw new NullPointerException("Name is null");
            RuntimeHelpers.RunClassConstructor(enumType.type.TypeHandle);
            if (constants.TryGetValue(enumType.type, out var list))
                lock (list) foreach (var e in list) if (e._name == name) return e;
            throw new IllegalArgumentException("No enum constant " + enumType.getName().Replace('$', '.') + "." + name);
        }
    }
}
