// Stand-in for ikvm.internal (IKVM runtime), written for 002's calls: ClassLiteral<T>, CallerID and the
// Serialization bridge that copies a Java object's fields to and from .NET serialization.
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace ikvm.@internal
{
    public static class ClassLiteral<T>
    {
        public static java.lang.Class Value => java.lang.Class.of(typeof(T));
    }

    public abstract class CallerID
    {
        protected CallerID() { }

        /// <summary>
        /// The handle is ignored here: every call returns a new caller ID that records no type,
        /// whereas IKVM's CallerID.create builds one tied to the type of that handle.
        /// </summary>
        public static CallerID create(RuntimeTypeHandle handle) => new TypeCallerID();

        sealed class TypeCallerID : CallerID { }
    }

    public static class Serialization
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static System.Collections.Generic.IEnumerable<FieldInfo> fields(Type t)
        {
            for (; t != null && t != typeof(object) && t != typeof(java.lang.Object); t = t.BaseType)
                foreach (var f in t.GetFields(Fields))
                    if (!f.IsNotSerialized && !f.IsLiteral) yield return f;
        }

        static string key(FieldInfo f) => f.DeclaringType.FullName + "::" + f.Name;

        public static void writeObject(object obj, SerializationInfo info)
        {
            foreach (var f in fields(obj.GetType())) info.AddValue(key(f), f.GetValue(obj), f.FieldType);
        }

        public static void readObject(object obj, SerializationInfo info)
        {
            foreach (var f in fields(obj.GetType()))
            {
                try { f.SetValue(obj, info.GetValue(key(f), f.FieldType)); }
                catch (SerializationException) { }
            }
        }
    }
}
