using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
	/// <summary>
	/// Signature of a function: its ordered argument types and a return type.
	/// </summary>
	[Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.NamedType", "es.quatavan.welvinia.melbevan.common.model.Describable"})]
	public interface FunctionType : NamedType, Type, Named, java.lang.Comparable, Describable {
		/**
		 * Obtains the list of arguments of this function type.
		 * 
		 * @return the list of arguments (FunctionTypeArgument)
		 */
		/* readonly */ java.util.List getArguments();

		/**
		 * Obtains the return type of this function type.
		 * 
		 * @return the return type. If the return type is null the
		 *         function does not transform the arguments.
		 */
		Type getReturnType();

		// Setting null marks a function that does not transform its arguments.
		void setReturnType(Type t);
	}
}
