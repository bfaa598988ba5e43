/*
 * Extends the generic value generator with typed draws, returning the next value as an int, float
 * or double without going through the object-typed next.
 */
using class__ = global::java.lang.Class;
namespace es.quatavan.welvinia.melbevan.abuilder
{
	[global::IKVM.Attributes.ImplementsAttribute(new string[] {"es.quatavan.welvinia.melbevan.abuilder.ValueGenerator"})]
	public interface NumericValueGenerator : global::es.quatavan.welvinia.melbevan.abuilder.ValueGenerator
	{
		int nextInt();
		
		float nextFloat();
		
		double nextDouble();
	}
}
