/*
 * Represents agents entering a sub performative structure. The base holds the time stamp, the
 * enter-agents action, a state and the players, and this class adds conversation attributes for an
 * initial and a final node instance. Constructors built from an action pass a null state and take
 * the players from action.getAgents(). The copying constructor keeps the source's state and
 * players but leaves both node instances null for the setters to fill in. Equality and hashing
 * extend the base's with both node instances.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{

	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;

	public class DefaultEnteredSubPerformativeStructureEvent : DefaultEnteredAgentsEvent, EnteredSubPerformativeStructureEvent
	{

		protected internal ConversationAttribute initialNodeInstance;

		protected internal ConversationAttribute finalNodeInstance;

		/// <summary>
		/// The action must be non-null, since getAgents() is called on it while the base is being
		/// built.
		/// </summary>
		public DefaultEnteredSubPerformativeStructureEvent(long timeStamp, EnterAgentsEvent action, ConversationAttribute initialNodeInstance, ConversationAttribute finalNodeInstance) : base(timeStamp, action, null, action.getAgents())
		{
			this.initialNodeInstance = initialNodeInstance;
			this.finalNodeInstance = finalNodeInstance;
		}

		public DefaultEnteredSubPerformativeStructureEvent()
		{
			initialNodeInstance = null;
			finalNodeInstance = null;
		}

		public DefaultEnteredSubPerformativeStructureEvent(EnterAgentsEvent action, ConversationAttribute initialNodeInstance, ConversationAttribute finalNodeInstance) : base(action, null, action.getAgents())
		{
			this.initialNodeInstance = initialNodeInstance;
			this.finalNodeInstance = finalNodeInstance;
		}

		/// <summary>
		/// The source's action is cast to EnterAgentsEvent, so a source holding any other kind of
		/// action fails here.
		/// </summary>
		public DefaultEnteredSubPerformativeStructureEvent(EnteredAgentsEvent @event) : base(@event.getTimeStamp(), (EnterAgentsEvent) @event.getAction(), @event.getState(), @event.getPlayers())
		{
			initialNodeInstance = null;
			finalNodeInstance = null;
		}

		public virtual ConversationAttribute getInitialNodeInstance()
		{
			return initialNodeInstance;
		}

		public virtual void setInitialNodeInstance(ConversationAttribute initialNodeInstance)
		{
			this.initialNodeInstance = initialNodeInstance;
		}

		public virtual ConversationAttribute getFinalNodeInstance()
		{
			return finalNodeInstance;
		}

		public virtual void setFinalNodeInstance(ConversationAttribute finalNodeInstance)
		{
			this.finalNodeInstance = finalNodeInstance;
		}

		public override bool equals(object @object)
		{
			// The other event is read only through interface getters, so any implementation with
			// equal base data and node instances can match.
			if (!(@object is EnteredSubPerformativeStructureEvent) || !base.equals(@object))
			{
				return false;
			}
			EnteredSubPerformativeStructureEvent sspsEvent = (EnteredSubPerformativeStructureEvent) @object;
			ConversationAttribute otherInitial = sspsEvent.getInitialNodeInstance();
			// A null node instance matches only null; otherwise its own equals decides, and the
			// final pair is checked only when the initial pair matched.
			if ((initialNodeInstance == null && otherInitial == null) || (initialNodeInstance != null && initialNodeInstance.equals(otherInitial)))
			{
				ConversationAttribute otherFinal = sspsEvent.getFinalNodeInstance();
				if ((finalNodeInstance == null && otherFinal == null) || (finalNodeInstance != null && finalNodeInstance.equals(otherFinal)))
				{
					return true;
				}
			}
			return false;
		}

		public override int hashCode()
		{
			// Example: base hash 2, initial hash 5 and final hash 7 give (2*31+5)*31+7 = 2084; a
			// null attribute adds 0, but the multiply still runs.
			int result = base.hashCode();
			result *= 31;
			if (initialNodeInstance != null)
			{
				result += initialNodeInstance.hashCode();
			}
			result *= 31;
			if (finalNodeInstance != null)
			{
				result += finalNodeInstance.hashCode();
			}
			return result;
		}

		public override string toString()
		{
			return "EnteredSubPerformativeStructureEvent" + "(" + "action:" + java.lang.String.valueOf(action) + ", " + "initialNodeInstance:" + java.lang.String.valueOf(initialNodeInstance) + ", " + "finalNodeInstance:" + java.lang.String.valueOf(finalNodeInstance) + ", " + "timeStamp: " + timeStamp + ")";
		}
	}

}
