/*
 * Defines a concrete stay-and-go action that keeps its parent's agent, scene and state handling
 * unchanged and adds only a readable text form. Equality and hashing come entirely from the
 * parent, so two instances with the same agent, scene and state compare equal.
 */
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.ameli.norms
{
	// Referenced classes of package es.quatavan.welvinia.melbevan.ameli.norms:
	//            SceneAgentActionImpl, StayAndGoAction

	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.norms.StayAndGoAction" })]
	public class StayAndGoActionImpl : SceneAgentActionImpl, StayAndGoAction
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 60, 137 })]
		public StayAndGoActionImpl(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene, string state) : base(agent, scene, state)
		{
		}

		// Leaves scene and state null through the parent's parameterless constructor.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 26, 134 })]
		public StayAndGoActionImpl()
		{

		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 43, 137 })]
		public StayAndGoActionImpl(string agentName, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene, string state) : base(agentName, scene, state)
		{

		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 75, 102, 108, 141, 108, 141, 108, 141, 140 })]
		public override string toString()
		{
			// Builds a "StayAndGoAction:" header followed by tab-indented agent name, scene and
			// state lines, each ending in a newline. A null scene or state appears as the text
			// null.
			java.lang.StringBuffer s = new java.lang.StringBuffer();
			s.append("StayAndGoAction:\n\t AgentName:");
			s.append(name);
			s.append("\n\t scene:");
			s.append(scene);
			s.append("\n\t state:");
			s.append(state);
			s.append("\n");
			return s.toString();
		}

		[HideFromJava]
		int System.IComparable.CompareTo(object other)
		{
			// Uses the parent's compareTo for IComparable.
			return base.compareTo(other);
		}
	}
}
