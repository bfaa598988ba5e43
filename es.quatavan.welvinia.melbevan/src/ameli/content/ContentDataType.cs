using System;
using java.lang;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.ameli.content {
	/// <summary>
	/// <para>This class implements the interface of <see cref="es.quatavan.welvinia.melbevan.common.model.DataTypeInstance" /> as a content of the AMELI
	/// system.</para>
	/// </summary>
	/// <seealso cref="es.quatavan.welvinia.melbevan.common.model.DataTypeInstance" />
	[Obsolete]
	[IKVM.Attributes.ImplementsAttribute(new string[] {
			"es.quatavan.welvinia.melbevan.common.model.DataTypeInstance"
	}
	)]
	[java.lang.DeprecatedAttribute]
	public class ContentDataType : es.quatavan.welvinia.melbevan.common.model.impl.DataTypeInstanceImpl, es.quatavan.welvinia.melbevan.common.model.DataTypeInstance, es.quatavan.welvinia.melbevan.common.model.Named, java.lang.Comparable {
		//
		// Methods
		//
		/// <summary>
		/// <para>Determines if a key is valid: it must not be <code>null</code> and
		/// must contain neither blanks nor dots.</para>
		/// </summary>
		/// <param name="key"> the key to check. </param>
		/// <returns> <code>true</code> if the key is valid, or <code>false</code> in other case. </returns>
		[LineNumberTable(263)]
		public virtual bool isValidKey(string key) {
			// A key is valid only if it is non-null and contains no space or dot. For example,
			// "price" passes, while "unit price" and "a.b" are both rejected.
			return key != null && key.IndexOf(' ') == -1 && key.IndexOf('.') == -1;
		}

		/// <summary>
		/// <para> Determines if there is a key in this data type. This method is synchronized
		/// on the list of elements.</para>
		/// </summary>
		/// <param name="key"> the destination key. </param>
		/// <returns> <code>true</code> if the key is in this data type, or <code>false</code> in other case. </returns>
		[LineNumberTable(new byte[] { 160, 164, 145, 194, 141, 108, 147, 114,
				142, 255, 4, 59, 244, 74, 181
		}
		)]
		public virtual bool isKey(string key) {
			// This returns false without scanning when there is no element list or the key is
			// invalid. An invalid key therefore never counts as present, even if such a name was
			// stored some other way.
			if(elements == null || !isValidKey(key)) {
				return false;
			}
			// The lock keeps size() and each get() consistent with anything else that locks the
			// same list while it changes.
			lock(elements) {
				int count = elements.size();
				for(int index = 0; index < count; index++) {
					es.quatavan.welvinia.melbevan.common.model.impl.DataTypeInstanceImpl.ElementInstance element =
							(es.quatavan.welvinia.melbevan.common.model.impl.DataTypeInstanceImpl.ElementInstance)elements.@get(index);
					if(key.Equals(element.getName())) {
						return true;
					}
				}
			}
			return false;
		}

		//
		// Constructors
		//
		/// <summary>
		/// <para>Constructs a content data type, with no constructor.</para>
		/// </summary>
		[LineNumberTable(new byte[] {
				21, 134
		}
		)]
		public ContentDataType() : base() {
		}

		/// <summary>
		/// <para>
		/// Constructs a instantiated data type, with the specified parent
		/// constructor.</para>
		/// </summary>
		/// <param name="constructor"> the data type constructor for the instances. </param>
		[LineNumberTable(new byte[] {
				33, 135
		}
		)]
		public ContentDataType(string constructor) : base(constructor) {
		}

		/// <summary>
		/// <para>Constructs a data type
		/// instance, using the constructor and elements of another instance
		/// data type.
		/// This constructor is usefull for clone and assert issues with the instance data
		/// types.</para>
		/// </summary>
		/// <param name="dataType"> the instance date type. </param>
		[LineNumberTable(new byte[] {
				45, 135
		}
		)]
		public ContentDataType(es.quatavan.welvinia.melbevan.ameli.content.ContentDataType dataType) : base(dataType) {
		}

		/// <summary>
		/// <para>Returns the number of elements in this data type instance.</para>
		/// </summary>
		/// <returns> the element count.</returns>
		[LineNumberTable(new byte[] {
				58, 104, 162
		}
		)]
		public virtual int getElementCount() {
			if(elements == null) {
				return 0;
			}
			return elements.size();
		}

		/// <summary>
		/// <para>Returns the key of a element in the index.</para>
		/// </summary>
		/// <param name="index"> the element index. </param>
		[LineNumberTable(new byte[] {
				79, 154, 217
		}
		)]
		public virtual string getElementKey(int index) {
			// An index outside 0..size-1, or a missing list, gives null. Callers cannot tell this
			// apart from an element whose name is null.
			if(elements != null && index >= 0 && index < elements.size()) {
				return ((es.quatavan.welvinia.melbevan.common.model.impl.DataTypeInstanceImpl.ElementInstance)elements.@get(index))
						.getName();
			}
			return null;
		}

		/// <summary>
		/// <para>Returns the value of a element in the index.</para>
		/// </summary>
		/// <param name="index"> the element index. </param>
		[LineNumberTable(new byte[]{102,154,217}
		)]
		public virtual object getElementValue(int index) {
			// An out-of-range index gives null, which is the same result as an element whose
			// stored value is null.
			if(elements != null && index >= 0 && index < elements.size()) {
				return ((es.quatavan.welvinia.melbevan.common.model.impl.DataTypeInstanceImpl.ElementInstance)elements.@get(index))
						.getValue();
			}
			return null;
		}

		/// <summary>
		/// <para>Returns the index of a element in the instance data type.
		/// This method is synchronized on the list of elements.</para>
		/// </summary>
		/// <param name="key"> the element key. </param>
		[LineNumberTable(new byte[] {
				124, 151, 109, 108, 147, 114,
				142, 255, 4, 59, 244, 74, 245, 69
		}
		)]
		public virtual int getElementIndex(string key) {
			// The result is -1 when the key is invalid, when there is no element list, or when no
			// element has that name.
			if(isValidKey(key) && elements != null) {
				lock(elements) {
					int count = elements.size();
					for(int index = 0; index < count; index++) {
						es.quatavan.welvinia.melbevan.common.model.impl.DataTypeInstanceImpl.ElementInstance element =
								(es.quatavan.welvinia.melbevan.common.model.impl.DataTypeInstanceImpl.ElementInstance)elements.@get(index);
						if(key.Equals(element.getName())) {
							return index;
						}
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// <para>Adds an element to this data type.</para>
		/// </summary>
		/// <param name="key"> <code>key</code> element key </param>
		/// <param name="value"> <code>value</code> element value </param>
		[LineNumberTable(new byte[] {
				160, 96, 146, 162, 104
		}
		)]
		public virtual bool addElement(string key, object value) {
			// Duplicates are rejected, so setElementValue here only ever adds a new key and never
			// overwrites an existing one.
			if(!isValidKey(key) || isKey(key)) {
				return false;
			}
			setElementValue(key, value);
			return true;
		}

		/// <summary>
		/// <para>Change the key identifier for a element.</para>
		/// <para><code>hereA:DataType(key &lt;- hereB:DataType(newKey)) </code></para>
		/// </summary>
		/// <param name="key"> internal element key </param>
		/// <param name="newKey"> internal element new key </param>
		[LineNumberTable(new byte[] {
				160, 123, 146, 194, 104, 104
		}
		)]
		public virtual bool changeElementKey(string key, string newKey) {
			// This fails if the old key is missing or the new key is already taken, so two
			// elements never end up with the same name.
			if(!isValidKey(newKey) || isKey(newKey) || !isKey(key)) {
				return false;
			}
			// The element is removed first and its value is then stored under the new key, which
			// moves the value rather than copying it.
			object value = removeElement(key);
			setElementValue(newKey, value);
			return true;
		}

		/// <summary>
		/// <para>Add all values of the specified data type.</para>
		/// </summary>
		/// <param name="dataType"> the data type to add. </param>
		[LineNumberTable(new byte[] {
				160, 203, 163, 103, 131, 99, 134, 106, 234, 61, 230, 71, 194, 194
		}
		)]
		public virtual bool addAllElements(es.quatavan.welvinia.melbevan.common.model.DataTypeInstance dataType) {
			// Unlike addElement, this goes through setElementValue for every key, so existing keys
			// are overwritten rather than rejected. A null source or a null key array returns
			// false. An empty key array returns true and changes nothing.
			if(dataType != null) {
				string[] keys = dataType.getElementKeys();
				if(keys != null) {
					int count = keys.Length;
					int i = 0;
					while(i < count) {
						object value = dataType.getElementValue(keys[i]);
						setElementValue(keys[i], value);
						i++;
					}
					return true;
				}
				return false;
			}
			return false;
		}

		// This exposes the Java compareTo to .NET callers through IComparable, so both sides sort
		// the same way.
		[HideFromJava]
		int System.IComparable.CompareTo(object obj) {
			return compareTo(obj);
		}
	}

	/// <summary>
	/// <para>This class implements the interface of <see cref="es.quatavan.welvinia.melbevan.common.model.FunctionInstance"/> as a content of the AMELI
	/// system.</para>
	/// </summary>
	/// <seealso cref="es.quatavan.welvinia.melbevan.common.model.FunctionInstance"/>
	[IKVM.Attributes.ImplementsAttribute(new string[] {
			"es.quatavan.welvinia.melbevan.common.model.FunctionInstance"
	}
	)]
	[Obsolete]
	[java.lang.DeprecatedAttribute]
	public class ContentFunction : es.quatavan.welvinia.melbevan.common.model.impl.FunctionInstanceImpl, es.quatavan.welvinia.melbevan.common.model.FunctionInstance, es.quatavan.welvinia.melbevan.common.model.Named, java.lang.Comparable {
		//
		// Constructors
		//
		/// <summary>
		/// <para>
		/// Constructs a content function instance, with no information.
		/// <code>name</code> and demanding on other constructor patterns.
		/// </para>
		/// </summary>
		[LineNumberTable(new byte[]{19,134}
		)]
		public ContentFunction() : base() {
		}

		/// <summary>
		/// <para>Constructs a content function instance, with the specified function <code>name</code>.
		/// This constructor doesn't add the arguments set.</para>
		/// </summary>
		/// <param name="name"> the function name. </param>
		[LineNumberTable(new byte[]{32,135}
		)]
		public ContentFunction(string name) : base(name) {
		}

		/// <summary>
		/// <para>Constructs a content function instance, with the
		/// specified function identifier and array of argumentss.</para>
		/// </summary>
		/// <param name="name"> the function name. </param>
		/// <param name="args"> the function arguments definition. </param>
		[LineNumberTable(new byte[] {
				46, 137, 99, 177
		}
		)]
		public ContentFunction(string name, object[] args) : base(name) {
			if(args != null) {
				setArgumentsList(new java.util.ArrayList(java.util.Arrays.asList(args)));
			}
		}

		/// <summary>
		/// <para>Returns the number of arguments definitions in this function.</para>
		/// </summary>
		/// <returns> the number of arguments. </returns>
		[LineNumberTable(new byte[] {
				66, 104, 206
		}
		)]
		public virtual int getArgumentCount() {
			if(arguments != null) {
				return arguments.size();
			}
			return 0;
		}

		/// <summary>
		/// <para>Clear all arguments in this function.</para>
		/// </summary>
		[LineNumberTable(new byte[] {
				81, 136, 171
		}
		)]
		public virtual void clearAllArguments() {
			if(arguments != null) {
				arguments.clear();
			}
		}

		[HideFromJava]
		int System.IComparable.CompareTo(object obj) {
			return compareTo(obj);
		}
	}
}
