/*
 * Implements the eInstitution interface as one event per call. Each method builds its event from
 * factory, copies its arguments onto it unchanged, and hands it to fireMELBEVANEvent. No method
 * waits for a reply or returns a value. Callers get no result from these methods, so any answer
 * must come back through another channel. Subclasses override fireMELBEVANEvent to wrap events,
 * and every method here goes through that override. Arguments, arrays and nulls included, are not
 * checked; factory must be set before any method is called.
 */
using System;
using IKVM.Attributes;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel;
using es.quatavan.welvinia.melbevan.common.events;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.abuilder.layers.@event.model;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event
{
	[Implements("es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionInterface")]
	public class EInstitutionInterfaceToMELBEVANEvent:DefaultMELBEVANEventDispatcher, EInstitutionInterface
	{
		/// <summary>
		/// Builds one event per method call; there is no null check before use.
		/// </summary>
		protected internal EInstitutionInterfaceEventFactory factory;
		
		
		/// <summary>
		/// Stores the factory through its setter after the base constructor has taken the listener.
		/// </summary>
		[LineNumberTable(new byte[]{88, 105, 135})]
		public EInstitutionInterfaceToMELBEVANEvent(MELBEVANEventListener listener, EInstitutionInterfaceEventFactory factory):base(listener)
		{
			setEInstitutionInterfaceEventFactory(factory);
		}

		public virtual void  setEInstitutionInterfaceEventFactory(EInstitutionInterfaceEventFactory factory)
		{
			this.factory = factory;
		}
		
		/// <summary>
		/// Leaves listener and factory null until their setters are called.
		/// </summary>
		[LineNumberTable(new byte[]{72, 136})]
		public EInstitutionInterfaceToMELBEVANEvent():this((MELBEVANEventListener) null, (EInstitutionInterfaceEventFactory) null)
		{
		}
		
		public virtual EInstitutionInterfaceEventFactory getEInstitutionInterfaceEventFactory()
		{
			return this.factory;
		}
		
		[LineNumberTable(new byte[]{160, 69, 140, 135, 135})]
		public virtual void  accessScenes(ConversationAttribute from)
		{	 
			// Here the given node is stored as the transition node, while accessTransitions stores
			// its node as the protocol node; receivers read the event by those fields.
			AccessProtocolNodesEvent event_Renamed = factory.buildAccessProtocolNodesEvent();
			event_Renamed.setTransitionNode(from);
			this.fireMELBEVANEvent(event_Renamed);
		}
		
		[LineNumberTable(new byte[]{160, 88, 140, 135, 135})]
		public virtual void  accessTransitions(ConversationAttribute from)
		{			
			AccessTransitionNodesEvent event_Renamed = factory.buildAccessTransitionNodesEvent();
			event_Renamed.setProtocolNode(from);
			this.fireMELBEVANEvent(event_Renamed);
		}
		
		[LineNumberTable(new byte[]{160, 106, 108, 135, 135})]
		public virtual void  exitScene(ConversationAttribute from)
		{
			ExitFromSceneEvent event_Renamed = factory.buildExitFromSceneEvent();
			event_Renamed.setSceneNode(from);
			this.fireMELBEVANEvent(event_Renamed);
		}
		
		[LineNumberTable(new byte[]{160, 125, 140, 103, 135, 135})]
		public virtual void  moveToScenes(ConversationAttribute from, WayAttribute[] to)
		{			
			// Carries the transition node together with the array of ways, both as given.
			MoveToProtocolNodesEvent event_Renamed = factory.buildMoveToProtocolNodesEvent();
			event_Renamed.setTransitionNode(from);
			event_Renamed.setWays(to);
			this.fireMELBEVANEvent(event_Renamed);
		}
		
		[LineNumberTable(new byte[]{160, 150, 108, 103, 103, 135, 135})]
		public virtual void  moveToTransition(ConversationAttribute from, System.String to, AgentAttribute[] agents)
		{			
			// The target transition is given by name, not by a node, unlike joinToTransition.
			MoveToTransitionEvent event_Renamed = factory.buildMoveToTransitionEvent();
			event_Renamed.setProtocolNode(from);
			event_Renamed.setTransitionName(to);
			event_Renamed.setAgents(agents);
			this.fireMELBEVANEvent(event_Renamed);
		}
		
		[LineNumberTable(new byte[]{160, 176, 140, 103, 103, 135, 135})]
		public virtual void  joinToTransition(ConversationAttribute from, ConversationAttribute to, AgentAttribute[] agents)
		{			
			// Both ends are nodes here: the protocol node to leave and the transition node to
			// join, plus the agents.
			JoinToTransitionEvent event_Renamed = factory.buildJoinToTransitionEvent();
			event_Renamed.setProtocolNode(from);
			event_Renamed.setTransitionNode(to);
			event_Renamed.setAgents(agents);
			this.fireMELBEVANEvent(event_Renamed);
		}
		
		[LineNumberTable(new byte[]{160, 201, 140, 103, 135, 135})]
		public virtual void  saySceneMessage(ConversationAttribute from, SceneMessage msg)
		{
			// The scene node and the message travel together in one event.
			SaySceneMessageEvent event_Renamed = factory.buildSaySceneMessageEvent();
			event_Renamed.setSceneNode(from);
			event_Renamed.setMessage(msg);
			this.fireMELBEVANEvent(event_Renamed);
		}
		
		[LineNumberTable(new byte[]{160, 220, 140, 135, 135})]
		public virtual void  stayAndGoScene(ConversationAttribute from)
		{			
			// Carries only the scene node; the same holds for possibleMessages below.
			StayAndGoSceneEvent event_Renamed = factory.buildStayAndGoSceneEvent();
			event_Renamed.setSceneNode(from);
			this.fireMELBEVANEvent(event_Renamed);
		}
		
		[LineNumberTable(new byte[]{160, 238, 140, 135, 135})]
		public virtual void  possibleMessages(ConversationAttribute from)
		{			
			PossibleMessagesInSceneEvent event_Renamed = factory.buildPossibleMessagesInSceneEvent();
			event_Renamed.setSceneNode(from);
			this.fireMELBEVANEvent(event_Renamed);
		}
		
		[LineNumberTable(new byte[]{161, 17, 108, 103, 103, 103, 104, 104, 136, 135})]
		public virtual void  moveTo(ConversationAttribute source, ConversationAttribute transition, AgentAttribute[] agents, WayAttribute[] destinations, int tries, long timeBetweenTries)
		{
			// Combines the protocol node, transition, agents and destinations in one event. tries
			// and timeBetweenTries are copied without range checks, so zero or negative values
			// reach the receiver as given.
			MoveToEvent event_Renamed = factory.buildMoveToEvent();
			event_Renamed.setProtocolNode(source);
			event_Renamed.setTransitionNode(transition);
			event_Renamed.setAgents(agents);
			event_Renamed.setDestinations(destinations);
			event_Renamed.setTries(tries);
			event_Renamed.setTimeBetweenTries(timeBetweenTries);
			this.fireMELBEVANEvent(event_Renamed);
		}
	}
}
