/*
 * An AgentAction tied to one scene, given as a conversation attribute, and to a state name.
 * SayMessageAction builds on it, and as an AgentAction it can be passed to NormEngine.apply.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.norms
{
	
	
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.norms.AgentAction" })]
	public interface SceneAgentAction : global::es.quatavan.welvinia.melbevan.ameli.norms.AgentAction, global::es.quatavan.welvinia.melbevan.common.model.Named, global::java.lang.Comparable
	{
		global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getScene();

		string getState();

		void setScene(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute ca);

		void setState(string str);
	}
}
