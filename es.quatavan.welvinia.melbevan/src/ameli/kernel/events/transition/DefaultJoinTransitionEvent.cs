/*
 * Represents a request to join a transition as a subtype of the enter transition event.
 * Constructors hand every argument to the base, equality only narrows the base check by type, and
 * toString prints the inherited fields under its own label.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{

	using AgentAttribute = es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;

	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;

	using Property = es.quatavan.welvinia.melbevan.common.model.Property;

	using Arrays = java.util.Arrays;

	/// <summary>
	/// Join request into a transition; all fields and their equality come from the enter transition
	/// event.
	/// </summary>
	public class DefaultJoinTransitionEvent : DefaultEnterTransitionEvent, JoinTransitionEvent
	{

		public DefaultJoinTransitionEvent(ConversationAttribute from, ConversationAttribute conversation, AgentAttribute agent, AgentAttribute[] agents, Property[] protocolProperties) : base(from, conversation, agent, agents, protocolProperties)
		{
		}

		public DefaultJoinTransitionEvent()
		{
		}

		public DefaultJoinTransitionEvent(long timeStamp, ConversationAttribute from, ConversationAttribute conversation, AgentAttribute agent, AgentAttribute[] agents, Property[] protocolProperties) : base(timeStamp, from, conversation, agent, agents, protocolProperties)
		{
		}

		/// <summary>
		/// hashCode is inherited unchanged, which stays consistent because any two objects equal
		/// here are also equal under the base comparison.
		/// </summary>
		public override bool equals(object @object)
		{
			// With the type check first, an enter transition event that is not a join event is
			// never equal to this one, even with identical fields.
			if (!(@object is JoinTransitionEvent) || !base.equals(@object))
			{
				return false;
			}
			return true;
		}

		public override string toString()
		{
			// Arrays are turned into lists so their elements print instead of the array reference;
			// a null array prints as "null".
			string agentsAux = null;
			if (agents != null)
			{
				agentsAux = java.lang.Object.instancehelper_toString(Arrays.asList(agents));
			}
			string propertiesAux = null;
			if (protocolProperties != null)
			{
				java.util.List propertiesList = Arrays.asList(protocolProperties);
				propertiesAux = java.lang.Object.instancehelper_toString(propertiesList);
			}
			// The conversation field is printed under the "to:" label, and String.valueOf prints
			// any null field as "null".
			return "JoinTransitionEvent" + "(" + "from:" + java.lang.String.valueOf(from) + ", " + "to:" + java.lang.String.valueOf(conversation) + ", " + "agent: " + java.lang.String.valueOf(agent) + ", " + "agents: " + java.lang.String.valueOf(agentsAux) + ", " + "protocolProperties: " + java.lang.String.valueOf(propertiesAux) + ", " + "timeStamp: " + timeStamp + ")";
		}
	}

}
