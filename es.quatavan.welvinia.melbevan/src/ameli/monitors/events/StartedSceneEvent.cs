/*
 * Defines a scene state event type with no fields of its own, so the scene, state, equality,
 * hashing and text all come from the scene state base. Each constructor only forwards its
 * arguments.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using es.quatavan.welvinia.melbevan.ameli;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
	public class StartedSceneEvent : SceneStateEvent
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			49,
			241,
			74
		})]
		public StartedSceneEvent(long timeStamp, string platform, string federation, string eInstitution, ConversationAttribute performativeStructureRef, ConversationAttribute scene, string state) : base(timeStamp, platform, federation, eInstitution, performativeStructureRef, scene, state)
		{
		}

		[LineNumberTable(new byte[]
		{
			23,
			166
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public StartedSceneEvent() : base()
		{
		}
		/// <summary>
		/// Copies through the scene state copy constructor, which also takes the state when the
		/// source is not null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			69,
			135
		})]
		public StartedSceneEvent(StartedSceneEvent @event) : base(@event)
		{
		}
	}
}
