// Stand-in for the Apache Velocity types 002 names (Context, VelocityContext, RuntimeInstance): a context that keeps its values and a runtime that keeps its properties; no template engine.
using G = System.Collections.Generic;

namespace org.apache.velocity.context
{
    public interface Context
    {
        object put(string key, object value);
        object get(string key);
        bool containsKey(object key);
        object[] getKeys();
        object remove(object key);
    }
}

namespace org.apache.velocity
{
    public class VelocityContext : java.lang.Object, context.Context
    {
        private readonly G.Dictionary<string, object> values = new G.Dictionary<string, object>();
        public VelocityContext() { }
        public virtual object put(string key, object value) { values.TryGetValue(key, out var old); values[key] = value; return old; }
        public virtual object get(string key) => key != null && values.TryGetValue(key, out var v) ? v : null;
        public virtual bool containsKey(object key) => key is string k && values.ContainsKey(k);
        public virtual object[] getKeys() => System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Cast<object>(values.Keys));
        public virtual object remove(object key) { if (!(key is string k) || !values.TryGetValue(k, out var v)) return null; values.Remove(k); return v; }
    }
}

namespace org.apache.velocity.runtime
{
    public class RuntimeInstance : java.lang.Object
    {
        private readonly G.Dictionary<string, object> properties = new G.Dictionary<string, object>();
        private bool initialized;
        public RuntimeInstance() { }
        public virtual void setProperty(string key, object value) { properties[key] = value; }
        public virtual object getProperty(string key) => properties.TryGetValue(key, out var v) ? v : null;
        public virtual void init() { initialized = true; }
        public virtual bool isInitialized() => initialized;
    }
}
