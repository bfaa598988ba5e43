/*
 * Holds a named list of VariableValue entries, each tied to an agent and an instance number, and
 * lets callers add, look up and remove them. Every method that reads or changes the list first
 * takes the monitor of the list object itself, so one caller's change is never seen half done by
 * another. Lookups find an entry by its agent-and-instance pair, except
 * removeValue(VariableValue), which finds it by the element's equals.
 */
using System;
using System.Threading;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.lang.reflect;
using java.util;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.transition {
    public class Variable : java.lang.Object {
        protected internal string identifier;

        /// <summary>
        /// The list of entries is also the lock object. It is assigned only in the constructor,
        /// which keeps every method locking the same instance.
        /// </summary>
        protected internal List values;

        public virtual string getIdentifier() {
            return this.identifier;
        }

        /// <summary>
        /// No duplicate check is made, so two entries for one agent and instance can both be added.
        /// The lookups below then act on the first of them.
        /// </summary>
        public virtual void addValue(VariableValue value) {
            List list;
            global::System.Threading.Monitor.Enter(list = this.values);
            try {
                this.values.add(value);
            } finally {
                global::System.Threading.Monitor.Exit(list);
            }
        }

        /// <summary>
        /// List.remove drops the first element equal to the argument. VariableValue keeps Object's
        /// equals, so only that same object is removed, not another entry with the same agent and
        /// instance.
        /// </summary>
        public virtual void removeValue(VariableValue value) {
            List list;
            global::System.Threading.Monitor.Enter(list = this.values);
            try {
                this.values.remove(value);
            } finally {
                global::System.Threading.Monitor.Exit(list);
            }
        }

        public Variable(string identifier) {
            this.identifier = identifier;
            this.values = new ArrayList();
        }

        /// <summary>
        /// Removes and returns only the first entry whose instance and agent both match, and
        /// returns null when nothing matches. It deletes through the iterator's remove so the list
        /// is not changed behind the loop.
        /// </summary>
        public virtual VariableValue removeValue(long instance, string agentName) {
            List list;
            global::System.Threading.Monitor.Enter(list = this.values);
            try {
                Iterator iterator = this.values.iterator();
                while (iterator.hasNext()) {
                    VariableValue variableValue = (VariableValue)iterator.next();
                    if (variableValue.getInstance() == instance && java.lang.String.instancehelper_equals(variableValue.getAgent(), agentName)) {
                        iterator.remove();
                        return variableValue;
                    }
                }
            } finally {
                global::System.Threading.Monitor.Exit(list);
            }
            return null;
        }

        /// <summary>
        /// Returns an iterator over the list itself, not a copy. The lock covers only the creation
        /// of the iterator.
        /// </summary>
        public virtual Iterator getValues() {
            List list;
            global::System.Threading.Monitor.Enter(list = this.values);
            try {
                return this.values.iterator();
            } finally {
                global::System.Threading.Monitor.Exit(list);
            }
        }

        /// <summary>
        /// While holding the lock, copies the entries whose agent matches into a new list. The
        /// returned iterator is therefore not affected by later adds or removes, and it is empty,
        /// not null, when nothing matches.
        /// </summary>
        public virtual Iterator getValues(string agent) {
            ArrayList arrayList = new ArrayList();
            List list;
            global::System.Threading.Monitor.Enter(list = this.values);
            try {
                Iterator iterator = this.values.iterator();
                while (iterator.hasNext()) {
                    VariableValue variableValue = (VariableValue)iterator.next();
                    if (java.lang.String.instancehelper_equals(variableValue.getAgent(), agent))
                        ((List)arrayList).add(variableValue);
                }
            } finally {
                global::System.Threading.Monitor.Exit(list);
            }
            return ((List)arrayList).iterator();
        }

        /// <summary>
        /// Uses the same agent-and-instance match as removeValue but leaves the entry in place, and
        /// returns null when none is found.
        /// </summary>
        public virtual VariableValue getValue(long instance, string agent) {
            List list;
            global::System.Threading.Monitor.Enter(list = this.values);
            try {
                Iterator iterator = this.values.iterator();
                while (iterator.hasNext()) {
                    VariableValue variableValue = (VariableValue)iterator.next();
                    if (java.lang.String.instancehelper_equals(variableValue.getAgent(), agent) && variableValue.getInstance() == instance)
                        return variableValue;
                }
            } finally {
                global::System.Threading.Monitor.Exit(list);
            }
            return null;
        }

        public override string toString() {
            string str = new java.lang.StringBuilder().append(this.identifier).append(" = ").toString();
            List list;
            global::System.Threading.Monitor.Enter(list = this.values);
            try {
                str = new java.lang.StringBuilder().append(str).append(java.lang.Object.instancehelper_toString(this.values)).toString();
            } finally {
                global::System.Threading.Monitor.Exit(list);
            }
            return str;
        }
    }
}
