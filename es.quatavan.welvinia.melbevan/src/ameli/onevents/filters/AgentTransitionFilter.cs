using System;
using System.Runtime.CompilerServices;
using System.Text;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel;
using es.quatavan.welvinia.melbevan.ameli.kernel.events;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.transition;
using es.quatavan.welvinia.melbevan.ameli.onevents;

namespace es.quatavan.welvinia.melbevan.ameli.onevents.filters
{
	/// <summary>
	/// Class to filter events happened in a transition for an agent.
	/// </summary>
	public class AgentTransitionFilter : ConversationFilter
	{
		/// <summary>
		/// Name of the agent </summary>
		protected internal string agentName;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="transition"> Transition name </param>
		/// <param name="agentName"> Agent name </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AgentTransitionFilter(ConversationAttribute transition, string agentName) : base(transition)
		{
			this.agentName = agentName;
		}

		/// <summary>
		/// Get the name of the agent </summary>
		/// <returns> agent name, null if not specified. </returns>
		public virtual string getAgentName()
		{
			return agentName;
		}

		/// <summary>
		/// Check if the exited transition event is accepted for this filter, that is,
		/// when the named agent is the same.
		/// </summary>
		/// <param name="event"> Exited transition event. </param>
		/// <returns> true if match, false otherwise </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool apply(ExitedTransitionEvent @event)
		{
			if (agentName == null)
			{
				return (@event.getAgentName() == null);
			}
			return agentName.Equals(@event.getAgentName());
		}

		/// <summary>
		/// Check if the event is accepted for this filter.
		/// </summary>
		/// <param name="event"> Event to check </param>
		/// <returns> true if match, false otherwise </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool apply(TransitionEvent @event)
		{
			// For these synchronized results the agent is located in the action's list, and its
			// own origin identifier is used for the conversation check.
			if (@event is CreatedSceneEvent || @event is CreateNodeFailedEvent || @event is EnteredAgentsEvent || @event is EnterAgentsFailedEvent)
			{
				TransitionSynchronizedActionEvent action = (TransitionSynchronizedActionEvent) ((ResultEvent) @event).getAction();
				AgentAttribute[] agents = action.getAgents();
				int index = indexOfAgent(agents);
				// The index is checked before use, so an absent agent is rejected without reading
				// the array.
				return index > -1 && checkConversation(action.getConversation(), action.getFrom(agents[index]));
			}
			if (@event is MoveToScenesFailedEvent)
			{
				MoveToScenesEvent action = (MoveToScenesEvent) ((ResultEvent) @event).getAction();
				// A failed move is checked on the action's conversation and on the agent who asked
				// to move.
				return base.apply(action) && applyResult(action);
			}
			return false;
		}

		/// <summary>
		/// Check if an agent is in the argument provided and return its index.
		/// </summary>
		/// <param name="agents"> Agents to check </param>
		/// <returns> index of agent or -1 if not found </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual int indexOfAgent(AgentAttribute[] agents)
		{
			if (agents == null || agents.Length == 0)
			{
				return -1;
			}
			for (int i = 0; i < agents.Length; i++)
			{
				// With a null filter name, a null entry or an entry with a null name matches.
				// Otherwise the names must be equal.
				if ((agentName == null && (agents[i] == null || agents[i].getName() == null)) || (agents[i] != null && agentName != null && agentName.Equals(agents[i].getName())))
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Check if the conversation is the selected one.
		/// </summary>
		/// <param name="transition"> Conversation to check </param>
		/// <param name="id"> Identifier of the conversation </param>
		/// <returns> true if match, false otherwise </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool checkConversation(ConversationAttribute transition, long id)
		{
			if (conversation == null)
			{
				return (transition == null);
			}
			// The clone keeps the identifier change off the action's own attribute.
			transition = (ConversationAttribute) transition.clone();
			// The identifier is overwritten with the agent's origin before comparing, so the
			// filter's identifier must match it.
			transition.setIdentifier(id);
			return conversation.equals(transition);
		}

		/// <summary>
		/// Check if the argument pertains to a MoveToScenesActionEvent result event.
		/// </summary>
		/// <param name="action"> Move action event result event </param>
		/// <returns> true if match, false otherwise </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool applyResult(MoveToScenesEvent action)
		{
			if (agentName == null)
			{
				return (action.getAgentName() == null);
			}
			return agentName.Equals(action.getAgentName());
		}

		/// <summary>
		/// Equals method.
		/// </summary>
		/// <param name="object"> Object to compare with </param>
		/// <returns> true if match, false otherwise </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			// The base check compares the conversation.
			if (!(@object is AgentTransitionFilter) || !base.equals(@object))
			{
				return false;
			}
			string agent = ((AgentTransitionFilter) @object).getAgentName();
			// Two null names are equal. A null and a non-null name are not.
			if (agent != null && !agent.Equals(agentName) || agent == null && agentName != null)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Hashcode method.
		/// </summary>
		/// <returns> Hashcode. </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			// Computed as (base + name hash) * 31. A null name adds nothing.
			int hashcode = base.hashCode();
			if (agentName != null)
			{
				hashcode += java.lang.String.instancehelper_hashCode(agentName);
			}
			hashcode *= 31;
			return hashcode;
		}

		/// <summary>
		/// ToString method.
		/// </summary>
		/// <returns> String version of the filter. </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			return (new java.lang.StringBuilder()).append("AgentTransitionFilter(agent:").append(agentName).append(", transition:").append(conversation).append(")").toString();
		}

		/// <summary>
		/// Check if the event is accepted for this filter.
		/// </summary>
		/// <param name="event"> Event to check </param>
		/// <returns> true if match, false otherwise </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool apply(EInstitutionEvent @event)
		{
			// Only transition events are considered. A null event is rejected here.
			if (@event == null || !(@event is TransitionEvent))
			{
				return false;
			}
			if (@event is ExitedTransitionEvent )
			{
				// Exits are the only events checked on the event's own conversation. Result events
				// are checked through their action.
				return base.apply(@event) && apply((ExitedTransitionEvent) @event);
			}
			if ( @event is ResultEvent )
			{
				return apply((TransitionEvent) @event);
			}
			return false;
		}

		/// <summary>
		/// Check if the argument pertains to a EnterTransition result event.
		/// </summary>
		/// <param name="action"> Enter transition action result event </param>
		/// <returns> true if match, false otherwise </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool applyResult(EnterTransitionEvent action)
		{
			// Without a filter name, an action with no agent or an agent with no name matches.
			if (agentName == null)
			{
				return (action.getAgent() == null || action.getAgent().getName() == null);
			}
			if (action.getAgent() == null)
			{
				return false;
			}
			return agentName.Equals(action.getAgent().getName());
		}
	}

}
