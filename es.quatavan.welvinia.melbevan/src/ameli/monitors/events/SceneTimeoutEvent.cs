/*
 * Defines a scene state event type with no fields of its own, so its state, equality, hashing and
 * text all come from the scene state base. Every constructor only forwards its arguments, and the
 * form without a time stamp leaves the time to the base.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.ameli;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
	public class SceneTimeoutEvent : SceneStateEvent
	{
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			51,
			241,
			74
		})]
		public SceneTimeoutEvent(long timeStamp, string platform, string federation, string eInstitution, ConversationAttribute performativeStructureRef, ConversationAttribute scene, string state) : base(timeStamp, platform, federation, eInstitution, performativeStructureRef, scene, state)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			84,
			239,
			73
		})]
		public SceneTimeoutEvent(string platform, string federation, string eInstitution, ConversationAttribute performativeStructureRef, ConversationAttribute scene, string state) : base(platform, federation, eInstitution, performativeStructureRef, scene, state)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			25,
			166
		})]
		public SceneTimeoutEvent() : base()
		{
		}
		/// <summary>
		/// Copies through the scene state copy constructor, which also takes the state when the
		/// source is not null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			103,
			135
		})]
		public SceneTimeoutEvent(SceneTimeoutEvent @event) : base(@event)
		{
		}
	}
}
