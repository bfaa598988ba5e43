/*
 * Describes a failed attempt to join a transition. It extends MoveToTransitionFailedEvent and adds
 * nothing of its own, so each constructor forwards to the base. The two copy constructors differ
 * in their source: one clones an earlier failure, and the other turns the JoinToTransitionEvent
 * that was attempted, plus a Reason, into the failure report.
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
	/// An event fired by an agent when it fails to a transition.
	/// </summary>
	/// <version>  $Revision: 1.4 $Date: 24/12/2006
	/// </version>
	public class JoinToTransitionFailedEvent : es.quatavan.welvinia.melbevan.ameli.monitors.events.MoveToTransitionFailedEvent {
		
		
		/// <summary>
		/// Builds the failure from the join event itself, so the caller does not repeat the
		/// platform, agents and other attributes. The Reason is passed alongside it to the base.
		/// </summary>
		[LineNumberTable(new byte[] {160, 80, 136})]
		public JoinToTransitionFailedEvent(es.quatavan.welvinia.melbevan.ameli.dummy.events.JoinToTransitionEvent @event, es.quatavan.welvinia.melbevan.ameli.content.Reason reason) : 
				base(@event, reason) {
		}
		
		/// <summary>
		/// Stamps the event with the current time in milliseconds from System.currentTimeMillis. It
		/// then forwards through the same base constructor that the timestamped overload uses.
		/// </summary>
		[LineNumberTable(new byte[] {104, 250, 77})]
		public JoinToTransitionFailedEvent(string platform, string federation, string eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructure, string agent, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transition, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents, es.quatavan.welvinia.melbevan.ameli.content.Reason reason) : 
				base(java.lang.System.currentTimeMillis(), platform, federation, eInstitution, performativeStructure, agent, scene, transition, agents, reason) {
		}
		
		/// <summary>
		/// empty constructor
		/// </summary>
		[LineNumberTable(new byte[] {29, 166})]
		public JoinToTransitionFailedEvent() : 
				base() {
		}
		
		/// <summary>
		/// Explicit time stamp variant. The reason comes last, after the agents array, exactly as
		/// the base expects it.
		/// </summary>
		[LineNumberTable(new byte[] {61, 247, 77})]
		public JoinToTransitionFailedEvent(long timeStamp, string platform, string federation, string eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructure, string agent, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transition, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents, es.quatavan.welvinia.melbevan.ameli.content.Reason reason) : 
				base(timeStamp, platform, federation, eInstitution, performativeStructure, agent, scene, transition, agents, reason) {
		}
		
		/// <summary>
		/// Copies another failure event. The base constructor decides what is copied and how a null
		/// source is handled.
		/// </summary>
		[LineNumberTable(new byte[] {160, 64, 135})]
		public JoinToTransitionFailedEvent(es.quatavan.welvinia.melbevan.ameli.dummy.events.JoinToTransitionFailedEvent @event) : 
				base(@event) {
		}
	}
}
