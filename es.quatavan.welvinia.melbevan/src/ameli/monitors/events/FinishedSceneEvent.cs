	
/*
 * A ConversationEvent subtype with no state of its own, keyed to a scene. Equality, hashing and
 * the text form all come from ConversationEvent.
 */
namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
	public class FinishedSceneEvent : ConversationEvent
	{
		/// <summary>
		/// Forwards the stamp, location fields, structure reference and scene unchanged, and with
		/// no untimed form the caller picks the stamp.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 48, 239, 73 })]
		public FinishedSceneEvent(long timeStamp, string platform, string federation, string eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructureRef, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene):base(timeStamp, platform, federation, eInstitution, performativeStructureRef, scene)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 24, 166 })]
		public FinishedSceneEvent():base()
		{
		}

		/// <summary>
		/// Copy constructor, and the copying is left to the base.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 67, 135 })]
		public FinishedSceneEvent(FinishedSceneEvent event_):base(event_)
		{
		}
	}
}
