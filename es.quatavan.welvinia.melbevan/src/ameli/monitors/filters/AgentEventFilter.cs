using System;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using java.lang;
using es.quatavan.welvinia.melbevan.ameli.content;
using java.util;
namespace es.quatavan.welvinia.melbevan.ameli.monitors.filters{
	
		/// <summary>
		/// An agent filter is a monitor event filter that is always evaluated to true if
		/// there is an agent performing an action that match the filter condition.
		/// Agent filter is composited by an agent name.
		/// 
		/// <p> This filter has an extra property: it can be configured to work in an auto mode. If it
		/// is in this mode, the agent filter records the scene movements (entered, exited and timeout
		/// events) it is applied to, so it can find out the role an agent plays in a scene.</p>
		/// 
		/// When it is applied to a MonitorEvent, it
		/// is checked if the event is an AgentPlatformEvent, SimpleMovementEvent ... and
		/// it is checked if the event is about the agent composes the filter or the agent
		/// is the sender or receiver of a message. It there is a match, the filter returns
		/// true.
		/// </summary>
		/// <seealso cref="es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEventFilter"/>
		/// <seealso cref="es.quatavan.welvinia.melbevan.ameli.monitors.events.MonitorEvent"/>
		/// <seealso cref="es.quatavan.welvinia.melbevan.ameli.monitors.events.AgentPlatformEvent"/>
		/// <seealso cref="es.quatavan.welvinia.melbevan.ameli.monitors.events.SimpleMovementEvent"/>
	
		[System.Serializable]
	public class AgentEventFilter:DefaultMonitorEventFilter
	{
		/// <summary>
        /// A string with the agent name composite by the filter.
		/// </summary>
		/// <seealso cref="AgentEventFilter(string)"/>
		protected internal string agent;
		/// <summary>
        /// A list with the movements of the agent.
		/// </summary>
		protected internal java.util.List movements;
		/// <summary>
        /// A variable that represents whether the filter works n auto mode.
		/// </summary>
		protected internal bool autoMoved;
		
		/// <summary>
        /// The default constructor. Creates a new agent filter.
		/// </summary>
		public AgentEventFilter():base()
		{
			agent = null;
			movements = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
			autoMoved = false;
		}
		
		/// <summary>
		/// Constructor of the agent filter. It createa an agent filter that composed by
		/// the agent name given to the filter. The filter isn't in auto mode.
		/// </summary>
		/// <param name="agent">
		/// The agent name.
		/// </param>
		/// <seealso cref="AgentEventFilter()"/>
		public AgentEventFilter(string agent):this()
		{
			this.agent = agent;
		}
		
		/// <summary> This method applies the filter to an agent attributes. It is checked if the agent name of
		/// the filter matches the agent names of the attribute.
		/// 
		/// <p> Needed by apply method</p>
		/// </summary>
		/// <param name="eventAgent">
		/// An agent name.
		/// </param>
		/// <returns> true if agent name of the filter matches some agent name of the event.
		/// </returns>
		protected internal virtual bool  applyAgent(string eventAgent)
		{
			// A filter with a null agent matches only events whose agent is also null; it is not a
			// wildcard.
			if (agent == null)
				return (eventAgent == null);
			else
				return agent.Equals(eventAgent);
		}
		
		/// <summary> It returns the agent name of the filter.
		/// </summary>
		/// <returns> the agent name of the filter.
		/// </returns>
		public virtual string getAgent()
		{
			return agent;
		}
		
		/// <summary> This method applies the filter to an object. It is checked if the object is equal to
		/// another object.
		/// 
		/// <p> This method only is needed by equals.</p>
		/// </summary>
		/// <param name="object1">
		/// An object to be checked.
		/// </param>
		/// <param name="object2">
		/// An object to be checked.
		/// </param>
		/// <seealso cref="equals"/>
		protected internal virtual bool  isEquivalent(System.Object object1, System.Object object2)
		{
			// Null-safe equality: two nulls are equivalent, and a null never equals a non-null.
			if (object1 == null)
				return (object2 == null);
			else
				return object1.Equals(object2);
		}
		
		/// <summary>
		/// Returns a list of the agent movements.
		/// </summary>
		/// <returns>
		/// A reference to the list of agent movements.
		/// </returns>
		public virtual java.util.List getMovements()
		{
			return movements;
		}
		
		/// <summary>
		/// Returns whether the agent filter is in the auto mode.
		/// </summary>
		/// <returns>
		/// A boolean with the mode of the agent filter.
		/// </returns>
		/// <seealso cref="setAutoMoved(bool)"/>
		public virtual bool isAutoMoved()
		{
			return autoMoved;
		}
		
		/// <summary> This method applies the agent filter to a SimpleSynchronizedMovementEvent
		/// event.
		/// </summary>
		/// <param name="event">
		/// The SimpleSynchronizedMovementEvent for applying the agent filter.
		/// </param>
		/// <returns> true if the filter matches to the SimpleSynchronizedMovementEvent.
		/// </returns>
		/// <seealso cref="SimpleSynchronizedMovementEvent"/>
		protected internal virtual bool  apply(SimpleSynchronizedMovementEvent @event)
		{
			// A null event matches only when the filter itself has no agent, consistent with
			// applyAgent.
			if (@event == null)
				return (agent == null);
			
			if (applyAgent(@event.getAgent()))
				return true;
			
			// If the main agent does not match, each participant of the synchronized movement is
			// checked; null entries are skipped.
			AgentAttribute[] agents = @event.getAgents();
			
			if (agents == null || agents.Length == 0)
				return false;
			
			int i;
			int cSize = agents.Length;
			for (i = 0; i < cSize; i++)
			{
				if (agents[i] != null && applyAgent(agents[i].getName()))
					return true;
			}
			
			return false;
		}
		
		/// <summary> This method applies the agent filter to a SaidMessageEvent
		/// event.
		/// </summary>
		/// <param name="event">
		/// The SaidMessageEvent for applying the agent filter.
		/// </param>
		/// <returns> true if the filter matches to the SaidMessageEvent.
		/// </returns>
		/// <seealso cref="SaidMessageEvent"/>
		public virtual bool  apply(SaidMessageEvent @event)
		{
			if (@event == null || @event.getMessage() == null)
				return false;
			
			if (applyAgent(@event.getMessage().getSender()) || applyAgent(@event.getMessage().getReceiver()))
			{
				return true;
			}
			
			// A broadcast receiver named "all" also matches when the agent's current role in the
			// scene is known and the receiver role is either "all" or that role.
			AgentAttribute receiver = @event.getMessage().getReceiver();
			if (receiver != null && "all".Equals(receiver.getName()))
			{
				// The role lookup depends on recorded movements, so this branch only matches when
				// movements have been collected, either in auto mode or through moved.
				System.String playingRole = getPlayingRole(@event);
				if (playingRole != null && ("all".Equals(receiver.getRole()) || playingRole.Equals(receiver.getRole())))
				{
					return true;
				}
			}
			
			return false;
		}
		
		/// <summary> This method applies the agent filter to a SayMessageFailedEvent
		/// event.
		/// </summary>
		/// <param name="event">
		/// The SayMessageFailedEvent for applying the agent filter.
		/// </param>
		/// <returns> true if the filter matches to the SayMessageFailedEvent.
		/// </returns>
		public virtual bool  apply(SayMessageFailedEvent @event)
		{
			if (@event == null || @event.getMessage() == null)
				return false;
			
			// A failed say is attributed only to its sender; the receiver is never checked.
			return applyAgent(@event.getMessage().getSender());
		}
		
		/// <summary> This method applies the agent filter to an agent attributes. It is checked if the agent name of
		/// the filter matches the agent name of the attribute.
		/// </summary>
		/// <param name="attributes">
		/// An agent attribure.
		/// </param>
		/// <returns> true if agent name of the filter matches with the agent name of the attribute.
		/// </returns>
		protected internal virtual bool  applyAgent(AgentAttribute attributes)
		{
			if (attributes == null)
				return (agent == null);
			
			return applyAgent(attributes.getName());
		}
		
		/// <summary>This method searchs the role being played by the agent which is the subject
		/// of the event.
		/// 
		/// <p> It assumes that the role being played is the one when the agent entered into the
		/// scene the last time before the event.</p>
		/// 
		/// <p> It may not work for all situations, but it is a fast simple approach.</p>
		/// </summary>
		/// <param name="event">
		/// A reference to the conversation event.
		/// </param>
		/// <returns> The role being played and null if the role was never played.
		/// </returns>
        public virtual string getPlayingRole(ConversationEvent @event)
		{
			// The movement list is scanned newest-first. The first movement in the same scene
			// whose timestamp is not after the event decides the result: an exit or timeout gives
			// null, and an entry gives its role. For example, with entered@10 followed by
			// exited@20, an event at 15 skips the exit and returns the entry's role, while an
			// event at 25 returns null.
			if (@event == null)
				return null;
			
			java.util.List lockObject = movements;
			
            // The list returned by synchronizedList must be locked by hand while iterating with
            // get, or concurrent adds could shift indexes mid-scan.
            lock (lockObject)
			{
				for (int i = movements.size() - 1; i >= 0; i--)
				{
					MovementEvent movement = (MovementEvent) movements.get(i);
					
					if (isEquivalent(@event, movement))
					{
						if ((movement is ExitedSceneEvent || movement is SceneNodeTimeoutEvent) && @event.getTimeStamp() >= movement.getTimeStamp())
						{
							//The agent may have left the scene earlier that the event timeStamp.
							
							//It is needed to check the time.
							
							return null;
						}
						else if ((movement is EnteredSceneEvent) && @event.getTimeStamp() >= movement.getTimeStamp())
						{
							//The agent may have entered the scene earlier that the event timeStamp.
							
							//It is needed to check the time.
							
							return ((EnteredSceneEvent) movement).getRole();
						}
					}
				}
				return null;
        }
        }
		
		/// <summary> This method checks whether a conversation event and a movement event
		/// refer to the same platform, federation, electronic institution and scene.
		/// </summary>
		/// <param name="event1">
		/// A reference to the conversation event.
		/// </param>
		/// <param name="event2">
		/// A reference to the movement event.
		/// </param>
		/// <returns> true if both events refer to the same scene. False otherwise.
		/// </returns>
		protected internal virtual bool  isEquivalent(ConversationEvent event1, MovementEvent event2)
		{
			if (event1 == null || event2 == null)
				return false;
			
			if (event2 is EnteredSceneEvent)
			{
				// An entry is matched against its target scene, because the agent is now in that
				// scene.
				return (isEquivalent(event1.getPlatform(), event2.getPlatform()) && isEquivalent(event1.getFederation(), event2.getFederation()) && isEquivalent(event1.getEInstitution(), event2.getEInstitution()) && isEquivalent(event1.getConversation(), ((EnteredSceneEvent) event2).getTarget()));
			}
			else if (event2 is ExitedSceneEvent || event2 is SceneNodeTimeoutEvent)
			{
				// An exit or timeout is matched against its source scene, because the agent is
				// leaving that scene.
				return (isEquivalent(event1.getPlatform(), event2.getPlatform()) && isEquivalent(event1.getFederation(), event2.getFederation()) && isEquivalent(event1.getEInstitution(), event2.getEInstitution()) && isEquivalent(event1.getConversation(), event2.getSource()));
			}
			
			return false;
		}
		
		/// <summary>
		/// Constructor of the agent filter. It createa an agent filter that composed by
		/// the agent name and the mode given to the filter.
		/// </summary>
		/// <param name="agent">
		/// The agent name.
		/// </param>
        /// <param name="autoMoved">
        /// The mode given to the filter.
		/// </param>
		public AgentEventFilter(string agent, bool autoMoved):this(agent)
		{
            // This simply stores the given mode; the integer round trip does not change the value.
            int temp = (autoMoved)?1:0;
			this.autoMoved = (temp!=0)?true:false;
		}
		
		/// <summary>
		/// Sets the agent name of the filter.
		/// </summary>
        /// <param name="agent">
        /// The agent name.
        /// </param>
		/// <seealso cref="getAgent()"/>
		/// <seealso cref="AgentEventFilter(string)"/>
		public virtual void  setAgent(string agent)
		{
			this.agent = agent;
		}
		
		/// <summary>
		/// Removes the agent movements from the list of movements.
		/// </summary>
		public virtual void  clearMovements()
		{
			movements.clear();
		}
		
		/// <summary>
		/// Sets the mode of the filter.
		/// </summary>
        /// <param name="autoMoved">
        /// The mode of the filter.
        /// </param>
        public virtual void  setAutoMoved(bool autoMoved)
		{
            int temp = (autoMoved)?1:0;
			this.autoMoved = (temp!=0)?true:false;
		}
		
		/// <summary>
		/// Adds a specified movement (an object of type
		/// <c>EnteredSceneEvent</c>
		/// ) to
		/// the list of the agent movements.
		/// </summary>
		/// <param name="event">
		/// The entered movement to be added to the list of agent movements.
		/// </param>
		public virtual bool  moved(EnteredSceneEvent @event)
		{
			// Only movements of this filter's agent are recorded, so the role lookup never sees
			// other agents' moves.
			if (@event == null || !(applyAgent(@event.getAgent())))
				return false;
			
            return movements.add(@event);
		}
		
		/// <summary>
		/// Adds a specified movement (an object of type
		/// <c>ExitedSceneEvent</c>
		/// )
		/// to the list of the agent movements.
		/// </summary>
		/// <param name="event">
		/// The exited movement to be added to the list of agent movements.
		/// </param>
		public virtual bool  moved(ExitedSceneEvent @event)
		{
			if (@event == null || !(applyAgent(@event.getAgent())))
				return false;
			
            return movements.add(@event);
		}
		
		/// <summary>
		/// It adds a specified movement (an object of type
		/// <c>SceneNodeTimeoutEvent</c>
		/// )
		/// to the list of agent movements.
		/// </summary>
		/// <param name="event">
        /// The time-out of the scene node in the movement to be added to the list of agent movements.
		/// </param>
		public virtual bool  moved(SceneNodeTimeoutEvent @event)
		{
			if (@event == null || !(applyAgent(@event.getAgent())))
				return false;
			
            return movements.add(@event);
		}
		
		/// <summary>
		/// This method compares the specified object with this agent filter for equality.
		/// Returns true if the given object is equal according to the base filter and both
		/// agent filters have the same agent name, the same movements and the same mode.
		/// </summary>
		/// <param name="object">the object to be compared for equality with this filter.</param>
		/// <returns>
		/// the value true if the specified object is equal to this filter.
		/// </returns>
		/// <seealso cref="hashCode"/>
		public override bool  equals(System.Object @object)
		{
			if (base.equals(@object))
			{
				// The cast assumes base.equals has already rejected objects of any other class.
				AgentEventFilter filter = (AgentEventFilter) @object;
				
				// Equality includes the recorded movements, so two filters for the same agent stop
				// being equal once their histories differ.
				return (isEquivalent(agent, filter.getAgent()) && isEquivalent(movements, filter.getMovements()) && (autoMoved == filter.isAutoMoved()));
			}
			return false;
		}
		
		/// <summary>
		/// Returns the hash code for this agent filter. The hash code is computed using
		/// the string hash code of the agent name, the movements and the mode.
		/// </summary>
		/// <returns>
		/// the hash code value for this agent filter.
		/// </returns>
		/// <seealso cref="DefaultMonitorEventFilter.hashCode"/>
		public override int hashCode()
		{
			int hashCode = base.hashCode();
			hashCode *= 31;
			
			if (agent != null)
				hashCode += java.lang.String.instancehelper_hashCode(agent);
            hashCode *= 31;

            if (movements != null)
                hashCode += movements.GetHashCode();
            hashCode *= 31;
			// 1231 and 1237 are the constants java.lang.Boolean.hashCode uses for true and false.
			hashCode += (autoMoved)?1231:1237;
			
			return hashCode;
		}
		
		/// <summary>
		/// This method applies this agent filter to the specified monitor events.
		/// </summary>
		/// <param name="event">
		/// the event to check if it matches the event filter condition.
		/// If the filter returns true, the action of the given filter is started.
		/// In the case of this agent monitor event filter, this event is about
		/// a specified agent.
		/// </param>
		/// <seealso cref="MonitorEventFilter.apply"/>
		public override bool  apply(MonitorEvent @event)
		{
			// Branch order matters: SimpleSynchronizedMovementEvent is tested before
			// MovementEvent, so a type that is both reaches its own overload.
			if (@event is AgentPlatformEvent)
			{
				return applyAgent(((AgentPlatformEvent) @event).getAgent());
			}
			else if (@event is AgentFederationEvent)
			{
				return applyAgent(((AgentFederationEvent) @event).getAgent());
			}
			else if (@event is AgentEInstitutionEvent)
			{
				return applyAgent(((AgentEInstitutionEvent) @event).getAgent());
			}
			else if (@event is AgentPerformativeStructureEvent)
			{
				return applyAgent(((AgentPerformativeStructureEvent) @event).getAgent());
			}
			else if (@event is SimpleSynchronizedMovementEvent)
			{
				return apply((SimpleSynchronizedMovementEvent) @event);
			}
			else if (@event is MovementEvent)
			{
				bool result = applyAgent(((MovementEvent) @event).getAgent());
				// In auto mode, entry, exit or timeout events of this filter's agent are
				// recorded, as moved does.
				if (autoMoved && result)
				{
					if ((@event is EnteredSceneEvent) || (@event is ExitedSceneEvent) || (@event is SceneNodeTimeoutEvent))
					{
						movements.add(@event);
					}
				}
				
				return result;
			}
			else if (@event is SaidMessageEvent)
			{
				return apply((SaidMessageEvent) @event);
			}
			else if (@event is SayMessageFailedEvent)
			{
				return apply((SayMessageFailedEvent) @event);
			}
			// Event types not listed here never match.
			return false;
		}
    }
}
