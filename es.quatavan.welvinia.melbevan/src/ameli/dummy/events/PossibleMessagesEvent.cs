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
	/// An event that an agent fires when ask for the possible messages in a scene.
	/// </summary>
	/// <version>  $Revision: 1.4 $Date: 13/02/2007
	/// </version>
	[Implements(new string[]{"es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent"})]
	public class PossibleMessagesEvent : es.quatavan.welvinia.melbevan.ameli.monitors.events.ConversationEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent {
		// Copy constructor. No fields are added here, so the base copy is complete. Unlike the
		// movement events, this event carries no agent name, only the location being asked about.
		// The overload without a time stamp stamps the event with the current time in
		// milliseconds.
		[LineNumberTable(new byte[] {106, 135})]
		public PossibleMessagesEvent(es.quatavan.welvinia.melbevan.ameli.dummy.events.PossibleMessagesEvent @event) : 
				base(@event) {
		}
		
		/// <summary>
		/// construct a PossibleMessagesEvent
		/// </summary>
		/// <param name="platform">the name of the platform (ignored)
		/// </param>
		/// <param name="federation">the name of the federation
		/// </param>
		/// <param name="eInstitution">the name of the eInstitution
		/// </param>
		/// <param name="performativeStructure">the name of the performative structure
		/// </param>
		/// <param name="scene">the name of the scene
		/// </param>
		[LineNumberTable(new byte[] {55, 242, 73})]
		public PossibleMessagesEvent(string platform, string federation, string eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructure, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene) : 
				base(java.lang.System.currentTimeMillis(), platform, federation, eInstitution, performativeStructure, scene) {
		}
		
		/// <summary>
		/// empty contructor
		/// </summary>
		[LineNumberTable(new byte[] {32, 134})]
		public PossibleMessagesEvent() : 
				base() {
		}
		
		/// <summary>
		/// contructor with parameters
		/// </summary>
		/// <param name="timeStamp">the time stamp when the message was sent
		/// </param>
		/// <param name="platform">the name of the platform (ignored)
		/// </param>
		/// <param name="federation">the name of the federation
		/// </param>
		/// <param name="eInstitution">the name of the eInstitution
		/// </param>
		/// <param name="performativeStructure">the name of the performative structure
		/// </param>
		/// <param name="scene">the name of the scene
		/// </param>
		[LineNumberTable(new byte[] {87, 239, 73})]
		public PossibleMessagesEvent(long timeStamp, string platform, string federation, string eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructure, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene) : 
				base(timeStamp, platform, federation, eInstitution, performativeStructure, scene) {
		}
	}
}
