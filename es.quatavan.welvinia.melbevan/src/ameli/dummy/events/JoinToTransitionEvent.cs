/*
 * Defines the event for an agent joining a transition. The type adds no fields or logic of its
 * own. Every constructor hands its arguments unchanged to SimpleSynchronizedMovementEvent. The
 * class differs from its base only by its distinct type and by declaring MELBEVANActionEvent, so
 * code that accepts that interface can take it.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using ikvm.runtime;
using java.io;
using java.lang;
using java.lang.reflect;
using java.util;
using java.util.concurrent;
using java.util.concurrent.locks;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using es.quatavan.welvinia.melbevan.common.events;
namespace es.quatavan.welvinia.melbevan.ameli.dummy.events {
	/// <summary>
	/// An event fired by an agent when join to a transition.
	/// </summary>
	/// <version>  $Revision: 1.5 $ 26/12/2006 
	/// </version>
	[Implements(new string[]{"es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent"})]
	public class JoinToTransitionEvent : es.quatavan.welvinia.melbevan.ameli.monitors.events.SimpleSynchronizedMovementEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent {
		
		
		// Copy constructor. Whatever copying or null handling happens is done entirely by the base
		// constructor.
		[LineNumberTable(new byte[] {124, 135})]
		public JoinToTransitionEvent(es.quatavan.welvinia.melbevan.ameli.dummy.events.JoinToTransitionEvent @event) : 
				base(@event) {
		}
		
		// Passes no time stamp, so any stamp this event carries is left to the base constructor.
		[LineNumberTable(new byte[] {102, 243, 75})]
		public JoinToTransitionEvent(string platform, string federation, string eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructure, string agent, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transition, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents) : 
				base(platform, federation, eInstitution, performativeStructure, agent, scene, transition, agents) {
		}
		
		/// <summary>
		/// empty constructor
		/// </summary>
		[LineNumberTable(new byte[] {30, 166})]
		public JoinToTransitionEvent() : 
				base() {
		}
		
		// Unlike the constructor above, the caller chooses the time stamp. The remaining arguments
		// keep the same order as there and reach the base unchanged.
		[LineNumberTable(new byte[] {61, 245, 76})]
		public JoinToTransitionEvent(long timeStamp, string platform, string federation, string eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructure, string agent, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transition, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents) : 
				base(timeStamp, platform, federation, eInstitution, performativeStructure, agent, scene, transition, agents) {
		}
	}
}
