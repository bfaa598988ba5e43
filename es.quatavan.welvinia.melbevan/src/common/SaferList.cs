using System;
using IKVM.Attributes;
using IKVM.Runtime;
using java.util;

namespace es.quatavan.welvinia.melbevan.common {
    //  Mutable, pointer-like encapsulation of object lists that offers one-way access to their content in a safe way, by allowing null objects and pointers, and preventing loops.
    public class SaferList : java.lang.Object {
        // List of Value objects used to transform the structure of the list without change the standard structure of the Java list.
        protected internal List values;

        /// <summary>
        /// The list is synchronized per call, but compound steps here also lock it explicitly.
        /// </summary>
        [LineNumberTable(36)]
        public SaferList() {
            values = Collections.synchronizedList(new ArrayList(0));
        }

        // Adds the element to the end of the list and returns its unique key; null elements are not added.
        [LineNumberTable(67)]
        public virtual string add(object element) {
            if (element == null) {
                return null;
            }
            // The constructor already generates one key; the loop below generates a fresh one
            // before its first check.
            var value = new Value(this, element);
            lock (values) {
                var unique = 0;
                // Regenerates the key until it matches no key already stored; the lock keeps the
                // check and add together.
                while (true) {
                    if (unique != 0) {
                        break;
                    }
                    unique = 1;
                    value.generateKey();
                    var size = values.size();
                    var i = 0;
                    while (true) {
                        if (i >= size) {
                            break;
                        }
                        var stored = (Value) values.get(i);
                        if (java.lang.String.instancehelper_equals(value.key, stored.key)) {
                            unique = 0;
                            break;
                        }
                        i++;
                    }
                }
                values.add(value);
            }
            return value.key;
        }

        // Removes the element corresponding to the given key and returns it.
        [LineNumberTable(123)]
        public virtual object remove(string key) {
            // Null keys match nothing; only the first entry with the key is removed, and null is
            // returned if none matches.
            if (key == null) {
                return null;
            }
            lock (values) {
                var size = values.size();
                for (var i = 0; i < size; i++) {
                    var value = (Value) values.get(i);
                    if (!java.lang.String.instancehelper_equals(key, value.key)) {
                        continue;
                    }
                    values.remove(i);
                    return value.element;
                }
            }
            return null;
        }

        // Returns the values List.
        public virtual List toList() {
            // Returns the live list itself, so callers see later changes and must lock it while
            // iterating.
            return values;
        }

        // Pair of a unique key and the encapsulated element.
        [InnerClass(null, Modifiers.Protected)]
        [SourceFile("SaferList.java")]
        public class Value : java.lang.Object {
            /// <summary>
            /// Minimum key length before the closing bracket; random numbers are appended until it
            /// is reached.
            /// </summary>
            public const int KEY_SIZE = 30;
            // Unique name of this Value object.
            public string key;
            // Encapsulated element.
            public object element;

            [LineNumberTable(new byte[] { 162, 107, 104, 159, 16, 191, 20, 159, 20, 111, 159, 10 })]
            protected internal virtual void generateKey() {
                this.key = "";
                var stringBuilder = new java.lang.StringBuilder();
                if (element != null) {
                    this.key = stringBuilder.append(this.key).append(java.lang.Object.instancehelper_toString(element)).toString();
                }
                stringBuilder = new java.lang.StringBuilder();
                this.key = stringBuilder.append(this.key).append("[").append(java.lang.System.currentTimeMillis()).toString();
                do {
                    stringBuilder = new java.lang.StringBuilder();
                    this.key = stringBuilder.append(this.key).append("").append(java.lang.Math.random()).toString();
                } while (java.lang.String.instancehelper_length(this.key) < KEY_SIZE);
                stringBuilder = new java.lang.StringBuilder();
                this.key = stringBuilder.append(this.key).append("]").toString();
            }
            [LineNumberTable(new byte[] { 160, 132, 143, 103, 135 })]
            public Value(SaferList sl) {
                // Leaves key null, so such a value matches no key in remove.
                this.key = null;
                this.element = null;
            }


            [LineNumberTable(new byte[] { 160, 145, 143, 103, 134 })]
            public Value(SaferList sl, object element) {
                this.element = element;
                generateKey();
            }
        }
    }
}
