/*
 * Holds one agent's value for one instance as a table that maps pattern WayAttributes to way
 * WayAttributes. The constructor keeps the table it is given without copying it, so the caller and
 * this object share any later changes. The set getters, by contrast, return fresh HashSet copies,
 * so changing those sets leaves the table untouched.
 */
using System;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.lang.reflect;
using java.util;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.transition {
    public class VariableValue : java.lang.Object, global::java.lang.Cloneable.__Interface {
        protected internal long instance;

        protected internal string agent;

        protected internal java.util.Hashtable ways;

        public VariableValue(long instance, string agent, java.util.Hashtable ways) {
            this.instance = instance;
            this.agent = agent;
            this.ways = ways;
        }

        public virtual long getInstance() {
            return this.instance;
        }

        public virtual string getAgent() {
            return this.agent;
        }

        public virtual Set getWays() {
            return new HashSet(this.ways.values());
        }

        public virtual Set getPatterns() {
            return new HashSet(this.ways.keySet());
        }

        public virtual WayAttribute getWay(WayAttribute pattern) {
            return (WayAttribute)this.ways.get(pattern);
        }

        /// <summary>
        /// Returns the way previously stored for the pattern, or null if there was none. Hashtable
        /// throws NullPointerException for a null pattern or a null way.
        /// </summary>
        public virtual WayAttribute setWay(WayAttribute pattern, WayAttribute way) {
            return (WayAttribute)this.ways.put(pattern, way);
        }

        public virtual bool hasPatterns() {
            return !this.ways.isEmpty();
        }

        public virtual void clearWays() {
            this.ways.clear();
        }

        public override string toString() {
            return new java.lang.StringBuilder().append("{").append(this.agent).append("@").append(this.instance).append("://with=").append(this.ways).append("}").toString();
        }
    }
}
