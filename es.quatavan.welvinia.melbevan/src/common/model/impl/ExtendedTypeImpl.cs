using es.quatavan.welvinia.melbevan.common.model;
using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.common.model.impl {

	/// <summary>
	/// A named type built on another type: the base type, whether values are required or lists,
	/// the default value, a constructor name, a description and its operations.
	/// </summary>
	[Implements(new string[]{"es.quatavan.welvinia.melbevan.common.model.ExtendedType"})]
	public class ExtendedTypeImpl : ListableNamedTypeImpl, ExtendedType {

		protected internal string constructor;

		protected internal string textDescription;

		/// <summary>The operations; the getter hands out this live list.</summary>
		protected internal java.util.List operations;

		public ExtendedTypeImpl() : this(null, null, false, false) {
		}

		public ExtendedTypeImpl(string name, Type type) : this(name, type, false, false) {
		}

		/// <summary>
		/// The constructor name starts as the type name, as for data types.
		/// </summary>
		public ExtendedTypeImpl(string name, Type type, bool isRequired, bool isList) : base(name, isRequired, isList, type, null) {
			setConstructor(name);
			operations = NamedLists.create();
		}

		public virtual string getConstructor() {
			return constructor;
		}

		public virtual void setConstructor(string constructor) {
			this.constructor = constructor;
		}

		public virtual string getTextDescription() {
			return textDescription;
		}

		public virtual void setTextDescription(string textDescription) {
			this.textDescription = textDescription;
		}

		public virtual java.util.List getOperations() {
			return operations;
		}

		public virtual Operation getOperation(string name) {
			return (Operation)NamedLists.find(operations, name);
		}

		public override bool equals(object @object) {
			if (this == @object) {
				return true;
			}
			if (@object is ExtendedType && base.equals(@object)) {
				ExtendedType other = (ExtendedType)@object;
				return ((constructor == null) ? other.getConstructor() == null : java.lang.String.instancehelper_equals(constructor, other.getConstructor()))
					&& java.lang.Object.instancehelper_equals(operations, other.getOperations());
			}
			return false;
		}
	}
}
