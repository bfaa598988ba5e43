using es.quatavan.welvinia.melbevan.common.model;
using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.common.model.impl {

	/// <summary>
	/// A named argument of an operation: its type, whether it is required or a list, and its
	/// default value.
	/// </summary>
	[Implements(new string[]{"es.quatavan.welvinia.melbevan.common.model.OperationArgument"})]
	public class OperationArgumentImpl : ListableNamedTypeImpl, OperationArgument {

		public OperationArgumentImpl() : this(null, false, false, null, null) {
		}

		public OperationArgumentImpl(string name, bool isRequired, bool isList, Type type, object defaultValue) : base(name, isRequired, isList, type, defaultValue) {
		}

		public override bool equals(object @object) {
			return @object is OperationArgument && base.equals(@object);
		}
	}
}
