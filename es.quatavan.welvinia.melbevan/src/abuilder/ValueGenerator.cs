/*
 * Produces values one at a time, as objects, from next.
 */
using class__ = global::java.lang.Class;
namespace es.quatavan.welvinia.melbevan.abuilder
{
	public interface ValueGenerator
	{
		object next();
	}
}
