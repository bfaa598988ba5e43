namespace es.quatavan.welvinia.melbevan.ameli.onevents.filters
{

	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
	using EnterTransitionEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.EnterTransitionEvent;
	using EnterTransitionFailedEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.EnterTransitionFailedEvent;
	using EnteredTransitionEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.EnteredTransitionEvent;
	using ResultEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.ResultEvent;
	using EInstitutionEvent = es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent;

	using StringBuilder = java.lang.StringBuilder;

	/// <summary>
	/// This class represents a filter to receive enter transition events of an agent 
	/// in a specific conversation's transition
	/// 
	/// @since May 6, 2010
	/// @version 16.06.2014 </summary>
	/// <seealso cref= TransitionManager </seealso>
	public class AgentEnterTransitionFilter : ConversationFilter
	{

		/// <summary>
		/// The agent's name to manage his enter in the transition. </summary>
		protected internal string agentName;


		/// <summary>
		/// Constructs an instance of {@code AgentEnterTransitionFilter}.
		/// </summary>
		/// <param name="agentName"> the agent's name to manage his enter in the transition. </param>
		/// <param name="scene"> the transition to enter. </param>
		public AgentEnterTransitionFilter(string agentName, ConversationAttribute scene) : base(scene)
		{
			this.agentName = agentName;
		}


		/// <returns> the agent's name to manage his enter in the transition. </returns>
		public virtual string getAgentName()
		{
			return agentName;
		}


		/// <summary>
		/// Return {@code true} if the event of result of accept or not an agent's
		/// enter in a transition in order to be processed.
		/// </summary>
		/// <exception cref="NullPointerException"> if the parameter is {@code null}. </exception>
		private bool applyResult(EnterTransitionEvent @event)
		{
			// Both checks are evaluated, and the filter accepts the event only when the agent name
			// and the origin conversation both match.
			bool nameMatches = checkName(@event);
			bool conversationMatches = checkConversation(@event);
			bool result = nameMatches && conversationMatches;

			return result;
		}

		private bool checkName(EnterTransitionEvent @event)
		{
			// A null agent name matches only events whose agent, or whose agent's name, is null.
			if (!(agentName != null))
			{
				bool result;

				result = !(@event.getAgent() != null && @event.getAgent().getName() != null);

				return result;
			}

			// A named filter never matches an event that has no agent.
			if (@event.getAgent() == null)
			{
				return false;
			}

			return agentName.Equals(@event.getAgent().getName());
		}

		private bool checkConversation(EnterTransitionEvent @event)
		{
			// A null conversation matches only events that have no origin.
			if (!(conversation != null))
			{
				return !(@event.getFrom() != null);
			}

			return conversation.equals(@event.getFrom());
		}


		/// <returns> {@code true} if an agent enter transition event can be processed. </returns>
		/// <seealso cref= ConversationFilter#apply(EInstitutionEvent) </seealso>
		public override bool apply(EInstitutionEvent @event)
		{
			if (!(@event != null))
			{
				return false;
			}

			// The agent and origin are read from the action the result carries, not from the
			// result itself; a result of any other type is rejected before the casts are made.
			bool result = (@event is EnteredTransitionEvent || @event is EnterTransitionFailedEvent) && applyResult((EnterTransitionEvent) ((ResultEvent) @event).getAction());

			return result;
		}

		/// <returns> {@code true} if {@code @object} is equals like {@code this} </returns>
		public override bool equals(object obj)
		{
			if (!(obj != null))
			{
				return false;
			}

			if (!(obj is AgentEnterTransitionFilter))
			{
				return false;
			}

			string name = ((AgentEnterTransitionFilter) obj).getAgentName();

			// Two agent names count as equal when both are null or when they are equal strings;
			// the conversation is compared afterwards by the base class.
			if (name != null && !name.Equals(agentName))
			{
				return false;
			}

			if (!(name != null) && agentName != null)
			{
				return false;
			}

			return base.equals(obj);
		}

		/// <returns> a hash code value for this object.
		/// </returns>
		/// <seealso cref= java.lang.Object#hashCode() </seealso>
		public override int hashCode()
		{
			// A null agent name adds nothing to the base hash, so equal filters give equal codes,
			// as equals requires.
			int result = base.hashCode();

			if (agentName != null)
			{
				result += java.lang.String.instancehelper_hashCode(agentName);
			}
			result *= 31;

			return result;
		}

		/// <returns> the class state as string.
		/// </returns>
		/// <seealso cref= java.lang.Object#toString() </seealso>
		public override string toString()
		{
			return (new StringBuilder()).append("AgentEnterTransitionFilter(agent:").append(agentName).append(", transition:").append(conversation).append(")").ToString();
		}

	}

}
