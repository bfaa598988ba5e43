namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
	
	/// <summary> Event that represents an agent inside a platform.
	/// 
	/// This event is generated when an agent is present inside a platform.
	/// </summary>
	/// <version>  $Revision: 6388 $
	/// 
	/// </version>
	/// <seealso cref="FederationEvent">
	/// </seealso>
	public  class AgentPlatformEvent:PlatformMonitorEvent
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
			// May be null for an empty event.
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
			// Changing the agent changes the hash, so do not change it while the event sits in a
			// hashed collection.
			this.agent = agent;
		}
		/// <summary> The name of the agent that has sent the event.</summary>
		protected internal System.String agent;
		
		/// <summary> Builds a new empty agent-platform event.</summary>
		
		public AgentPlatformEvent():base()
		{this.agent = null;
		}
		
		/// <summary> Builds a new agent-platform event.
		/// 
		/// </summary>
		/// <param name="timeStamp">The time stamp of the agent-platform event.
		/// @param platform The platform.
		/// </param>
		/// <param name="agent">The agent.
		/// </param>
		public AgentPlatformEvent(long timeStamp, System.String platform, System.String agent):base(timeStamp, platform)
		{this.agent = agent;
		}
		
		/// <summary> Builds a new agent-platform event.
		/// 
		/// </summary>
		/// <param name="platform">The platform.
		/// </param>
		/// <param name="agent">The agent.
		/// </param>
		public AgentPlatformEvent(System.String platform, System.String agent):base(platform)
		{this.agent = agent;
		}
		
		/// <summary> Builds an agent-platform event with the given event information.
		/// 
		/// </summary>
		/// <param name="event">The event for extracting the initial information.
		/// </param>
		public AgentPlatformEvent(AgentPlatformEvent @event):base(@event)
		{
			
			// Calls the super constructor to built the common information.
			
			if (@event != null)
			{
				
				// Initializes the information.
				
				agent = @event.getAgent();
			}
		}
		
		/// <summary> Determines whether two agent-platform event are equal.
		/// 
		/// </summary>
		/// <param name="object">The object with which the comparison is made.
		/// </param>
		/// <returns> Whether the objects are equal.
		/// </returns>
		public  override bool equals(System.Object @object)
		{
			
			// Checks that both objects are equal.
			
			if ((base.equals(@object)) && (@object is AgentPlatformEvent))
			{
				
				// Builds the event for makes the comparison.
				
				AgentPlatformEvent @event = (AgentPlatformEvent) @object;
				// A null agent equals only a null agent, after the base check on the platform
				// fields has passed.
				if (agent == null)
					return !(@event.getAgent() != null);
				// Names are compared by string content, so equal names built separately still
				// match.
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
			// A null agent leaves the shifted base hash unchanged, the same as an agent whose
			// string hash is zero.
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
			// Base properties are written before the agent line.
			base.appendProperties(buffer);
			buffer.append("\n  agent:\t");
			// A null agent is written as "null".
			buffer.append(agent);
		}
	}
}
