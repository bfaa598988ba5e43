using es.quatavan.welvinia.melbevan.common.model;
using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.common.model.impl {

	/// <summary>
	/// An argument of a function type: its type, whether it is required or a list, and its
	/// default value. Arguments have no name; their place in the function type tells them apart.
	/// </summary>
	[Implements(new string[]{"es.quatavan.welvinia.melbevan.common.model.FunctionTypeArgument"})]
	public class FunctionTypeArgumentImpl : ListableTypeImpl, FunctionTypeArgument {

		public FunctionTypeArgumentImpl() : this(false, false, null, null) {
		}

		public FunctionTypeArgumentImpl(bool isRequired, bool isList, Type type, object defaultValue) : base(isRequired, isList, type, defaultValue) {
		}

		public override bool equals(object @object) {
			return @object is FunctionTypeArgument && base.equals(@object);
		}
	}
}
