/*
 * Records an agent leaving a scene as a movement event, and each constructor hands its arguments
 * to MovementEvent. The constructor that takes an EnteredSceneEvent turns an entry into the
 * matching exit. The base copy runs first, then the entered event's target becomes this event's
 * source.
 */
namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
	public class ExitedSceneEvent : MovementEvent
	{
		/// <summary>
		/// Passes all seven arguments unchanged to the MovementEvent constructor of the same shape,
		/// with the scene last.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 49, 241, 74 })]
		public ExitedSceneEvent(long timeStamp, string platform, string federation, string eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructureRef, string agent, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene):base(timeStamp, platform, federation, eInstitution, performativeStructureRef, agent, scene)
		{
		}

		/// <summary>
		/// Same as the timed form but without a timestamp, so the MovementEvent constructor decides
		/// how the stamp is set.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 82, 239, 73 })]
		public ExitedSceneEvent(string platform, string federation, string eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructureRef, string agent, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene):base(platform, federation, eInstitution, performativeStructureRef, agent, scene)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 23, 166 })]
		public ExitedSceneEvent():base()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 102, 135 })]
		public ExitedSceneEvent(ExitedSceneEvent event_):base(event_)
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
        public ExitedSceneEvent(EnteredSceneEvent event_) : base(event_)
        {
            // A null entry event skips the source update, so only what the base constructor did
            // with null remains.
            if (event_ != null)
            {
                // Runs after the base copy, so the entry's target replaces whatever source that
                // copy set.
                setSource(event_.getTarget());
            }
        }
    }
}
