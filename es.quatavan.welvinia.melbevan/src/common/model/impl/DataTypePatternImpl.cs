/*
 * Holds a pattern for a data type: an optional constructor string plus an ordered list of
 * key/pattern entries in a synchronized list. Each entry operation scans that list under its lock
 * and matches keys by reference or string equality. Setting an existing key therefore replaces its
 * pattern in place, while new keys are appended. Equality compares the constructor, then the
 * sorted key sets, then the pattern for each key, so entry order does not matter. The hash sums
 * the entry hashes, which also ignores order.
 */
using System;
using IKVM.Attributes;
using StringBuffer = java.lang.StringBuffer;
using Object = java.lang.Object;
using Collections = java.util.Collections;
using ArrayList = java.util.ArrayList;
using Arrays = java.util.Arrays;

namespace es.quatavan.welvinia.melbevan.common.model.impl{
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.DataTypePattern"})]
	public class DataTypePatternImpl:Object, es.quatavan.welvinia.melbevan.common.model.DataTypePattern {
		
		// Optional constructor name; null is allowed, and equals treats two nulls as matching.
		protected internal String constructor;
		
		// Ordered key/pattern entries; setElementPattern replaces the pattern on a matching key
		// instead of appending a second entry.
		protected internal java.util.List elements;
		
		
		// One key/pattern entry, whose key is the name held by the base class.
		public class ElementPattern:DefaultNamed {
			internal DataTypePatternImpl enclosingInstance;
			
			protected internal es.quatavan.welvinia.melbevan.common.model.TypePattern pattern;
			[LineNumberTable(new byte[] {161, 44, 135, 105, 135})]
			public ElementPattern(DataTypePatternImpl enclosingInstance, String key, es.quatavan.welvinia.melbevan.common.model.TypePattern pattern):base(key) {
				this.enclosingInstance = enclosingInstance;
				this.pattern = pattern;
			}
			
			[LineNumberTable(new byte[] {161, 66, 138, 101, 104, 174})]
			public override int hashCode() {
				// The name hash is multiplied by 31 twice and the pattern hash is added. A name
				// hash of 1 and a pattern hash of 4 give 961+4 = 965, and a null pattern adds
				// nothing.
				int result = 31 * base.hashCode();
				result *= 31;
				if (pattern != null) {
					result += Object.instancehelper_hashCode(pattern);
				}
				return result;
			}
		}
		
		

		[LineNumberTable(new byte[] {60, 136, 103, 145})]
		public DataTypePatternImpl(String constructor) {
			// setConstructor runs before elements is created, so an override of it sees elements
			// as null.
			setConstructor(constructor);
			elements = Collections.synchronizedList(new ArrayList(0));
		}
		
		[LineNumberTable(new byte[] {127, 98, 141, 108, 103, 134, 115, 234, 61, 230, 71, 143})]
		public virtual String[] getElementKeys() {
			lock(elements) {
				int size = elements.size();
				// Keys come back in insertion order in a fresh array, which equals can sort
				// without touching the list.
				String[] keys = new String[size];
				for (int i = 0; i < size; i++) {
					ElementPattern element = (ElementPattern)elements.get(i);
					keys[i] = element.getName();
				}
				return keys;
			}
		}
		
		// Returns null when the key is absent or when its stored pattern is null.
		[LineNumberTable(new byte[] {97, 141, 108, 147, 114, 218, 255, 9, 57, 244, 76, 181})]
		public virtual es.quatavan.welvinia.melbevan.common.model.TypePattern getElementPattern(String key) {
			lock(elements) {
				int size = elements.size();
				for (int i = 0; i < size; i++) {
					ElementPattern element = (ElementPattern)elements.get(i);
					if (key == element.getName() || (key != null && java.lang.String.instancehelper_equals(key, element.getName()))) {
						return element.pattern;
					}
				}
			}
			return null;
		}
		
		// Builds a pattern with no constructor and no entries.
		[LineNumberTable(new byte[] {50, 135})]
		public DataTypePatternImpl():this(null) {
		}
		
		public virtual void  setConstructor(String constructor) {
			this.constructor = constructor;
		}
		
		public virtual String getConstructor() {
			return constructor;
		}
		
		// Removes the first matching entry and returns its pattern, or returns null if no key
		// matched.
		[LineNumberTable(new byte[] {160, 91, 141, 108, 147, 114, 218, 109, 255, 9, 56, 244, 77, 181})]
		public virtual es.quatavan.welvinia.melbevan.common.model.TypePattern removeElement(String key) {
			lock(elements) {
				int size = elements.size();
				for (int i = 0; i < size; i++) {
					ElementPattern element = (ElementPattern)elements.get(i);
					if (key == element.getName() || (key != null && java.lang.String.instancehelper_equals(key, element.getName()))) {
						elements.remove(i);
						return element.pattern;
					}
				}
			}
			return null;
		}

		// Overwrites a matching entry in place or appends a new one, all under the list's lock, so
		// concurrent calls cannot add the same key twice.
		[LineNumberTable(new byte[] {160, 123, 141, 108, 147, 114, 218, 103, 252, 56, 244, 77, 181, 148})]
		public virtual void  setElementPattern(String key, es.quatavan.welvinia.melbevan.common.model.TypePattern pattern) {
			lock(elements) {
				int size = elements.size();
				for (int i = 0; i < size; i++) {
					ElementPattern element = (ElementPattern)elements.get(i);
					if (key == element.getName() || (key != null && java.lang.String.instancehelper_equals(key, element.getName()))) {
						element.pattern = pattern;
						return ;
					}
				}
				// New keys keep insertion order: setting a, b, then a again leaves [a, b] with a's
				// pattern replaced.
				elements.add(new ElementPattern(this, key, pattern));
			}
		}

		[LineNumberTable(new byte[] {160, 157, 139, 103, 255, 12, 71, 130, 103, 103, 102, 102, 137, 194, 135, 107, 107, 213, 226, 56, 230, 77, 194})]
		public override bool equals(object @object) {
			if (@object is es.quatavan.welvinia.melbevan.common.model.DataTypePattern) {
				es.quatavan.welvinia.melbevan.common.model.DataTypePattern other = (es.quatavan.welvinia.melbevan.common.model.DataTypePattern) @object;
				// Constructors match when both are null or when they are equal strings; a null on
				// one side against a non-null on the other fails.
				if ((constructor == null && other.getConstructor() != null) || (constructor != null && !java.lang.String.instancehelper_equals(constructor, other.getConstructor()))) {
					return false;
				}
				String[] otherKeys = other.getElementKeys();
				String[] thisKeys = getElementKeys();
				// Sorting the fresh key arrays makes key order irrelevant, so [x, y] and [y, x]
				// match.
				java.util.Arrays.sort(otherKeys);
				java.util.Arrays.sort(thisKeys);
				if (!java.util.Arrays.equals(thisKeys, otherKeys)) {
					return false;
				}
				int i = 0;
                int count = otherKeys.Length;
				while (i < count) {
					es.quatavan.welvinia.melbevan.common.model.TypePattern thisKey = getElementPattern(otherKeys[i]);
					es.quatavan.welvinia.melbevan.common.model.TypePattern otherKey = other.getElementPattern(otherKeys[i]);
					// Identical references, including two nulls, match; a null pattern here
					// against a non-null one on the other side fails.
					if (thisKey != otherKey) {
						if (thisKey == null || !Object.instancehelper_equals(thisKey, otherKey)) {
							return false;
						}
					}
					i++;
				}
				return true;
			}
			return false;
		}
		
		// Starts at 31 plus the constructor hash, multiplies by 31, then adds each entry hash.
		// With a constructor hash of 10 and entries hashing 3 and 5, the result is (31+10)*31+3+5
		// = 1279.
		[LineNumberTable(new byte[] {160, 211, 99, 104, 174, 101, 104, 174})]
		public override int hashCode() {
			int result = 31;
			if (constructor != null) {
				result += java.lang.String.instancehelper_hashCode(constructor);
			}
			result *= 31;
			if (elements != null) {
				lock(elements) {
					int size = elements.size();
					for (int i = 0; i < size; i++) {
						// Summing the entry hashes instead of chaining them with 31 keeps the
						// result independent of entry order.
						result += Object.instancehelper_hashCode(elements.get(i));
					}
				}
			}
			
			return result;
		}
		
        // With constructor C and entries a and b, this yields {C:a=..., b=...}, each pattern in
        // its own string form. No entries yields {C:}, and a null constructor leaves only the
        // colon before the entries.
        [LineNumberTable(new byte[] {160, 231, 134, 108, 104, 141, 108, 112, 141, 146, 109, 108, 173, 108, 136, 108, 115, 109, 108, 237, 58, 232, 74, 175, 172})]
		public override String toString() {
			StringBuffer sb = new StringBuffer();
			// Text form is {constructor:key=pattern, ...}; the empty-check before the lock can
			// race with a concurrent removal.
			sb.append("{");
			if (constructor != null) {
				sb.append(constructor);
			}
			sb.append(":");
			if (!elements.isEmpty()) {
				lock(elements) {
					ElementPattern element = (ElementPattern) elements.get(0);
					sb.append(element.getName());
					sb.append("=");
					sb.append(element.pattern);
					// The size is read again inside the lock, so the loop covers exactly the
					// entries present while the lock is held.
					int n = elements.size();
					for (int i = 1; i < n; i++) {
						sb.append(", ");
						element = (ElementPattern) elements.get(i);
						sb.append(element.getName());
						sb.append("=");
						sb.append(element.pattern);
					}
				}
			}
			sb.append("}");
			return sb.toString();
		}
	}
}
