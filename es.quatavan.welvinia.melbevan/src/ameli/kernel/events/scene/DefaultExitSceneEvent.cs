namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.scene {
	using AgentAttribute = es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
	using DefaultConversationEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.DefaultConversationEvent;
	using IKVM.Attributes;

	using StringBuilder = java.lang.StringBuilder;

	/// <summary>
	/// Default implementation of event sent by AMELI infrastructure when an agent 
	/// left a dialogic scene in a particular conversation.
	/// </summary>
	public class DefaultExitSceneEvent:DefaultConversationEvent, ExitSceneEvent{

		protected internal AgentAttribute agent;
		
		/// <summary>
		/// Constructor method.
		/// </summary>
		/// <param name="conversation">
		/// conversation's identificator </param>
		/// <param name="agent">
		/// agent's identificator </param>
		public DefaultExitSceneEvent(ConversationAttribute conversation, AgentAttribute agent):base(conversation){
			this.agent = agent;
		}

		/// <summary>
		/// Constructor method.
		/// </summary>
		public DefaultExitSceneEvent():base(){
			this.agent = null;
		}

		/// <summary>
		/// Constructor method.
		/// </summary>
		/// <param name="timeStamp">
		/// event time stamp </param>
		/// <param name="conversation"> 
		/// conversation's identificator </param>
		/// <param name="agent">
		/// agent's identificator </param>
		public DefaultExitSceneEvent(long timeStamp, ConversationAttribute conversation, AgentAttribute agent):base(timeStamp, conversation){
			this.agent = agent;
		}
		
		/// <summary>
		/// Method that returns the agent's identificator.
		/// </summary>
		/// <returns>
		/// The agent's identificator </returns>
		public virtual AgentAttribute getAgent(){
			return agent;
		}

		/// <summary>
		/// Method that sets the agent's identificator.
		/// </summary>
		/// <param name="agent">
		/// the new agent's identificator </param>
		public virtual void setAgent(AgentAttribute agent){
			this.agent = agent;
		}
		

		/// <summary>
		/// Method that checks if other object has the same value than current one.
		/// </summary>
		/// <param name="object">
		/// the object to compare </param>
		/// <returns>
		/// true if equals; false otherwise
		///  </returns>
		public override bool equals(object @object){
			// The type test runs before the base comparison, so an object that is not an
			// ExitSceneEvent is rejected without being passed to the base class.
			if(!(@object is ExitSceneEvent) || !base.equals(@object))
				return false;

			// Reads the other event's agent through the interface getter, so any ExitSceneEvent
			// implementation can be compared, not only this class.
			AgentAttribute agent = ((ExitSceneEvent)@object).getAgent();
			// Two null agents count as equal; when this agent is null and the other is not, the
			// result is false without calling equals on null.
			return (this.agent == agent || (this.agent != null && this.agent.equals(agent)));
		}
		
		/// <summary>
		/// Method that returns the current hashcode.
		/// </summary>
		/// <returns>
		/// the current instance's hashcode </returns>
		public override int hashCode(){
			// Starts from the base hash so that events for the same conversation and time stamp
			// but different agents still differ; a null agent adds nothing before the multiply by
			// 31.
			int result = base.hashCode();
			if(agent != null)
				result += agent.hashCode();
			result *= 31;
			return result;
		}

		/// <summary>
		/// Method that returns the string representation of current instance.
		/// </summary>
		/// <returns>
		/// the string representation  of current instance </returns>
		public override string toString(){
			// Prints in the form "ExitSceneEvent(conversation:..., agent: ..., timeStamp: ...)";
			// null fields print as "null" through StringBuilder.append.
			return new StringBuilder().append("ExitSceneEvent(conversation:").append(conversation).append(", agent: ").append(agent).append(", timeStamp: ").append(timeStamp).append(")").ToString();
		}
	}

}
