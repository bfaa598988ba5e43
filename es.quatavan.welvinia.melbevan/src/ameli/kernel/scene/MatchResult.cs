/*
 * Wraps one untyped result that callers read through getValue and have to cast themselves.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.scene
{
	
	
	public interface MatchResult
	{
		object getValue();
	}
}
