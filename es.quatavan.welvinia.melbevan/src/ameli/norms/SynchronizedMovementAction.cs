/*
 * An AgentAction that adds only a source conversation attribute. MoveToScenesAction and
 * MoveToTransitionAction extend it with their own targets.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.norms
{
	
	
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.norms.AgentAction" })]
	public interface SynchronizedMovementAction : global::es.quatavan.welvinia.melbevan.ameli.norms.AgentAction, global::es.quatavan.welvinia.melbevan.common.model.Named, global::java.lang.Comparable
	{
		global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getSource();

		void setSource(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute ca);
	}
}
