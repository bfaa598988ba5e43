/*
 * Represents an agent's stay-and-go action, described by the agent name and a scene on top of the
 * platform attributes. It extends MovementEvent, declares MELBEVANActionEvent and adds no state of
 * its own.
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
	/// An event fired by an agent when stay and go.
	/// </summary>
	/// <version>  $Revision: 1.3 $Date: 13/02/2007
	/// </version>
	[Implements(new string[]{"es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent"})]
	public class StayAndGoEvent : es.quatavan.welvinia.melbevan.ameli.monitors.events.MovementEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent {
		
		
		// Copy constructor. All copying is done in MovementEvent.
		[LineNumberTable(new byte[] {112, 135})]
		public StayAndGoEvent(es.quatavan.welvinia.melbevan.ameli.dummy.events.StayAndGoEvent @event) : 
				base(@event) {
		}
		
		// Supplies System.currentTimeMillis as the time stamp and calls the base directly rather
		// than the timestamped constructor below. Both reach the same base constructor.
		[LineNumberTable(new byte[] {91, 244, 74})]
		public StayAndGoEvent(string platform, string federation, string eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructure, string agent, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene) : 
				base(java.lang.System.currentTimeMillis(), platform, federation, eInstitution, performativeStructure, agent, scene) {
		}
		
		/// <summary>
		/// empty constructor
		/// </summary>
		[LineNumberTable(new byte[] {29, 198})]
		public StayAndGoEvent() : 
				base() {
		}
		
		// Caller-chosen time stamp. Otherwise identical to the constructor above.
		[LineNumberTable(new byte[] {57, 241, 74})]
		public StayAndGoEvent(long timeStamp, string platform, string federation, string eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructure, string agent, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene) : 
				base(timeStamp, platform, federation, eInstitution, performativeStructure, agent, scene) {
		}
	}
}
