/*
 * Pairs the source conversation from SynchronizedMovementAction with one target conversation
 * attribute. As an AgentAction, it can be passed to NormEngine.apply, which returns a Reason.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.norms
{
	
	
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.norms.SynchronizedMovementAction" })]
	public interface MoveToTransitionAction : global::es.quatavan.welvinia.melbevan.ameli.norms.SynchronizedMovementAction, global::es.quatavan.welvinia.melbevan.ameli.norms.AgentAction, global::es.quatavan.welvinia.melbevan.common.model.Named, global::java.lang.Comparable
	{
		global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getTarget();

		void setTarget(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute ca);
	}
}
