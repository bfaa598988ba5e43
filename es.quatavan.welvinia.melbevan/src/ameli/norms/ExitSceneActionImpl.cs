/*
 * Implements the exit-scene action on the shared scene action base without adding fields; only
 * equality and the text form are specialised.
 */
using System;
using System.Runtime.CompilerServices;
using StringBuffer = java.lang.StringBuffer;
using AgentAttribute = es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;


namespace es.quatavan.welvinia.melbevan.ameli.norms{

	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;


	public class ExitSceneActionImpl : SceneAgentActionImpl, ExitSceneAction
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ExitSceneActionImpl(AgentAttribute agent, ConversationAttribute scene, string state) : base(agent, scene, state)
		{
		}

		/// <summary>
		/// The no-argument form lets AgentActionXMLFormatter create an empty action and fill it
		/// through setters.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ExitSceneActionImpl()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ExitSceneActionImpl(string agentName, ConversationAttribute scene, string state) : base(agentName, scene, state)
		{
		}

		/// <summary>
		/// Checks if another ExitSceneAction is equal to this
		/// 
		/// It delegates on the super.equalsMethod
		/// 
		/// Object to be compared
		/// Is this object equal to this ExitSceneAction?
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object @object)
		{
			// Equal only when the other object is an ExitSceneAction and the base comparison also
			// holds; the conditional adds nothing to the && result.
			return (@object is ExitSceneAction) && base.equals(@object) ? true : false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// Builds a multi-line description of name, scene and state, where null fields are
			// appended as the text null.
			StringBuffer sb = new StringBuffer();
			sb.append("ExitSceneAction:\n\t AgentName:");
			sb.append(name);
			sb.append("\n\t scene:");
			sb.append(scene);
			sb.append("\n\t state:");
			sb.append(state);
			sb.append("\n");
			return sb.toString();
		}
	}

}
