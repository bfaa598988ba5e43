	
/*
 * A SubPerformativeStructureMonitorEvent subtype with no fields of its own. Besides the timed,
 * empty and copy constructors, it can be built from any PerformativeStructureMonitorEvent. This
 * lets a caller turn an earlier event about a structure into this type, while the base constructor
 * decides what is copied.
 */
namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
	public class FinishedPerformativeStructureEvent : SubPerformativeStructureMonitorEvent
	{
		/// <summary>
		/// The six arguments go to the base unchanged, and with no untimed form the caller supplies
		/// the stamp.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 47, 239, 73 })]
		public FinishedPerformativeStructureEvent(long timeStamp, string platform, string federation, string eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructureRef, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute myConversationAttribute):base(timeStamp, platform, federation, eInstitution, performativeStructureRef, myConversationAttribute)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 23, 134 })]
		public FinishedPerformativeStructureEvent():base()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 69, 135 })]
		public FinishedPerformativeStructureEvent(FinishedPerformativeStructureEvent event_):base(event_)
		{
		}

		/// <summary>
		/// Accepts the wider PerformativeStructureMonitorEvent type, and what carries over depends
		/// on the base constructor for that type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 83, 135 })]
		public FinishedPerformativeStructureEvent(PerformativeStructureMonitorEvent event_):base(event_)
		{
		}
	}
}
