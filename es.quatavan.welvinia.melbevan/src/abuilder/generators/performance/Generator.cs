/*
 * Runs one generation pass, reports to the given listener, and returns a bool result.
 */
using class__ = global::java.lang.Class;
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance
{
	public interface Generator
	{
		bool generate(global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.GeneratorListener listener);
	}
}
