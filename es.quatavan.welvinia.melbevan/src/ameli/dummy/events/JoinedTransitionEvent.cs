/*
 * Reports that an agent has joined a transition. The class extends EnteredTransitionEvent without
 * adding state, and each constructor passes its arguments straight to the matching base
 * constructor. The conversation attributes are named source and target here and keep those
 * positions when handed to the base.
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
	/// An event fired by an agent when it joined to a transition.
	/// </summary>
	/// <version>  $Revision: 1.4 $Date: 24/12/2006
	/// </version>
	public class JoinedTransitionEvent : es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredTransitionEvent {
		
		
		/// <summary>
		/// Takes no time stamp and forwards without one, leaving any stamp to the base constructor.
		/// </summary>
		[LineNumberTable(new byte[] {98, 243, 75})]
		public JoinedTransitionEvent(string platform, string federation, string eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructure, string agent, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute source, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute target, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents) : 
				base(platform, federation, eInstitution, performativeStructure, agent, source, target, agents) {
		}
		
		/// <summary>
		/// empty constructor
		/// </summary>
		[LineNumberTable(new byte[] {28, 166})]
		public JoinedTransitionEvent() : 
				base() {
		}
		
		/// <summary>
		/// Same arguments as the constructor above, preceded by a caller-chosen time stamp.
		/// </summary>
		[LineNumberTable(new byte[] {58, 245, 76})]
		public JoinedTransitionEvent(long timeStamp, string platform, string federation, string eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructure, string agent, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute source, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute target, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents) : 
				base(timeStamp, platform, federation, eInstitution, performativeStructure, agent, source, target, agents) {
		}
		
		/// <summary>
		/// Copy constructor. All copying, including how a null source is treated, happens in
		/// EnteredTransitionEvent.
		/// </summary>
		[LineNumberTable(new byte[] {120, 135})]
		public JoinedTransitionEvent(es.quatavan.welvinia.melbevan.ameli.dummy.events.JoinedTransitionEvent @event) : 
				base(@event) {
		}
	}
}
