using System;
using System.Runtime.CompilerServices;
using System.Text;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel;
using es.quatavan.welvinia.melbevan.ameli.kernel.events;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.scene;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.transition;
using es.quatavan.welvinia.melbevan.ameli.onevents;

namespace es.quatavan.welvinia.melbevan.ameli.onevents.filters
{
	/// <summary>
	/// Class to filter events happened in a scene for an agent.
	/// </summary>
	public class AgentSceneFilter : ConversationFilter
	{
		/// <summary>
		/// Name of the agent </summary>
		protected internal AgentAttribute agent;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="agent"> Agent name </param>
		/// <param name="scene"> Scene name </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AgentSceneFilter(AgentAttribute agent, ConversationAttribute scene) : base(scene)
		{
			this.agent = agent;
		}

		/// <summary>
		/// Check if the event is accepted for this filter.
		/// </summary>
		/// <param name="event"> Event to check </param>
		/// <returns> true if match, false otherwise </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool apply(SceneNodeTimeoutEvent @event)
		{
			// The conversation check runs first, so an event from another scene is rejected before
			// its agent is compared.
			if (!base.apply(@event))
			{
				return false;
			}
			AgentAttribute eventAgent = @event.getAgent();
			// Reference equality lets a filter with a null agent match an event whose agent is
			// also null.
			return agent == eventAgent || (agent != null && agent.equals(eventAgent));
		}

		/// <summary>
		/// Check if the event is accepted as result event for this filter.
		/// </summary>
		/// <param name="event"> Result event of actions created by an enter agents event
		///              possible and executed by SSConversations. </param>
		/// <returns> true if match, false otherwise </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool apply(EnteredAgentsEvent @event)
		{
			try
			{
				// The scene is taken from the enter action, not from the result event, so the base
				// conversation check is not used here.
				EnterAgentsEvent action = (EnterAgentsEvent) @event.getAction();
				if (conversation == null)
				{
					return action.getScene() == null;
				}
				return conversation.equals(action.getScene());
			}
			catch (Exception e) when (e is NullReferenceException || e is java.lang.NullPointerException)
			{
				// Any null met on the way (event, action or scene) counts as a match only when the
				// filter has no scene.
				return conversation == null;
			}
		}

		/// <summary>
		/// Check if the event is accepted for this filter.
		/// </summary>
		/// <param name="event"> Event to check </param>
		/// <returns> true if match, false otherwise </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool apply(SceneTimeoutEvent @event)
		{
			if (!base.apply(@event))
			{
				return false;
			}
			string[] agents = @event.getAgents();
			// The array returned by the event is sorted in place, since binarySearch needs a
			// sorted array.
			java.util.Arrays.sort(agents);
			// Matches by name only, so an agent of any role with that name is accepted. A null
			// agent throws here.
			return java.util.Arrays.binarySearch(agents, agent.getName()) >= 0;
		}

		/// <summary>
		/// Check if the event is accepted for this filter.
		/// </summary>
		/// <param name="event"> Event to check </param>
		/// <returns> true if match, false otherwise </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool apply(SceneEvent @event)
		{
			// The scene is checked on the action the result refers to, so a non-result scene event
			// is always rejected.
			if (!(@event is ResultEvent) || !base.apply(((ResultEvent) @event).getAction()))
			{
				return false;
			}
			if (@event is StayedAndGoneEvent)
			{
				return apply((StayedAndGoneEvent) @event);
			}
			// Any exit from the scene is accepted, whichever agent left.
			if (@event is ExitedSceneEvent)
			{
				return true;
			}
			if (@event is ExitSceneFailedEvent)
			{
				return apply((ExitSceneFailedEvent) @event);
			}
			if (@event is SaidMessageEvent)
			{
				return apply((SaidMessageEvent) @event);
			}
			if (@event is SayMessageFailedEvent)
			{
				return apply((SayMessageFailedEvent) @event);
			}
			// Scene events of other kinds are rejected even when their scene matches.
			return false;
		}

		/// <summary>
		/// Check if the event is accepted for this filter.
		/// </summary>
		/// <param name="event"> Event to check </param>
		/// <returns> true if match, false otherwise </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool apply(StayedAndGoneEvent @event)
		{
			AgentAttribute actionAgent = ((StayAndGoEvent) @event.getAction()).getAgent();
			if (agent == null)
			{
				return actionAgent == null;
			}
			return agent.equals(actionAgent);
		}

		/// <summary>
		/// Check if the event is accepted for this filter.
		/// </summary>
		/// <param name="event"> Event to check </param>
		/// <returns> true if match, false otherwise </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool apply(ExitSceneFailedEvent @event)
		{
			ExitSceneEvent action = (ExitSceneEvent) @event.getAction();
			if (agent == null)
			{
				return action.getAgent() == null;
			}
			return agent.equals(action.getAgent());
		}

		/// <summary>
		/// Check if the event is accepted for this filter.
		/// </summary>
		/// <param name="event"> Event to check </param>
		/// <returns> true if match, false otherwise </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool apply(SaidMessageEvent @event)
		{
			try
			{
				SayMessageEvent action = (SayMessageEvent) @event.getAction();
				SceneMessage message = action.getMessage();
				if (applySender(message.getSender()))
				{
					return true;
				}
				if (applyReceiver(message.getReceiver()))
				{
					return true;
				}
				// Neither sender nor receiver matched directly, so the agents listed on the event
				// are searched by name.
				string[] agents = @event.getAgents();
				if (agents == null)
				{
					return false;
				}
				// Sorting reorders the event's own array, which other listeners of the same event
				// will also see.
				java.util.Arrays.sort(agents);
				return java.util.Arrays.binarySearch(agents, agent.getName()) >= 0;
			}
			catch (Exception e) when (e is NullReferenceException || e is java.lang.NullPointerException)
			{
				// A null anywhere in the chain, including a null filter agent reaching getName,
				// resolves to a match only for a filter without an agent.
				return agent == null;
			}
		}

		/// <summary>
		/// Check if the event is accepted for this filter.
		/// </summary>
		/// <param name="event"> Event to check </param>
		/// <returns> true if match, false otherwise </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool apply(SayMessageFailedEvent @event)
		{
			try
			{
				SayMessageEvent action = (SayMessageEvent) @event.getAction();
				SceneMessage message = action.getMessage();
				// A failed message only concerns its sender, so receivers are not checked.
				return applySender(message.getSender());
			}
			catch (Exception e) when (e is NullReferenceException || e is java.lang.NullPointerException)
			{
				return agent == null;
			}
		}

		/// <summary>
		/// Check if the sender is one that the filter is interested for.
		/// </summary>
		/// <param name="sender"> Agent that sent the message. </param>
		/// <returns> true if match, false otherwise </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool applySender(AgentAttribute sender)
		{
			if (agent == null)
			{
				return sender == null;
			}
			return agent.equals(sender);
		}

		/// <summary>
		/// Check if the receiver is one that the filter is interested for.
		/// </summary>
		/// <param name="receiver"> Agent or agents that received the message, depending on
		///                 what the agent had written this can be an agent by its
		///                 name, all agents with a role or all the agents (all/all). </param>
		/// <returns> true if match, false otherwise </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool applyReceiver(AgentAttribute receiver)
		{
			if (receiver == null)
			{
				return agent == null;
			}
			if (receiver.equals(agent))
			{
				return true;
			}
			// A receiver with role "all" matches only when its name is also "all", meaning every
			// agent.
			if (receiver.getRole() != null && receiver.getRole().Equals("all"))
			{
				return receiver.getName() != null && receiver.getName().Equals("all");
			}
			// Name "all" with a concrete role matches every agent with that role, e.g. receiver
			// all/buyer matches agent x/buyer.
			if (receiver.getName() != null && receiver.getName().Equals("all"))
			{
				return receiver.getRole() != null && agent != null && receiver.getRole().Equals(agent.getRole());
			}
			return false;
		}

		/// <summary>
		/// Get the name of the agent </summary>
		/// <returns> agent name, null if not specified. </returns>
		public virtual AgentAttribute getAgent()
		{
			return agent;
		}

		/// <summary>
		/// Check if the event is accepted for this filter.
		/// </summary>
		/// <param name="event"> Event to check </param>
		/// <returns> true if match, false otherwise </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool apply(EInstitutionEvent @event)
		{
			// The specific types are tested before SceneEvent, so subtypes that are also
			// SceneEvent take the narrower path.
			if (@event is SceneNodeTimeoutEvent)
			{
				return apply((SceneNodeTimeoutEvent) @event);
			}
			if (@event is EnteredAgentsEvent)
			{
				return apply((EnteredAgentsEvent) @event);
			}
			if (@event is SceneTimeoutEvent)
			{
				return apply((SceneTimeoutEvent) @event);
			}
			if (@event is SceneEvent)
			{
				return apply((SceneEvent) @event);
			}
			return false;
		}

		/// <summary>
		/// Equals method.
		/// </summary>
		/// <param name="object"> Object to compare with </param>
		/// <returns> true if match, false otherwise </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object @object)
		{
			if (@object == null)
			{
				return false;
			}
			if (@object == this)
			{
				return true;
			}
			if (!(@object is AgentSceneFilter) )
			{
				return false;
			}
			AgentAttribute otherAgent = ((AgentSceneFilter) @object).getAgent();
			// Agents are compared first and then the scene through the base class.
			return (agent == otherAgent || (otherAgent != null && otherAgent.equals(agent))) && base.equals(@object);
		}

		/// <summary>
		/// Hashcode method.
		/// </summary>
		/// <returns> Hashcode. </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			// Starts at 31 so a null agent still adds a fixed term, then mixes in the base hash as
			// 31*h + base.
			int hashcode = 31;
			if (agent != null)
			{
				hashcode += agent.hashCode();
			}
			hashcode *= 31;
			hashcode += base.hashCode();
			return hashcode;
		}

		/// <summary>
		/// ToString method.
		/// </summary>
		/// <returns> String version of the filter. </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			return (new java.lang.StringBuilder()).append("AgentSceneFilter(agent:").append(agent).append(", scene:").append(conversation).append(")").toString();
		}
	}

}
