/*
 * Tracks one agent in a transition, together with the transition instance identifier and an active
 * flag, all updated from movement events. Identity is the pair of agent name and instance, so the
 * same agent in two transition instances gives two distinct nodes. A constructor event of an
 * unhandled type leaves the name null, the instance 0 and the node inactive.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using Runtime = global::IKVM.Runtime;
using System.Runtime.Serialization;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform
{
	[Serializable]
	public class TransitionAgentTreeNode : PlatformViewTreeNode
	{
		protected internal string name;

		/// <summary>
		/// An entered event supplies its target's identifier and an exited event its source's. For
		/// example, entering with target 7 stores 7, and a later exit whose source is 7 keeps 7.
		/// </summary>
		protected internal long instance;

		protected internal bool active;

		[HideFromJava]
		protected TransitionAgentTreeNode(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public virtual long getInstance()
		{
			return instance;
		}

		public virtual string getName()
		{
			return name;
		}

		public virtual bool isActive()
		{
			return active;
		}

		[LineNumberTable(new byte[] { 52, 136, 135 })]
		public TransitionAgentTreeNode(global::es.quatavan.welvinia.melbevan.ameli.monitors.events.MovementEvent @event)
			: base(null)
		{
			upDate(@event);
		}

		/// <summary>
		/// An exited event sets active false and an entered event sets it true. Other event types
		/// change nothing.
		/// </summary>
		[LineNumberTable(new byte[] { 116, 136, 108, 113, 137, 136, 103, 108, 113, 167 })]
		public virtual void upDate(global::es.quatavan.welvinia.melbevan.ameli.monitors.events.MovementEvent @event)
		{
			if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedTransitionEvent)
			{
				name = @event.getAgent();
				instance = @event.getSource().getIdentifier();
				active = false;
			}
			else if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredTransitionEvent)
			{
				global::es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredTransitionEvent enteredTransitionEvent =
					(global::es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredTransitionEvent)@event;
				name = @event.getAgent();
				instance = enteredTransitionEvent.getTarget().getIdentifier();
				active = true;
			}
		}

		/// <summary>
		/// Clears the active flag only; the name and instance are kept, so the node can still be
		/// matched.
		/// </summary>
		public virtual void finishedByTimeout()
		{
			active = false;
		}

		/// <summary>
		/// The instance is checked first, so a mismatch returns false whatever the names are. When
		/// it matches, the names are compared null-safely with case-sensitive Java string equality.
		/// </summary>
		[LineNumberTable(new byte[] { 160, 79, 137, 136, 200, 207 })]
		public virtual bool equalsAgent(string agent, long instance)
		{
			if (this.instance == instance)
			{
				if (name == null)
				{
					return agent == null;
				}
				return global::java.lang.String.instancehelper_equals(name, agent);
			}
			return false;
		}
	}
}
