// Stand-in for the Apache Velocity types 002 names (Context, VelocityContext, RuntimeInstance): a context that keeps its values and an empty runtime; no template engine (002's TemplateMerger merges).
using G = System.Collections.Generic;

namespace org.apache.velocity.context
{
    public interface Context
    {
        object put(string key, object value);
        object get(string key);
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
    }
}

namespace org.apache.velocity.runtime
{
    public class RuntimeInstance : java.lang.Object
    {
        public RuntimeInstance() { }
        public virtual void init() { }
    }
}
