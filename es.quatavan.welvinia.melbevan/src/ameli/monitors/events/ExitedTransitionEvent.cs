/*
 * Records an agent leaving a transition. Its constructors match the scene exit event, except that
 * the untimed one stamps the current time itself. The constructor that takes an
 * EnteredTransitionEvent runs the base copy and then makes the entry's target this event's source.
 */
namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
	public class ExitedTransitionEvent : MovementEvent
	{
		/// <summary>
		/// Passes all seven arguments unchanged to MovementEvent, with the transition last.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 48, 241, 74 })]
		public ExitedTransitionEvent(long timeStamp, string platform, string federation, string eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructureRef, string agent, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transition):base(timeStamp, platform, federation, eInstitution, performativeStructureRef, agent, transition)
		{
		}

		/// <summary>
		/// Chains to the timed constructor with java.lang.System.currentTimeMillis(), so the stamp
		/// is the milliseconds since the Unix epoch at construction.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 82, 244, 74 })]
		public ExitedTransitionEvent(string platform, string federation, string eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructureRef, string agent, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transition):this(java.lang.System.currentTimeMillis(), platform, federation, eInstitution, performativeStructureRef, agent, transition)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 23, 134 })]
		public ExitedTransitionEvent():base()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 102, 135 })]
		public ExitedTransitionEvent(ExitedTransitionEvent event_):base(event_)
		{
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            113,
            105,
            99,
            172
        })]
        public ExitedTransitionEvent(EnteredTransitionEvent event_) : base(event_)
        {
            // A null entry event leaves the source as the base constructor set it.
            if (event_ != null)
            {
                // Runs after the base copy, so the entry's target replaces whatever source that
                // copy set.
                setSource(event_.getTarget());
            }
        }
    }
}
