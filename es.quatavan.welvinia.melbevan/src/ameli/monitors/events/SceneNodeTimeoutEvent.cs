/*
 * Defines a movement event type that adds no fields of its own. Each constructor hands its
 * arguments straight to the movement event base, so equality, hashing and text output are all
 * inherited. The constructor without a time stamp leaves the time to the base, and the copy
 * constructor copies only through the base.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.ameli;
using ikvm.@internal;
using es.quatavan.welvinia.melbevan.ameli.content;
using ikvm.lang;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
	public class SceneNodeTimeoutEvent : MovementEvent
	{
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			50,
			241,
			73
		})]
		public SceneNodeTimeoutEvent(long timeStamp, string platform, string federation, string eInstitution, ConversationAttribute performativeStructureRef, string agent, ConversationAttribute scene) : base(timeStamp, platform, federation, eInstitution, performativeStructureRef, agent, scene)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			82,
			239,
			73
		})]
		public SceneNodeTimeoutEvent(string platform, string federation, string eInstitution, ConversationAttribute performativeStructureRef, string agent, ConversationAttribute scene) : base(platform, federation, eInstitution, performativeStructureRef, agent, scene)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			24,
			166
		})]
		public SceneNodeTimeoutEvent() : base()
		{
		}
		/// <summary>
		/// The parameter is this type, not the general movement event, so only another node timeout
		/// event can be the source of a copy.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			101,
			135
		})]
		public SceneNodeTimeoutEvent(SceneNodeTimeoutEvent @event) : base(@event)
		{
		}
	}
}
