/*
 * Tracks one agent inside a scene: its name, its role, and whether it is active and whether it has
 * exited. Both the constructor and later movement events go through upDate. If the constructor
 * receives an event type that upDate does not handle, the node keeps a null name, a null role and
 * both flags false.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using Runtime = global::IKVM.Runtime;
using System.Runtime.Serialization;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform
{
	[Serializable]
	public class SceneAgentTreeNode : PlatformViewTreeNode
	{
		protected internal string name;

		/// <summary>
		/// Set only by an entered-scene event; exit and transition events leave it unchanged.
		/// </summary>
		protected internal string role;

		protected internal bool active;

		protected internal bool exited;

		[HideFromJava]
		protected SceneAgentTreeNode(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public virtual string getName()
		{
			return name;
		}

		public virtual bool isActive()
		{
			return active;
		}

		public virtual bool isExited()
		{
			return exited;
		}

		public virtual string getRole()
		{
			return role;
		}

		[LineNumberTable(new byte[] { 61, 136, 103, 103, 103, 135, 135 })]
		public SceneAgentTreeNode(global::es.quatavan.welvinia.melbevan.ameli.monitors.events.MovementEvent @event)
			: base(null)
		{
			name = null;
			role = null;
			active = false;
			exited = false;
			upDate(@event);
		}

		/// <summary>
		/// Entered scene sets the name and role, active true and exited false. Exited scene sets
		/// active true and exited true, and keeps the role. Entered transition sets active false
		/// and exited false, and also keeps the role. Any other event type changes nothing.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			160, 98, 136, 108, 113, 103, 137, 104, 108, 103,
			137, 136, 108, 103, 167
		})]
		public virtual void upDate(global::es.quatavan.welvinia.melbevan.ameli.monitors.events.MovementEvent @event)
		{
			if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredSceneEvent)
			{
				name = @event.getAgent();
				role = ((global::es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredSceneEvent)@event).getRole();
				active = true;
				exited = false;
			}
			else if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedSceneEvent)
			{
				name = @event.getAgent();
				active = true;
				exited = true;
			}
			else if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredTransitionEvent)
			{
				name = @event.getAgent();
				active = false;
				exited = false;
			}
		}

		/// <summary>
		/// Only the active flag is cleared, so an agent that had exited reads exited true and
		/// active false after a timeout.
		/// </summary>
		public virtual void finishedByTimeout()
		{
			active = false;
		}

		/// <summary>
		/// Null-safe name check: a null stored name matches only a null argument. Otherwise
		/// case-sensitive Java string equality is used.
		/// </summary>
		[LineNumberTable(new byte[] { 160, 78, 136, 200 })]
		public virtual bool equalsAgent(string name)
		{
			if (this.name == null)
			{
				return name == null;
			}
			return global::java.lang.String.instancehelper_equals(this.name, name);
		}
	}
}
