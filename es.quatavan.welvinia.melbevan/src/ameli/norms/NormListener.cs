/*
 * Receives property changes at the same three scopes NormEngine is told about, by name, by
 * conversation and by agent. It is also told when a NormativePosition is added or removed.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.norms
{
	
	
	public interface NormListener
	{
		void propertyValueChanged(string str, object obj);

		void propertyValueChanged(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute ca, string str, object obj);

		void agentPropertyValueChanged(global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute aa, string str, object obj);

		void normativePositionAdded(global::es.quatavan.welvinia.melbevan.ameli.norms.NormativePosition np);

		void normativePositionRemoved(global::es.quatavan.welvinia.melbevan.ameli.norms.NormativePosition np);
	}
}
