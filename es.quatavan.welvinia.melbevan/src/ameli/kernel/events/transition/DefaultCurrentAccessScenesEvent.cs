/*
 * Carries the reply to an AccessScenesEvent query together with the scenes found for it, held as
 * an array of WayAttribute values. The query and time stamp live in the base reply event, which
 * the constructors fill in and which equals, hashCode and toString consult first. Equality and
 * hashing treat the scenes as a collection whose order does not matter: equals compares sorted
 * copies and hashCode sums element hashes. As a result, two events listing the same scenes in
 * different orders match and hash alike.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;


namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
	[Implements(new string[]
	{
		"es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.CurrentAccessScenesEvent"
	})]
	public class DefaultCurrentAccessScenesEvent : DefaultReplyEvent, CurrentAccessScenesEvent, TransitionEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, ReplyEvent
	{
		// May be null. equals treats a null array as different from an empty one, although
		// toString prints both as [].
		protected internal es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] scenes;

		// Stores the array reference as given, so later changes to the caller's array show through
		// getScenes and equals.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 66, 169, 135 })]
		public DefaultCurrentAccessScenesEvent(AccessScenesEvent query, es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] scenes) : base(query)
		{
			this.scenes = scenes;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 45, 168, 135 })]
		public DefaultCurrentAccessScenesEvent()
		{
			scenes = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 90, 170, 135 })]
		public DefaultCurrentAccessScenesEvent(long timeStamp, AccessScenesEvent query, es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] scenes) : base(timeStamp, query)
		{
			this.scenes = scenes;
		}

		public virtual es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] getScenes()
		{
			return scenes;
		}

		public virtual void setScenes(es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] scenes)
		{
			this.scenes = scenes;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 71, 177, 194, 135, 103, 99, 141, 
			211, 194, 102, 107
		})]
		public override bool equals(object @object)
		{
			// The type test is on the interface, so any CurrentAccessScenesEvent implementation
			// with equal base state can match, not only this class.
			if (!(@object is CurrentAccessScenesEvent) || !base.equals(@object))
			{
				return false;
			}
			es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] scenes = ((CurrentAccessScenesEvent)@object).getScenes();
			// A null array on the other side matches only a null array here.
			if (scenes == null)
			{
				return !(this.scenes != null);
			}
			// Falls through to false when this side is null but the other is not, or when the
			// lengths differ, so [a] never equals [a, a].
			if (this.scenes != null && this.scenes.Length == scenes.Length)
			{
				// Sorted copies of both arrays are compared, so the stored scenes keep their order.
				es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] sortedOther = (es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[])scenes.Clone();
				es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] sortedThis = (es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[])this.scenes.Clone();
				java.util.Arrays.sort(sortedOther);
				java.util.Arrays.sort(sortedThis);
				return java.util.Arrays.equals(sortedThis, sortedOther);
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 104, 167, 104, 147, 133
		})]
		public override int hashCode()
		{
			int hash = base.hashCode();
			if (this.scenes != null)
			{
				// Element hashes are summed, so the result does not depend on the order of the scenes.
				foreach (es.quatavan.welvinia.melbevan.ameli.content.WayAttribute scene in this.scenes)
				{
					if (scene != null)
					{
						hash += java.lang.Object.instancehelper_hashCode(scene);
					}
				}
			}
			// With base hash 7 and two scenes hashing 3 and 5, the result is (7 + 3 + 5) * 31 =
			// 465.
			hash *= 31;
			return hash;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 123, 191, 1, 123, 136, 191, 9, 
			155, 191, 17
		})]
		public override string toString()
		{
			string text = new java.lang.StringBuilder().append("CurrentAccessScenesEvent(query:").append(this.query).toString();
			text = new java.lang.StringBuilder().append(text).append(",scenes:").toString();
			if (scenes != null)
			{
				text = new java.lang.StringBuilder().append(text).append(java.lang.Object.instancehelper_toString(java.util.Arrays.asList(scenes))).toString();
			}
			else
			{
				text = new java.lang.StringBuilder().append(text).append("[]").toString();
			}
			text = new java.lang.StringBuilder().append(text).append(", timeStamp: ").append(this.timeStamp).append(")").toString();
			return text;
		}
	}
}
