/*
 * Marks the current state of a scene, adding nothing to SceneStateEvent; its constructors only
 * pass values through to the base, with or without an explicit time stamp.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;

namespace es.quatavan.welvinia.melbevan.ameli.dummy.events
{
	public class CurrentSceneStateEvent : SceneStateEvent
	{
		/// <summary>
		/// Chains to the time-stamped constructor below, using the current time in milliseconds, so
		/// both paths set the base fields the same way.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			51,
			244,
			74
		})]
		public CurrentSceneStateEvent(string platform, string federation, string eInstitution, ConversationAttribute performativeStructure, ConversationAttribute scene, string state)
			: this(java.lang.System.currentTimeMillis(), platform, federation, eInstitution, performativeStructure, scene, state)
		{
		}

		[LineNumberTable(new byte[]
		{
			85,
			241,
			74
		})]
		public CurrentSceneStateEvent(long timeStamp, string platform, string federation, string eInstitution, ConversationAttribute performativeStructure, ConversationAttribute scene, string state)
			: base(timeStamp, platform, federation, eInstitution, performativeStructure, scene, state)
		{
		}

		[LineNumberTable(new byte[]
		{
			27,
			134
		})]
		public CurrentSceneStateEvent()
		{
		}

		[LineNumberTable(new byte[]
		{
			106,
			135
		})]
		public CurrentSceneStateEvent(CurrentSceneStateEvent @event)
			: base(@event)
		{
		}
	}
}
