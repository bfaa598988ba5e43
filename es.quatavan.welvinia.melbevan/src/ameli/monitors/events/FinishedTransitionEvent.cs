	
/*
 * A ConversationEvent subtype keyed to a transition, holding nothing beyond what ConversationEvent
 * keeps. It mirrors the finished scene event, with the transition in place of the scene.
 */
namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
	public class FinishedTransitionEvent : ConversationEvent
	{
		/// <summary>
		/// Forwards all six arguments unchanged, and the caller supplies the stamp, as there is no
		/// untimed constructor.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 47, 239, 73 })]
		public FinishedTransitionEvent(long timeStamp, string platform, string federation, string eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructureRef, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transition):base(timeStamp, platform, federation, eInstitution, performativeStructureRef, transition)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 23, 166 })]
		public FinishedTransitionEvent():base()
		{
		}

		/// <summary>
		/// Copy constructor, and the copying is left to the base.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 66, 135 })]
		public FinishedTransitionEvent(FinishedTransitionEvent event_):base(event_)
		{
		}
	}
}
