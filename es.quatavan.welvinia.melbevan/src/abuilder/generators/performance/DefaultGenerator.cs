/*
 * Base for code generators. A caller passes a listener to generate(listener), which stores it,
 * runs the subclass's canGenerate check and, only if that passes, its generate step. Messages are
 * looked up by key in a bundle built from the concrete subclass's own runtime class. The inform,
 * warning and error helpers forward the looked-up text to the stored listener and do nothing when
 * none is set. Subclasses implement the two abstract steps and call the helpers to report progress
 * and problems.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance {
    using System;
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;
    using ikvm.@internal;
    using ikvm.lang;
    
    
    [Implements(new string[] {
            "es.quatavan.welvinia.melbevan.abuilder.generators.performance.Generator"})]
    public abstract class DefaultGenerator : java.lang.Object, Generator {
        
        // Message bundle created in the constructor from the runtime class, so each concrete
        // subclass resolves keys against its own bundle rather than this base class's.
        protected internal es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle properties;
        
        // Set by generate(listener) and kept afterwards. Until then it is null, which makes every
        // reporting helper a no-op.
        protected internal GeneratorListener listener;
        
        // Validation step whose result decides whether generate() runs at all.
        protected internal abstract bool canGenerate();
        
        protected internal abstract bool generate();
        
        [LineNumberTable(108)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool equals(object @object) {
            // True when the argument is an instance of this object's runtime class, subclasses
            // included; null gives false. Two generators of the same class are equal whatever
            // their fields hold, so subclasses with state add their own comparisons on top.
            return java.lang.Object.instancehelper_getClass(this).isInstance(@object);
        }
        
        [LineNumberTable(new byte[] {
                    77, 103})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool generate(GeneratorListener listener) {
            // The listener is stored first so that errors reported inside canGenerate already
            // reach it.
            this.listener = listener;
            // Short-circuit: when canGenerate returns false, generate() is never called and false
            // is returned.
            return this.canGenerate() && this.generate();
        }
        
        [LineNumberTable(new byte[] {
                    35, 168, 118, 135})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DefaultGenerator() {
            this.properties = new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(java.lang.Object.instancehelper_getClass(this));
            this.listener = null;
        }
        
        [LineNumberTable(new byte[] {
                    109, 104, 184})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void inform(string key) {
            // Reports the text stored under key. With no listener the call is silently dropped.
            if (this.listener != null) {
                this.listener.inform(this, this.properties.getValue(key));
            }
        }
        
        [LineNumberTable(new byte[] {
                    160, 64, 104, 191, 14})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void inform(string key, string msg) {
            if (this.listener != null) {
                // The bundle text and msg are joined with no separator, so the bundle value must
                // carry its own spacing: a value 'Missing task: ' plus 'Foo' gives 'Missing task:
                // Foo'.
                this.listener.inform(this, new java.lang.StringBuilder().append(this.properties.getValue(key)).append(msg).toString());
            }
        }
        
        [LineNumberTable(new byte[] {
                    160, 82, 104, 184})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void warning(string key) {
            if (this.listener != null) {
                this.listener.warning(this, this.properties.getValue(key));
            }
        }
        
        [LineNumberTable(new byte[] {
                    160, 101, 104, 191, 14})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void warning(string key, string msg) {
            if (this.listener != null) {
                this.listener.warning(this, new java.lang.StringBuilder().append(this.properties.getValue(key)).append(msg).toString());
            }
        }
        
        [LineNumberTable(new byte[] {
                    160, 120, 104, 185})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void warning(string key, global::System.Exception throwable) {
            if (this.listener != null) {
                // Passes the exception through unchanged alongside the looked-up text.
                this.listener.warning(this, this.properties.getValue(key), throwable);
            }
        }
        
        [LineNumberTable(new byte[] {
                    160, 140, 104, 191, 15})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void warning(string key, string msg, global::System.Exception throwable) {
            if (this.listener != null) {
                this.listener.warning(this, new java.lang.StringBuilder().append(this.properties.getValue(key)).append(msg).toString(), throwable);
            }
        }
        
        [LineNumberTable(new byte[] {
                    160, 158, 104, 184})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void error(string key) {
            if (this.listener != null) {
                // The error helpers mirror the warning ones, with the same lookup, concatenation
                // and null-listener check; only the listener callback differs.
                this.listener.error(this, this.properties.getValue(key));
            }
        }
        
        [LineNumberTable(new byte[] {
                    160, 176, 104, 191, 14})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void error(string key, string msg) {
            if (this.listener != null) {
                this.listener.error(this, new java.lang.StringBuilder().append(this.properties.getValue(key)).append(msg).toString());
            }
        }
        
        [LineNumberTable(new byte[] {
                    160, 195, 104, 185})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void error(string key, global::System.Exception throwable) {
            if (this.listener != null) {
                this.listener.error(this, this.properties.getValue(key), throwable);
            }
        }
        
        [LineNumberTable(new byte[] {
                    160, 215, 104, 191, 15})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void error(string key, string msg, global::System.Exception throwable) {
            if (this.listener != null) {
                this.listener.error(this, new java.lang.StringBuilder().append(this.properties.getValue(key)).append(msg).toString(), throwable);
            }
        }
    }
}
