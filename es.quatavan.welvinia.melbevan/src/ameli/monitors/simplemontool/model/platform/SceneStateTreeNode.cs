/*
 * Holds the latest state string of a scene. It is set from a scene state event at construction and
 * replaced on each upDate.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using Runtime = global::IKVM.Runtime;
using System.Runtime.Serialization;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform
{
	[Serializable]
	public class SceneStateTreeNode : PlatformViewTreeNode
	{
		protected internal string state;

		[HideFromJava]
		protected SceneStateTreeNode(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public virtual string getState()
		{
			return state;
		}

		[LineNumberTable(new byte[] { 37, 136, 135 })]
		public SceneStateTreeNode(global::es.quatavan.welvinia.melbevan.ameli.monitors.events.SceneStateEvent @event)
			: base(null)
		{
			upDate(@event);
		}

		/// <summary>
		/// Overwrites the state and keeps no history. A null event throws NullReferenceException.
		/// </summary>
		[LineNumberTable(new byte[] { 66, 140 })]
		public virtual void upDate(global::es.quatavan.welvinia.melbevan.ameli.monitors.events.SceneStateEvent @event)
		{
			state = @event.getState();
		}
	}
}
