/*
 * Describes a named, comparable variable with a declared model Type and an untyped value. setValue
 * accepts any object, so nothing in the contract checks the value against getType.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.scene
{
	
	
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.common.model.Named" })]
	public interface PropertyVariable : global::es.quatavan.welvinia.melbevan.common.model.Named, global::java.lang.Comparable
	{
		global::es.quatavan.welvinia.melbevan.common.model.Type getType();

		void setValue(object obj);

		object getValue();
	}
}
