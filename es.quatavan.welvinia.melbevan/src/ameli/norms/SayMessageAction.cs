/*
 * A SceneAgentAction, so it already has a scene and a state, to which it adds a SceneMessage and a
 * target state. The state and the target state are both plain strings, and nothing here relates
 * one to the other.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.norms
{
	
	
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.norms.SceneAgentAction" })]
	public interface SayMessageAction : global::es.quatavan.welvinia.melbevan.ameli.norms.SceneAgentAction, global::es.quatavan.welvinia.melbevan.ameli.norms.AgentAction, global::es.quatavan.welvinia.melbevan.common.model.Named, global::java.lang.Comparable
	{
		string getTargetState();

		global::es.quatavan.welvinia.melbevan.ameli.content.SceneMessage getMessage();

		void setTargetState(string str);

		void setMessage(global::es.quatavan.welvinia.melbevan.ameli.content.SceneMessage sm);
	}
}
