/*
 * Represents an agent sending a message within a scene. It extends SceneMessageEvent and declares
 * MELBEVANActionEvent without adding fields. The scene's state string and the SceneMessage travel
 * with the common attributes to the base.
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
	/// An event fired by an agent when message another agent.
	/// </summary>
	/// <version>  $Revision: 1.5 $ 
	/// 26/12/2006 
	/// </version>
	[Implements(new string[]{"es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent"})]
	public class SayMessageEvent : es.quatavan.welvinia.melbevan.ameli.monitors.events.SceneMessageEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent {
		
		
		// Copy constructor, handled wholly by SceneMessageEvent.
		[LineNumberTable(new byte[] {117, 135})]
		public SayMessageEvent(es.quatavan.welvinia.melbevan.ameli.dummy.events.SayMessageEvent @event) : 
				base(@event) {
		}
		
		// Delegates to the timestamped constructor below with the current time in milliseconds, so
		// both paths reach the base through one constructor.
		[LineNumberTable(new byte[] {96, 246, 75})]
		public SayMessageEvent(string platform, string federation, string eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructure, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene, string state, es.quatavan.welvinia.melbevan.ameli.content.SceneMessage message) : 
				this(java.lang.System.currentTimeMillis(), platform, federation, eInstitution, performativeStructure, scene, state, message) {
		}
		
		// The only constructor here that calls the parameterised base constructor. State comes
		// before message in the argument list.
		[LineNumberTable(new byte[] {59, 243, 75})]
		public SayMessageEvent(long timeStamp, string platform, string federation, string eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructure, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene, string state, es.quatavan.welvinia.melbevan.ameli.content.SceneMessage message) : 
				base(timeStamp, platform, federation, eInstitution, performativeStructure, scene, state, message) {
		}
		
		// Leaves every attribute to the base's no-argument constructor.
		[LineNumberTable(new byte[] {29, 198})]
		public SayMessageEvent() : 
				base() {
		}
	}
}
