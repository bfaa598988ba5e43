namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
	using EInstitutionEvent = es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent;
	using SystemEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.SystemEvent;
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
	using MELBEVANEvent = es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent;
	
	/// <summary> Event that represents an agent  inside a performative structure.
	/// 
	/// This event is generated when an agent is present inside a performative structure.
	/// </summary>
	/// <version>  $Revision: 6395 $
	/// 
	/// </version>
	/// <seealso cref="PerformativeStructureEvent">
	/// </seealso>
	public  class AgentPerformativeStructureEvent:PerformativeStructureMonitorEvent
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
			// Null for an event made with the empty constructor or when no agent was supplied.
			return agent;
		}
		/// <summary> The name of the agent that has sent the event.</summary>
		protected internal System.String agent;
		
		/// <summary> Builds a new empty agent-performative-structure event.</summary>
		
		public AgentPerformativeStructureEvent():base()
		{this.agent = null;
		}
		
		/// <summary> Builds a new agent-performative-structure event.
		/// 
		/// </summary>
		/// <param name="timeStamp">The time stamp of the event.
		/// @param platform The platform.
		/// </param>
		/// <param name="federation">The federation.
		/// </param>
		/// <param name="eInstitution">The e-institution or program. This is the name of the
		/// e-institution and not its performative structure.
		/// </param>
		/// <param name="performativeStructureRef">The performative structure or program.
		/// </param>
		/// <param name="agent">The agent.
		/// </param>
		public AgentPerformativeStructureEvent(long timeStamp, System.String platform, System.String federation, System.String eInstitution, ConversationAttribute performativeStructureRef, System.String agent):base(timeStamp, platform, federation, eInstitution, performativeStructureRef)
		{this.agent = agent;
		}
		
		/// <summary> Builds a new agent-performative-structure event.
		/// 
		/// </summary>
		/// <param name="platform">The platform.
		/// </param>
		/// <param name="federation">The federation.
		/// </param>
		/// <param name="eInstitution">The e-institution (or program) which has generated the
		/// event.
		/// </param>
		/// <param name="performativeStructureRef">The performative structure (or program) which
		/// has generated the event.
		/// </param>
		/// <param name="agent">The agent.
		/// </param>
		public AgentPerformativeStructureEvent(System.String platform, System.String federation, System.String eInstitution, ConversationAttribute performativeStructureRef, System.String agent):base(platform, federation, eInstitution, performativeStructureRef)
		{this.agent = agent;
		}
		
		/// <summary> Builds an agent-performative-structure event with the given event
		/// information.
		/// 
		/// </summary>
		/// <param name="event">The event for extracting the initial information.
		/// </param>
		public AgentPerformativeStructureEvent(AgentPerformativeStructureEvent @event):base(@event)
		{
			
			// Calls the super constructor to built the common information.
			
			if (@event != null)
			{
				
				// Initializes the information.
				
				agent = @event.getAgent();
			}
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
			// Changing the agent after the event is stored in a hashed collection changes its
			// hash, so the event can no longer be found there.
			this.agent = agent;
		}
		
		/// <summary> Determines whether two agent-performative-structure events are equal.
		/// 
		/// </summary>
		/// <param name="object">The object with which the comparison is made.
		/// </param>
		/// <returns> Whether the objects are equal.
		/// </returns>
		public  override bool equals(System.Object @object)
		{
			
			// Checks that both objects are equal.
			
			if ((base.equals(@object)) && (@object is AgentPerformativeStructureEvent))
			{
				
				// Builds the event for makes the comparison.
				
				AgentPerformativeStructureEvent @event = (AgentPerformativeStructureEvent) @object;
				// A null agent equals only a null agent; otherwise the base check on platform,
				// federation, institution and structure decides the rest.
				if (agent == null)
					return !(@event.getAgent() != null);
				// Agent names are compared by string content, so two copies of the same name match
				// even when they are different instances.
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
			// The base hash is multiplied by 31 before the agent hash is added, so swapping the
			// agent between two otherwise equal events changes the result; a null agent adds zero.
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
			// The base properties are written first and the agent line goes last, so subclasses
			// that call this method append after the agent.
			base.appendProperties(buffer);
			buffer.append("\n  agent:\t");
			// A null agent prints as "null" rather than failing.
			buffer.append(agent);
		}
	}
}
