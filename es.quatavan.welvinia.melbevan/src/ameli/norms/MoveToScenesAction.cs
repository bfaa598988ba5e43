/*
 * An agent action holding a source conversation, inherited from SynchronizedMovementAction, and an
 * array of target ways. MoveToTransitionAction shares the same source but holds a single target
 * conversation attribute instead.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.norms
{
	
	
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.norms.SynchronizedMovementAction" })]
	public interface MoveToScenesAction : global::es.quatavan.welvinia.melbevan.ameli.norms.SynchronizedMovementAction, global::es.quatavan.welvinia.melbevan.ameli.norms.AgentAction, global::es.quatavan.welvinia.melbevan.common.model.Named, global::java.lang.Comparable
	{
		global::es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] getTargetWays();

		void setTargetWays(global::es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] waarr);
	}
}
