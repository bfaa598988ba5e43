/*
 * Marks a scene message that was said. It adds no fields to SceneMessageEvent: every constructor
 * passes its arguments straight through, and equality, hashing and the text form are inherited
 * unchanged. The two field constructors differ only in whether the caller supplies the time stamp
 * or leaves it to the base.
 */
using System;


namespace es.quatavan.welvinia.melbevan.ameli.monitors.events {
	
	public class SaidMessageEvent:SceneMessageEvent {
		
		public SaidMessageEvent(long timeStamp, System.String platform, System.String federation, System.String eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructureRef, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene, System.String state, es.quatavan.welvinia.melbevan.ameli.content.SceneMessage msg):base(timeStamp, platform, federation, eInstitution, performativeStructureRef, scene, state, msg) { }
		
		public SaidMessageEvent(System.String platform, System.String federation, System.String eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructureRef, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene, System.String state, es.quatavan.welvinia.melbevan.ameli.content.SceneMessage msg) : base(platform, federation, eInstitution, performativeStructureRef, scene, state, msg) { }
		
		public SaidMessageEvent() { }
		
		public SaidMessageEvent(SaidMessageEvent @event) : base(@event) { }
	}
}
