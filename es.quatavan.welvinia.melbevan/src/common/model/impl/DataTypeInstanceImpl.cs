/*
 * Holds a named data-type instance as an ordered list of key/value entries kept in a synchronized
 * list. Lookups, updates and removals each scan that list under its lock. They match keys by
 * reference or by string equality, so a null key matches an entry whose name is null. Setting an
 * existing key overwrites its value in place, which keeps insertion order and one entry per key.
 * Equality and hashing ignore entry order: equals compares sorted key sets and then values key by
 * key, and hashCode hashes a sorted copy of the list.
 */
using System;
using IKVM.Attributes;
using StringBuffer = java.lang.StringBuffer;
using Object = java.lang.Object;
using Collections = java.util.Collections;
using ArrayList = java.util.ArrayList;
using Arrays = java.util.Arrays;

namespace es.quatavan.welvinia.melbevan.common.model.impl{
	[Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.DataTypeInstance"})]
	public class DataTypeInstanceImpl:DefaultNamed, es.quatavan.welvinia.melbevan.common.model.DataTypeInstance, System.IComparable {
		
		// Ordered key/value entries; setElementValue never appends a second entry for a key it
		// already holds.
		[Signature("Ljava/util/List<Les/quatavan/welvinia/melbevan/common/model/impl/DataTypeInstanceImpl$ElementInstance;>;")]
		protected internal java.util.List elements;
		
		
		// One key/value entry: the key is the name held by the base class and the value is stored
		// by reference.
		public class ElementInstance:DefaultNamed {
			internal DataTypeInstanceImpl enclosingInstance;
			
			protected internal object value;
			[LineNumberTable(new byte[] {161, 38, 135, 105, 135})]
			public ElementInstance(DataTypeInstanceImpl enclosingInstance, String key, object value):base(key) {
				this.enclosingInstance = enclosingInstance;
				this.value = value;
			}
			
			public virtual object getValue() {
				return value;
			}
			
			[LineNumberTable(new byte[] {161, 60, 138, 101, 104, 174})]
			public override int hashCode() {
				// The name hash is multiplied by 31 twice and the value hash is added. For a name
				// hash of 2 and a value hash of 5 that gives 2*31*31+5 = 1927, and a null value
				// adds nothing.
				int result = 31 * base.hashCode();
				result *= 31;
				if (value != null) {
					result += Object.instancehelper_hashCode(value);
				}
				return result;
			}
		}
		

		[LineNumberTable(new byte[] {42, 105, 177})]
		public DataTypeInstanceImpl(String name):base(name) {
			// Synchronized list so single calls are atomic; multi-step scans still lock on the
			// list itself, which is the monitor the synchronized wrapper uses.
			elements = Collections.synchronizedList(new ArrayList(0));
		}
		
		[LineNumberTable(new byte[] {160, 128, 141, 108, 147, 114, 186, 103, 252, 57, 244, 76, 181, 148})]
		public virtual void  setElementValue(String key, object value) {
			// Holding the list's monitor makes the scan and the possible append a single step, so
			// two callers setting the same new key cannot both append it.
			lock(elements) {
				int size = elements.size();
				for (int i = 0; i < size; i++) {
					ElementInstance element = (ElementInstance)elements.get(i);
					if (key == element.getName() || (key != null && java.lang.String.instancehelper_equals(key, element.getName()))) {
						element.value = value;
						return ;
					}
				}
				// No match was found, so the entry is appended and new keys keep insertion order;
				// setting a=1, b=2, then a=3 leaves [a=3, b=2].
				elements.add(new ElementInstance(this, key, value));
			}
		}
		
		[LineNumberTable(new byte[] {160, 66, 98, 141, 108, 103, 134, 115, 234, 61, 230, 71, 143})]
		public virtual String[] getElementKeys() {
			lock(elements) {
				int size = elements.size();
				// Keys come back in insertion order in a new array, so equals can sort it without
				// reordering the list.
				String[] keys = new String[size];
				for (int i = 0; i < size; i++) {
					ElementInstance element = (ElementInstance)elements.get(i);
					keys[i] = element.getName();
				}
				return keys;
			}
		}
		
		// Returns null both when the key is absent and when its stored value is null.
		[LineNumberTable(new byte[] {101, 141, 108, 147, 114, 186, 255, 9, 58, 244, 75, 181})]
		public virtual object getElementValue(String key) {
			lock(elements) {
				int size = elements.size();
				for (int i = 0; i < size; i++) {
					ElementInstance element = (ElementInstance)elements.get(i);
					if (key == element.getName() || (key != null && java.lang.String.instancehelper_equals(key, element.getName()))) {
						return element.value;
					}
				}
			}
			return null;
		}
		
		// Delegates with a null name and starts with no entries.
		[LineNumberTable(new byte[] {30, 140})]
		public DataTypeInstanceImpl():this((String)null) {
		}
		
		// Copies each key and value of another instance through setElementValue. The values are
		// shared references, not cloned, and a null source leaves this instance with no entries.
		[LineNumberTable(new byte[] {56, 137, 177, 131, 103, 99, 134, 107, 235, 61, 230, 72})]
		public DataTypeInstanceImpl(es.quatavan.welvinia.melbevan.common.model.DataTypeInstance instance):base(instance) {
			elements = Collections.synchronizedList(new ArrayList(0));
			if (instance != null) {
				String[] keys = instance.getElementKeys();
				int count = keys.Length;
				int i = 0;
				while (i < count) {
					object value = instance.getElementValue(keys[i]);
					setElementValue(keys[i], value);
					i++;
				}
			}
		}
		
		[HideFromJava]
		[LineNumberTable(137)]
		public sealed override String getName() {
			return base.getName();
		}
		
		// Removes the first entry with a matching key and returns its value; null means either
		// that the key was absent or that it held a null value.
		[LineNumberTable(new byte[] {160, 95, 141, 108, 147, 114, 186, 109, 255, 9, 57, 244, 76, 181})]
		public virtual object removeElement(String key) {
			lock(elements) {
				int size = elements.size();
				for (int i = 0; i < size; i++) {
					ElementInstance element = (ElementInstance)elements.get(i);
					if (key == element.getName() || (key != null && java.lang.String.instancehelper_equals(key, element.getName()))) {
						// Returning right after the removal keeps the loop from going on with a
						// size and index that no longer fit the list.
						elements.remove(i);
						return element.value;
					}
				}
			}
			return null;
		}
		
		[LineNumberTable(new byte[] {160, 162, 119, 103, 103, 103, 102, 102, 137, 194, 135, 107, 107, 181, 226, 57, 230, 76, 194})]
		public override bool equals(object @object) {
			// Both the base comparison and the entry match must hold; the other object only has to
			// implement the interface, not be this class.
			if (@object is es.quatavan.welvinia.melbevan.common.model.DataTypeInstance && base.equals(@object)) {
				es.quatavan.welvinia.melbevan.common.model.DataTypeInstance other = (es.quatavan.welvinia.melbevan.common.model.DataTypeInstance) @object;
				String[] otherKeys = other.getElementKeys();
				String[] thisKeys = getElementKeys();
				// Sorting makes the key comparison independent of order, so keys {a,b} and {b,a}
				// compare equal.
				java.util.Arrays.sort(otherKeys);
				java.util.Arrays.sort(thisKeys);
				if (!java.util.Arrays.equals(thisKeys, otherKeys)) {
					return false;
				}
				// The key sets already match, so walking the other side's keys visits every key of
				// both.
				int i = 0;
                int count = otherKeys.Length;
				while (i < count)
				{
					object thisKey = getElementValue(otherKeys[i]);
					object otherKey = other.getElementValue(otherKeys[i]);
					// Reference-equal values, including both null, match; a null value on this
					// side against a non-null one does not.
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
		
		// Multiplies the base hash by 31 and adds the hash of a sorted copy of the list, so two
		// instances holding the same entries in different orders hash alike.
		[LineNumberTable(new byte[] {160, 207, 135, 101, 136, 140, 102, 169})]
		public override int hashCode() {
			int result = base.hashCode();
			result *= 31;
			if (elements != null) {
				// Sorting a copy leaves the stored insertion order untouched.
				ArrayList l = new ArrayList(elements);
                Collections.sort(l);
                result += Object.instancehelper_hashCode(l);
			}
			
			return result;
		}
		
        // A name P with entries a=1 and b=2 renders as {P:a=1, b=2}. An instance with no entries
        // renders as {P:}, and a null name is left out, giving {:...}.
        [LineNumberTable(new byte[] {160, 228, 134, 108, 104, 141, 108, 112, 141, 114, 109, 108, 141, 108, 136, 108, 115, 109, 108, 237, 58, 232, 74, 175, 140})]
		public override String toString() {
			StringBuffer sb = new StringBuffer();
			sb.append("{");
			if (name != null) {
				sb.append(name);
			}
			sb.append(":");
			lock(elements) {
				// The check runs inside the lock, so the first get cannot meet a list that was
				// emptied in between.
				if (!elements.isEmpty()) {
					ElementInstance element = (ElementInstance) elements.get(0);
					sb.append(element.getName());
					sb.append("=");
					sb.append(element.value);
					int n = elements.size();
					for (int i = 1; i < n; i++) {
						sb.append(", ");
						element = (ElementInstance) elements.get(i);
						sb.append(element.getName());
						sb.append("=");
						sb.append(element.value);
					}
				}
			}
			sb.append("}");
			return sb.toString();
		}
		
		// Lets .NET sorting use this object's Java-side compareTo.
		[HideFromJava]
		int System.IComparable.CompareTo(System.Object p0) {
			return this.compareTo(p0);
		}
	}
}
