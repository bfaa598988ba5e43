/*
 * Describes an exit from a scene by adding one scene node to the base agent-interface event. Every
 * constructor stores the node through setSceneNode, with either the base default time stamp or an
 * explicit one. Equality checks reference identity first, then the interface type and the base
 * comparison, then the null-tolerant helper equalsSceneNode. hashCode mixes the same node into the
 * base hash.
 */
using es.quatavan.welvinia.melbevan;
using es.quatavan.welvinia.melbevan.ameli.content;
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

using ExitedFromSceneEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.ExitedFromSceneEvent;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	[Implements(new System.String[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.ExitedFromSceneEvent" })]
	public class ExitedFromSceneEventImpl:AgentInterfaceEventImpl, ExitedFromSceneEvent
	{
		public virtual void setSceneNode(ConversationAttribute sceneNode)
		{
			this.sceneNode = sceneNode;
		}


		// A null argument gives false, and two null scene nodes are equal. Otherwise the result is
		// the stored node's equals applied to the other node.
		[LineNumberTable(new byte[] { 160, 73, 131, 130, 136, 205 }), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool  equalsSceneNode(ExitedFromSceneEvent event_Renamed)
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

		// This field is null after the parameterless constructor, and every comparison, hash and
		// print path allows for that.
		protected internal ConversationAttribute sceneNode;

		// The cast picks the single-node constructor, so the node is null and the base class's
		// default time stamp applies.
		[LineNumberTable(new byte[] { 37, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ExitedFromSceneEventImpl() : this((ConversationAttribute) null)
		{
		}


		[LineNumberTable(new byte[] { 47, 136, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ExitedFromSceneEventImpl(ConversationAttribute sceneNode)
		{
			 
			setSceneNode(sceneNode);
		}

		[LineNumberTable(new byte[] { 64, 105, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ExitedFromSceneEventImpl(long timeStamp, ConversationAttribute sceneNode):base(timeStamp)
		{
			 
			setSceneNode(sceneNode);
		}
		public virtual ConversationAttribute getSceneNode()
		{
			return this.sceneNode;
		}


		[LineNumberTable(new byte[] { 107, 132, 130, 209, 167, 202 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(System.Object object_Renamed)
		{
			// If instances are the same
			if (((System.Object) this == object_Renamed))
			{
				return true;
			}
			
			// If element is an event
			if (object_Renamed is ExitedFromSceneEvent && base.equals(object_Renamed))
			{
				// This cast cannot fail, because the interface test in the condition has already
				// passed.
				ExitedFromSceneEvent event_Renamed = (ExitedFromSceneEvent) object_Renamed;
				// Equality here rests on the base fields plus this one node.
				return equalsSceneNode(event_Renamed);
			}
			
			// Another case
			return false;
		}


		[LineNumberTable(new byte[] { 160, 99, 135, 101, 136, 174 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			// A null node adds 0. For example, a base hash of 7 and a node hash of 3 give 7*31+3 =
			// 220, and a null node gives 217.
			int hash = base.hashCode();
			
			hash *= 31;
			if (this.sceneNode != null) hash += this.sceneNode.hashCode();
			
			return hash;
		}


		[LineNumberTable(231), MethodImpl(MethodImplOptions.NoInlining)]
		public override System.String toString()
		{
			// A null node prints as null, for example ExitedFromSceneEvent(timeStamp:5,
			// sceneNode:null).
			return new java.lang.StringBuilder().append("ExitedFromSceneEvent").append("(timeStamp:").append(timeStamp).append(", sceneNode:").append((System.Object) sceneNode).append(")").toString();
		}


	}
}
