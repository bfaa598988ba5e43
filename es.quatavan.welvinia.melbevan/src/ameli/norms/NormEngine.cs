/*
 * Takes notifications as separate calls: agents entering and exiting, property changes by name
 * alone, by conversation and by agent, finished nodes, node timeouts and scene timeouts. Entering
 * takes an AgentAttribute, while exiting takes only a name string. apply accepts any AgentAction,
 * such as the move and say actions in this namespace, and returns a Reason.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.norms
{
	
	
	public interface NormEngine
	{
		void changedAgentProperty(global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute aa, string str, object obj);

		void exitedAgent(string str);

		void finishedNode(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute ca);

		void enteredAgent(global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute aa);

		void nodeTimeOut(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute ca);

		void changedProperty(string str, object obj);

		void changedProperty(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute ca, string str, object obj);

		void sceneTimeOut(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute ca, string str1, string str2);

		global::es.quatavan.welvinia.melbevan.ameli.content.Reason apply(global::es.quatavan.welvinia.melbevan.ameli.norms.AgentAction aa);
	}
}
