/*
 * Query event asking which access transitions a conversation currently has.
 * DefaultCurrentAccessTransitionsEvent takes such a query in its constructors. Construction and
 * comparison are left to the conversation event base, and equals adds only an interface check.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;
using java.io;
using java.util;
using java.lang;
using Debug = System.Diagnostics.Debug;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.scene
{
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.AccessTransitionsEvent" })]
	public class DefaultAccessTransitionsEvent : DefaultConversationEvent, AccessTransitionsEvent, SceneEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, QueryEvent, ConversationEvent
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultAccessTransitionsEvent(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation)
			: base(conversation)
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultAccessTransitionsEvent()
			: base()
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultAccessTransitionsEvent(long timeStamp, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation)
			: base(timeStamp, conversation)
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object @object)
		{
			// The check is against the interface, so any other AccessTransitionsEvent
			// implementation that passes the base comparison counts as equal.
			return @object is AccessTransitionsEvent && base.equals(@object) ? true : false;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// The text uses the interface name rather than the class name.
			return $"AccessTransitionsEvent(conversation:{(object) conversation ?? "null"}, timeStamp: {this.timeStamp})";
		}
	}
}
