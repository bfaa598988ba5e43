/*
 * Describes an agent leaving a scene by holding a scene node and an agent on top of the base
 * agent-interface event. Every constructor routes both values through the setters, using either
 * the base default time stamp or an explicit one. Equality runs in stages: reference identity,
 * then the interface type test plus the base comparison, then the null-tolerant helpers
 * equalsSceneNode and equalsAgent. hashCode folds the same two fields into the base hash with a
 * factor of 31.
 */
using es.quatavan.welvinia.melbevan;
using es.quatavan.welvinia.melbevan.ameli.content;
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

using ExitedAgentFromSceneEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.ExitedAgentFromSceneEvent;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	[Implements(new System.String[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.ExitedAgentFromSceneEvent" })]
	public class ExitedAgentFromSceneEventImpl:AgentInterfaceEventImpl, ExitedAgentFromSceneEvent
	{
		public virtual void setSceneNode(ConversationAttribute sceneNode)
		{
			this.sceneNode = sceneNode;
		}


		public virtual void  setAgent(AgentAttribute agent)
		{
			this.agent = agent;
		}


		// Compares the scene nodes while tolerating nulls. A null argument gives false, and two
		// null scene nodes count as equal. Otherwise the result comes from the stored node's own
		// equals.
		[LineNumberTable(new byte[] { 160, 111, 131, 130, 136, 205 }), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool  equalsSceneNode(ExitedAgentFromSceneEvent event_Renamed)
		{
			if (event_Renamed == null)
			{
				return false;
			}
			
			if (this.sceneNode == null)
			{
				return (event_Renamed.getSceneNode() == null?1:0) != 0;
			}
			
			return this.sceneNode.equals(event_Renamed.getSceneNode());
		}


		// Follows the same null-tolerant rule as equalsSceneNode, applied to the agent field.
		[LineNumberTable(new byte[] { 160, 136, 131, 130, 136, 205 }), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool  equalsAgent(ExitedAgentFromSceneEvent event_Renamed)
		{
			if (event_Renamed == null)
			{
				return false;
			}
			
			if (this.agent == null)
			{
				return (event_Renamed.getAgent() == null?1:0) != 0;
			}
			
			return this.agent.equals(event_Renamed.getAgent());
		}

		// This field stays null after the parameterless constructor, so equality, hashCode and
		// toString each handle null explicitly.
		protected internal ConversationAttribute sceneNode;

		protected internal AgentAttribute agent;

		// Leaves both fields null, and the time stamp comes from the base class's parameterless
		// constructor.
		[LineNumberTable(new byte[] { 43, 136 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ExitedAgentFromSceneEventImpl() : this(null, null)
		{
		}


		[LineNumberTable(new byte[] { 57, 136, 103, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ExitedAgentFromSceneEventImpl(ConversationAttribute sceneNode, AgentAttribute agent)
		{
			 
			setSceneNode(sceneNode);
			setAgent(agent);
		}

		[LineNumberTable(new byte[] { 78, 105, 103, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ExitedAgentFromSceneEventImpl(long timeStamp, ConversationAttribute sceneNode, AgentAttribute agent):base(timeStamp)
		{
			 
			setSceneNode(sceneNode);
			setAgent(agent);
		}
		public virtual ConversationAttribute getSceneNode()
		{
			return this.sceneNode;
		}


		public virtual AgentAttribute getAgent()
		{
			return this.agent;
		}


		[LineNumberTable(new byte[] { 160, 80, 132, 130, 209, 167, 247, 69 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(System.Object object_Renamed)
		{
			// If instances are the same
			if (((System.Object) this == object_Renamed))
			{
				return true;
			}
			
			// If element is an event
			if (object_Renamed is ExitedAgentFromSceneEvent && base.equals(object_Renamed))
			{
				// The type test in the condition above guarantees that this cast succeeds.
				ExitedAgentFromSceneEvent event_Renamed = (ExitedAgentFromSceneEvent) object_Renamed;
				// Both fields must match. Because of short-circuit evaluation, the agents are
				// compared only when the scene nodes already match.
				return equalsSceneNode(event_Renamed) && equalsAgent(event_Renamed)?true:false;
			}
			
			// Another case
			return false;
		}


		[LineNumberTable(new byte[] { 160, 162, 135, 101, 136, 174, 101, 136, 174 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			// Each null field adds 0. For example, a base hash of 7, a scene node hash of 3 and a
			// null agent give (7*31+3)*31 = 6820.
			int hash = base.hashCode();
			
			hash *= 31;
			if (this.sceneNode != null) hash += this.sceneNode.hashCode();
			
			hash *= 31;
			if (this.agent != null) hash += this.agent.hashCode();
			
			return hash;
		}


		[LineNumberTable(300), MethodImpl(MethodImplOptions.NoInlining)]
		public override System.String toString()
		{
			// Null fields print as null through the Java StringBuilder, for example
			// ExitedAgentFromSceneEvent(timeStamp:5, sceneNode:null, agent:null).
			return new java.lang.StringBuilder().append("ExitedAgentFromSceneEvent").append("(timeStamp:").append(timeStamp).append(", sceneNode:").append((System.Object) sceneNode).append(", agent:").append((System.Object) agent).append(")").toString();
		}


	}
}
