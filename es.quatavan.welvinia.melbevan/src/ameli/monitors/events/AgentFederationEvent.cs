namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
	using EInstitutionEvent = es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent;
	using SystemEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.SystemEvent;
	using MELBEVANEvent = es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent;
	
	/// <summary> Event that represents an agent inside a federation.
	/// 
	/// This event is generated when an agent is present inside a federation.
	/// </summary>
	/// <version>  $Revision: 6388 $
	/// 
	/// </version>
	/// <seealso cref="FederationEvent">
	/// </seealso>
	public  class AgentFederationEvent:FederationMonitorEvent
	{
		/// <summary> Gets the agent associated to this event.
		/// 
		/// </summary>
		/// <returns> The agent associated to this event.
		/// </returns>
		/// <seealso cref="setAgent(String)">
		/// </seealso>
		
		public virtual System.String getAgent()
		{
			// May return null for an event built with the empty constructor or when no agent was
			// given.
			return agent;
		}
		/// <summary> Sets the agent associated to this event.
		/// 
		/// </summary>
		/// <param name="agent">The agent associated to this event.
		/// </param>
		/// <seealso cref="getAgent()">
		/// </seealso>
		
		public virtual void  setAgent(System.String agent)
		{
			// Null is accepted and makes the event equal only to events that also have no agent.
			this.agent = agent;
		}
		/// <summary> The name of the agent that has sent the event.</summary>
		protected internal System.String agent;
		
		/// <summary> Builds a new empty agent-federation event.</summary>
		
		public AgentFederationEvent():base()
		{this.agent = null;
		}
		
		/// <summary> Builds a new agent-federation event.
		/// 
		/// </summary>
		/// <param name="timeStamp">The time stamp of the agent-federation event.
		/// @param platform The platform.
		/// </param>
		/// <param name="federation">The federation.
		/// </param>
		/// <param name="agent">The agent.
		/// </param>
		public AgentFederationEvent(long timeStamp, System.String platform, System.String federation, System.String agent):base(timeStamp, platform, federation)
		{this.agent = agent;
		}
		
		/// <summary> Builds a new agent-federation event.
		/// 
		/// </summary>
		/// <param name="platform">The platform.
		/// </param>
		/// <param name="federation">The federation.
		/// </param>
		/// <param name="agent">The agent.
		/// </param>
		public AgentFederationEvent(System.String platform, System.String federation, System.String agent):base(platform, federation)
		{this.agent = agent;
		}
		
		/// <summary> Builds an agent-federation event with the given event information.
		/// 
		/// </summary>
		/// <param name="event">The event for extracting the initial information.
		/// </param>
		public AgentFederationEvent(AgentFederationEvent @event):base(@event)
		{
			
			// Calls the super constructor to built the common information.
			
			if (@event != null)
			{
				
				// Initializes the information.
				
				agent = @event.getAgent();
			}
		}
		
		/// <summary> Determines whether two agent-federation event are equal.
		/// 
		/// </summary>
		/// <param name="object">The object with which the comparison is made.
		/// </param>
		/// <returns> Whether the objects are equal.
		/// </returns>
		public  override bool equals(System.Object @object)
		{
			
			// Checks that both objects are equal.
			
			if ((base.equals(@object)) && (@object is AgentFederationEvent))
			{
				
				// Builds the event for makes the comparison.
				
				AgentFederationEvent @event = (AgentFederationEvent) @object;
				// A null agent equals only a null agent, so two events with no agent still compare
				// equal when the base fields match.
				if (agent == null)
					return !(@event.getAgent() != null);
				// Agent names are compared by content, not by reference, so equal strings from
				// different sources match.
				return agent.Equals((System.Object) @event.getAgent());
			}
			
			// Returns that the objects are not equal.
			
			return false;
		}
		
		/// <summary> Returns a hash code value for the object.
		/// 
		/// </summary>
		/// <returns> A hash code value for this object.
		/// </returns>
		public  override int hashCode()
		{
			
			// Gets the super measure.
			
			int measure = base.hashCode();
			
			// Update the measure.
			
			measure = 31 * measure;
			// A null agent adds nothing after the shift, so it hashes like an agent whose string
			// hash is zero; equal events still get equal hashes.
			if (agent != null)
				measure += java.lang.String.instancehelper_hashCode(agent);
			
			// Returns the computed measure.
			
			return measure;
		}
		
		/// <summary> Append properties to buffer.
		/// 
		/// </summary>
		/// <param name="buffer">Append property values to this StringBuffer
		/// </param>
		protected internal override void  appendProperties(java.lang.StringBuffer buffer)
		{
			// The base properties come first, so the agent line always follows the platform and
			// federation lines in the text.
			base.appendProperties(buffer);
			buffer.append("\n  agent:\t");
			// A null agent is appended as the text "null" by StringBuffer.append.
			buffer.append(agent);
		}
	}
}
