/*
 * Defines the event for an agent moving to a transition. It has the same base, the same
 * constructor shapes and the same MELBEVANActionEvent declaration as the join-to-transition event,
 * and it adds no state. The two can therefore be told apart only by their runtime type, so code
 * that dispatches on type must check each class separately.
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
	/// An event fired by an agent when it move to a transition.
	/// </summary>
	/// <version>  $Revision: 1.6 $ 26/12/2006
	/// </version>
	[Implements(new string[]{"es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent"})]
	public class MoveToTransitionEvent : es.quatavan.welvinia.melbevan.ameli.monitors.events.SimpleSynchronizedMovementEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent {
		
		
		// Copy constructor. The base constructor does all the copying.
		[LineNumberTable(new byte[] {160, 66, 135})]
		public MoveToTransitionEvent(es.quatavan.welvinia.melbevan.ameli.dummy.events.MoveToTransitionEvent @event) : 
				base(@event) {
		}
		
		// Forwards scene, transition and agents in that order without a time stamp, which is left
		// to the base constructor.
		[LineNumberTable(new byte[] {108, 243, 75})]
		public MoveToTransitionEvent(string platform, string federation, string eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructure, string agent, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transition, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents) : 
				base(platform, federation, eInstitution, performativeStructure, agent, scene, transition, agents) {
		}
		
		/// <summary>
		/// empty constructor
		/// </summary>
		[LineNumberTable(new byte[] {36, 134})]
		public MoveToTransitionEvent() : 
				base() {
		}
		
		// Explicit time stamp variant. All other arguments are forwarded in the same order as the
		// constructor above.
		[LineNumberTable(new byte[] {66, 245, 77})]
		public MoveToTransitionEvent(long timeStamp, string platform, string federation, string eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructure, string agent, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transition, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents) : 
				base(timeStamp, platform, federation, eInstitution, performativeStructure, agent, scene, transition, agents) {
		}
	}
}
