/*
 * Models a named data type in a graph where a type can have several parents, holding its own named
 * elements and operations and inheriting lookups from its parents. Parent and child links are kept
 * in both directions: adding or removing a link on one type also updates the matching list on the
 * other type. Element, key and operation lookups check this type's own list first, then ask each
 * parent in list order, and each parent repeats the same search through its own parents.
 * isValidValue uses the element lookup to check a DataTypeInstance, and equals and hashCode
 * combine the description, constructor, parents, children, elements and operations.
 */
namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	public class DataTypeImpl : AbstractNamedTypeImpl, es.quatavan.welvinia.melbevan.common.model.DataType, System.IComparable
	{
		/// <summary>
		/// Name that isValidValue requires a DataTypeInstance to carry; it can differ from the
		/// type's own name.
		/// </summary>
		protected internal string constructor;

		/// <summary>
		/// Order matters here: lookups try parents in this order, equalsParents compares them
		/// pairwise by index, and toString prints them in this order.
		/// </summary>
		protected internal java.util.List parents;

		protected internal java.util.List children;

		/// <summary>
		/// DataTypeElement entries looked up by name; when two share a name, the one earlier in the
		/// list wins.
		/// </summary>
		protected internal java.util.List elements;

		protected internal string textDescription;

		protected internal java.util.List operations;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DataTypeImpl(string name, string constructor)
			: base(name)
		{
			setConstructor(constructor);
			this.textDescription = null;
			// All four lists start empty and are wrapped as synchronized lists, so single calls
			// are synchronized and the index loops below lock the wrapper while they walk it.
			this.parents = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
			this.children = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
			this.elements = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
			this.operations = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
		}

		public virtual void setConstructor(string constructor)
		{
			this.constructor = constructor;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual es.quatavan.welvinia.melbevan.common.model.DataTypeElement searchElement(string name)
		{
			// A null name returns null before the scan, so an element whose name is null can never
			// be found here.
			if (name == null)
			{
				return null;
			}
			lock (this.elements)
			{
				int size = this.elements.size();
				for (int i = 0; i < size; i++)
				{
					es.quatavan.welvinia.melbevan.common.model.DataTypeElement element = (es.quatavan.welvinia.melbevan.common.model.DataTypeElement)this.elements.get(i);
					// The walk stops at the first match, so a later element with the same name is
					// shadowed.
					if (java.lang.String.instancehelper_equals(name, element.getName()))
					{
						return element;
					}
				}
			}
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual es.quatavan.welvinia.melbevan.common.model.DataTypeElement getParentElement(string key)
		{
			lock (this.parents)
			{
				int size = this.parents.size();
				for (int i = 0; i < size; i++)
				{
					es.quatavan.welvinia.melbevan.common.model.DataType parent = (es.quatavan.welvinia.melbevan.common.model.DataType)this.parents.get(i);
					// The parent's getElement searches the parent's own elements and then that
					// parent's parents. The search is therefore depth-first: with parents [A, B]
					// that both resolve "x", A's element is returned.
					es.quatavan.welvinia.melbevan.common.model.DataTypeElement element = parent.getElement(key);
					if (element != null)
					{
						return element;
					}
				}
			}
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool removeParent(es.quatavan.welvinia.melbevan.common.model.DataType parent)
		{
			// The back link in the parent's children list is removed only when this side actually
			// held the parent, so the result reports whether anything changed.
			if (this.parents.remove(parent))
			{
				parent.getChildren().remove(this);
				return true;
			}
			return false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void removeAllParents()
		{
			if (!this.parents.isEmpty())
			{
				es.quatavan.welvinia.melbevan.common.model.DataType parent = (es.quatavan.welvinia.melbevan.common.model.DataType)this.parents.get(0);
				// Each pass removes the entry at index 0, so the list shrinks by one per recursive
				// call and the recursion depth equals the number of parents.
				this.removeParent(parent);
				this.removeAllParents();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool removeChild(es.quatavan.welvinia.melbevan.common.model.DataType child)
		{
			if (this.children.remove(child))
			{
				child.getParents().remove(this);
				return true;
			}
			return false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void removeAllChildren()
		{
			if (!this.children.isEmpty())
			{
				es.quatavan.welvinia.melbevan.common.model.DataType child = (es.quatavan.welvinia.melbevan.common.model.DataType)this.children.get(0);
				// Same pattern as removeAllParents: removing index 0 shortens the list before each
				// recursive call.
				this.removeChild(child);
				this.removeAllChildren();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual es.quatavan.welvinia.melbevan.common.model.DataTypeElement getElement(string key)
		{
			// An element defined on this type shadows any element with the same key in a parent.
			es.quatavan.welvinia.melbevan.common.model.DataTypeElement element = this.searchElement(key);
			if (element == null)
			{
				return this.getParentElement(key);
			}
			return element;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool equalsTextDescription(es.quatavan.welvinia.melbevan.common.model.DataType dataType)
		{
			if (this.textDescription == null)
			{
				// Two null descriptions count as equal; a null description never equals a non-null
				// one.
				return dataType.getTextDescription() == null;
			}
			return java.lang.String.instancehelper_equals(this.textDescription, dataType.getTextDescription());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal virtual bool equalsParents(es.quatavan.welvinia.melbevan.common.model.DataType dataType)
		{
			// Checking sizes first ensures the index loop below cannot run past the end of
			// typeParents.
			if (this.parents.size() != dataType.getParents().size())
			{
				return false;
			}
			java.util.List typeParents = new java.util.ArrayList(dataType.getParents());
			// The other type's list is copied and this list is locked, so the pairwise walk sees
			// neither list change part way through.
			lock (typeParents)
			{
				lock (this.parents)
				{
					int size = this.parents.size();
					for (int i = 0; i < size; i++)
					{
						es.quatavan.welvinia.melbevan.common.model.DataType parentDataType = (es.quatavan.welvinia.melbevan.common.model.DataType)this.parents.get(i);
						es.quatavan.welvinia.melbevan.common.model.DataType typeParentDataType = (es.quatavan.welvinia.melbevan.common.model.DataType)typeParents.get(i);
						// Parents are matched by position using compareTo, so the same parents in
						// a different order make the types unequal.
						if (parentDataType.compareTo(typeParentDataType) != 0)
						{
							return false;
						}
					}
				}
			}
			return true;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal virtual bool equalsChildren(es.quatavan.welvinia.melbevan.common.model.DataType dataType)
		{
			if (this.children.size() != dataType.getChildren().size())
			{
				return false;
			}
			// Both children lists are copied and sorted by their natural ordering, so the order in
			// which children were added does not affect equality.
			java.util.ArrayList theseChildren = new java.util.ArrayList(this.children);
			java.util.Collections.sort(theseChildren);
			java.util.ArrayList thoseChildren = new java.util.ArrayList(dataType.getChildren());
			java.util.Collections.sort(thoseChildren);
			int size = theseChildren.size();
			for (int i = 0; i < size; i++)
			{
				es.quatavan.welvinia.melbevan.common.model.DataType therChild = (es.quatavan.welvinia.melbevan.common.model.DataType)theseChildren.get(i);
				es.quatavan.welvinia.melbevan.common.model.DataType theirChild = (es.quatavan.welvinia.melbevan.common.model.DataType)thoseChildren.get(i);
				if (therChild.compareTo(theirChild) != 0)
				{
					return false;
				}
			}
			return true;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal virtual bool equalsElements(es.quatavan.welvinia.melbevan.common.model.DataType dataType)
		{
			if (this.elements.size() != dataType.getElements().size())
			{
				return false;
			}
			java.util.ArrayList theseElements = new java.util.ArrayList(this.elements);
			// removeAll takes out every entry that matches any element of the other type, and with
			// equal sizes an empty remainder means the types count as having the same elements.
			theseElements.removeAll(dataType.getElements());
			return theseElements.isEmpty();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal virtual bool equalsOperations(es.quatavan.welvinia.melbevan.common.model.DataType dataType)
		{
			if (this.operations.size() != dataType.getOperations().size())
			{
				return false;
			}
			java.util.ArrayList theseOperations = new java.util.ArrayList(this.operations);
			// Same size check and removeAll test as equalsElements, applied to operations.
			theseOperations.removeAll(dataType.getOperations());
			return theseOperations.isEmpty();
		}

		/// <summary>
		/// Leaves both the name and the constructor null.
		/// </summary>
		public DataTypeImpl()
			: this(null, null)
		{
		}

		/// <summary>
		/// Uses the type name as the constructor name as well.
		/// </summary>
		public DataTypeImpl(string name)
			: this(name, name)
		{
		}

		public virtual string getTextDescription()
		{
			return this.textDescription;
		}

		public virtual void setTextDescription(string textDescription)
		{
			this.textDescription = textDescription;
		}

		public virtual string getConstructor()
		{
			return this.constructor;
		}

		public virtual java.util.List getElements()
		{
			return this.elements;
		}

		public virtual java.util.List getOperations()
		{
			return this.operations;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual es.quatavan.welvinia.melbevan.common.model.Operation getOperation(string name)
		{
			// Own operations are searched before any parent, so an operation defined here shadows
			// one of the same name in a parent.
			if (this.operations != null && !this.operations.isEmpty())
			{
				lock (this.operations)
				{
					int size = this.operations.size();
					for (int i = 0; i < size; i++)
					{
						es.quatavan.welvinia.melbevan.common.model.Operation op = (es.quatavan.welvinia.melbevan.common.model.Operation)this.operations.get(i);
						// The reference comparison lets a null name match an operation whose name
						// is null; otherwise the names must be equal strings.
						if (op != null && (op.getName() == (object)name || (name != null && java.lang.String.instancehelper_equals(name, op.getName()))))
						{
							return op;
						}
					}
				}
			}
			if (this.parents != null && !this.parents.isEmpty())
			{
				lock (this.parents)
				{
					int size = this.parents.size();
					for (int i = 0; i < size; i++)
					{
						// The cast requires every parent to implement Operationable; if a parent
						// does not, the cast throws. The recursive getOperation search runs
						// depth-first in parent order.
						es.quatavan.welvinia.melbevan.common.model.Operationable type = (es.quatavan.welvinia.melbevan.common.model.Operationable)this.parents.get(i);
						es.quatavan.welvinia.melbevan.common.model.Operation op = type.getOperation(name);
						if (op != null)
						{
							return op;
						}
					}
				}
			}
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool isDefined(string key)
		{
			// Uses the same search order as getElement but returns only whether a match exists.
			if (this.searchElement(key) != null)
			{
				return true;
			}
			lock (this.parents)
			{
				int size = this.parents.size();
				for (int i = 0; i < size; i++)
				{
					es.quatavan.welvinia.melbevan.common.model.DataType parent = (es.quatavan.welvinia.melbevan.common.model.DataType)this.parents.get(i);
					if (parent.isDefined(key))
					{
						return true;
					}
				}
			}
			return false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string[] getKeys()
		{
			// The initial capacity covers only this type's own keys, and the list grows as parent
			// keys are appended.
			java.util.ArrayList keys = new java.util.ArrayList(this.elements.size());
			lock (this.elements)
			{
				int size = this.elements.size();
				for (int i = 0; i < size; i++)
				{
					es.quatavan.welvinia.melbevan.common.model.DataTypeElement element = (es.quatavan.welvinia.melbevan.common.model.DataTypeElement)this.elements.get(i);
					keys.add(element.getName());
				}
			}
			lock (this.parents)
			{
				int size = this.parents.size();
				for (int i = 0; i < size; i++)
				{
					es.quatavan.welvinia.melbevan.common.model.DataType parent = (es.quatavan.welvinia.melbevan.common.model.DataType)this.parents.get(i);
					// Parent keys are appended after this type's own keys and duplicates are kept.
					// Example: own [x] with a parent holding [x, y] gives [x, x, y].
					keys.addAll(java.util.Arrays.asList(parent.getKeys()));
				}
			}
			string[] k = new string[keys.size()];
			// Because the array is sized to the list, toArray fills it and returns that same
			// array.
			return (string[])keys.toArray(k);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual es.quatavan.welvinia.melbevan.common.model.DataTypeElement removeElement(string key)
		{
			// Only this type's own elements can be removed; a key that resolves only through a
			// parent returns null and nothing changes.
			es.quatavan.welvinia.melbevan.common.model.DataTypeElement element = this.searchElement(key);
			if (element == null)
			{
				return null;
			}
			this.elements.remove(element);
			return element;
		}

		public virtual java.util.List getParents()
		{
			return this.parents;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool addParent(es.quatavan.welvinia.melbevan.common.model.DataType parent)
		{
			// A null parent, or one already in the list by equals, is rejected and the method
			// returns false.
			if (parent != null && !this.parents.contains(parent))
			{
				this.parents.add(parent);
				// The containment check prevents a duplicate back link when the parent already
				// lists this type as a child.
				if (!parent.getChildren().contains(this))
				{
					parent.getChildren().add(this);
				}
				return true;
			}
			return false;
		}

		public virtual java.util.List getChildren()
		{
			return this.children;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool addChild(es.quatavan.welvinia.melbevan.common.model.DataType child)
		{
			if (child != null && !this.children.contains(child))
			{
				this.children.add(child);
				// Mirrors addParent: the child's parents list gets this type only if it is not
				// already there.
				if (!child.getParents().contains(this))
				{
					child.getParents().add(this);
				}
				return true;
			}
			return false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override object valueOf(string @string)
		{
			string msg = "This method isn't implemented yet.";
			throw new java.lang.IllegalStateException(msg);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool isValidValue(object value)
		{
			// Any value that is not a DataTypeInstance fails at the end of the method.
			if (value is es.quatavan.welvinia.melbevan.common.model.DataTypeInstance)
			{
				es.quatavan.welvinia.melbevan.common.model.DataTypeInstance dataTypeInstance = (es.quatavan.welvinia.melbevan.common.model.DataTypeInstance)value;
				// The instance name must equal the constructor name; when both are null, the check
				// passes.
				if (this.constructor == null && dataTypeInstance.getName() != null || this.constructor != null && !java.lang.String.instancehelper_equals(constructor, dataTypeInstance.getName()))
				{
					// The logger is named after the runtime class plus "." plus the constructor,
					// so debug output can be filtered per type.
					org.apache.log4j.Logger logger = org.apache.log4j.Logger.getLogger(new java.lang.StringBuilder().append(java.lang.Object.instancehelper_getClass(this)).append(".").append(this.constructor).toString());
					if (logger.isDebugEnabled())
					{
						logger.debug(new java.lang.StringBuilder().append("Different name:'").append(this.constructor).append("' != '").append(dataTypeInstance.getName()).append("'").toString());
					}
					return false;
				}
				// Only keys the instance carries are checked. Each key must resolve, directly or
				// through a parent, to an element that accepts the value. An element the type
				// defines but the instance lacks is not required.
				string[] keys = dataTypeInstance.getElementKeys();
				if (keys != null)
				{
					for (int i = 0; i < keys.Length; i++)
					{
						es.quatavan.welvinia.melbevan.common.model.DataTypeElement element = this.getElement(keys[i]);
						if (element != null)
						{
							object elementValue = dataTypeInstance.getElementValue(keys[i]);
							if (!element.isValidValue(elementValue))
							{
								org.apache.log4j.Logger logger = org.apache.log4j.Logger.getLogger(new java.lang.StringBuilder().append(java.lang.Object.instancehelper_getClass(this)).append(".").append(this.constructor).toString());
								if (logger.isDebugEnabled())
								{
									logger.debug(new java.lang.StringBuilder().append("Bad element value:'").append(keys[i]).toString());
								}
								return false;
							}
						}
						else
						{
							org.apache.log4j.Logger logger = org.apache.log4j.Logger.getLogger(new java.lang.StringBuilder().append(java.lang.Object.instancehelper_getClass(this)).append(".").append(this.constructor).toString());
							if (logger.isDebugEnabled())
							{
								logger.debug(new java.lang.StringBuilder().append("Undefined key:'").append(keys[i]).toString());
							}
							return false;
						}
					}
				}
				// An instance with a matching name and a null key array passes.
				return true;
			}
			org.apache.log4j.Logger typeLogger = org.apache.log4j.Logger.getLogger(new java.lang.StringBuilder().append(java.lang.Object.instancehelper_getClass(this)).append(".").append(this.constructor).toString());
			if (typeLogger.isDebugEnabled())
			{
				typeLogger.debug("The value is not a data type.");
			}
			return false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool equals(object @object)
		{
			// The identity check returns early and skips the list comparisons.
			if (this == @object)
			{
				return true;
			}
			// The base class's equality check must also pass before the data-type-specific fields
			// are compared.
			if (@object is es.quatavan.welvinia.melbevan.common.model.DataType && base.equals(@object))
			{
				es.quatavan.welvinia.melbevan.common.model.DataType dataType = (es.quatavan.welvinia.melbevan.common.model.DataType)@object;
				// The constructors match when they are the same reference, which covers both being
				// null, or when they are equal strings.
				return this.equalsTextDescription(dataType) && this.equalsParents(dataType) && this.equalsChildren(dataType) && this.equalsElements(dataType) && this.equalsOperations(dataType) && (this.constructor == (object)dataType.getConstructor() || (this.constructor != null && java.lang.String.instancehelper_equals(this.constructor, dataType.getConstructor())));
			}
			return false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			// Each component is mixed in by multiplying by 31 and then adding, so the hash depends
			// on the order in which the components are added.
			int hashCode = base.hashCode();
			hashCode *= 31;
			if (this.textDescription != null)
			{
				hashCode += java.lang.String.instancehelper_hashCode(this.textDescription);
			}
			hashCode *= 31;
			if (this.constructor != null)
			{
				hashCode += java.lang.String.instancehelper_hashCode(this.constructor);
			}
			lock (this.parents)
			{
				int size = this.parents.size();
				for (int i = 0; i < size; i++)
				{
					// Parents contribute only their names, in list order, which keeps the hash
					// consistent with equalsParents, where order matters.
					es.quatavan.welvinia.melbevan.common.model.Named parent = (es.quatavan.welvinia.melbevan.common.model.Named)this.parents.get(i);
					hashCode *= 31;
					if (parent.getName() != null)
					{
						hashCode += java.lang.String.instancehelper_hashCode(parent.getName());
					}
				}
			}
			java.util.ArrayList childrenCollection = new java.util.ArrayList(this.children);
			// Children are sorted before hashing, in the same way as equalsChildren, so two types
			// whose children were added in different orders hash alike.
			java.util.Collections.sort(childrenCollection);
			int childCount = childrenCollection.size();
			for (int j = 0; j < childCount; j++)
			{
				es.quatavan.welvinia.melbevan.common.model.Named child = (es.quatavan.welvinia.melbevan.common.model.Named)childrenCollection.get(j);
				hashCode *= 31;
				if (child.getName() != null)
				{
					hashCode += java.lang.String.instancehelper_hashCode(child.getName());
				}
			}
			// Elements and operations add only their counts, since equality ignores their order
			// and does not count duplicates.
			hashCode *= 31;
			hashCode += this.elements.size();
			hashCode *= 31;
			hashCode += this.operations.size();
			return hashCode;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// Produces output shaped like name(constructor) extends P1, P2:[elements]. The
			// parenthesised part and the extends clause are left out when the constructor is null
			// or there are no parents.
			java.lang.StringBuffer buffer = new java.lang.StringBuffer();
			buffer.append(this.name);
			if (this.constructor != null)
			{
				buffer.append("(");
				buffer.append(this.constructor);
				buffer.append(")");
			}
			if (!this.parents.isEmpty())
			{
				buffer.append(" extends ");
				lock (this.parents)
				{
					// The first parent is written without a separator, and every later parent is
					// preceded by ", ".
					es.quatavan.welvinia.melbevan.common.model.DataType p = (es.quatavan.welvinia.melbevan.common.model.DataType)this.parents.get(0);
					buffer.append(p.getName());
					int size = this.parents.size();
					for (int i = 1; i < size; i++)
					{
						p = (es.quatavan.welvinia.melbevan.common.model.DataType)this.parents.get(i);
						buffer.append(", ");
						buffer.append(p.getName());
					}
				}
			}
			buffer.append(":");
			// The elements are rendered with the list's own string form.
			buffer.append(java.lang.Object.instancehelper_toString(this.elements));
			return buffer.toString();
		}

		int System.IComparable.CompareTo(object other)
		{
			// Delegates to the inherited compareTo, so .NET sorting uses the same ordering as the
			// Java-style calls in this class.
			return this.compareTo(other);
		}
	}
}
