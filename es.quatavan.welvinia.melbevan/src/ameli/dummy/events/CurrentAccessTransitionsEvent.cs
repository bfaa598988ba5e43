/*
 * Holds the transitions (ConversationAttribute values) reachable from a scene, built either from
 * an AccessTransitionsEvent or from explicit platform, federation, institution, structure and
 * scene values. The scene goes into the base ConversationEvent, and this class adds only the
 * transition array, which takes part in equality, hashing and the printed properties.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;

namespace es.quatavan.welvinia.melbevan.ameli.dummy.events
{
	public class CurrentAccessTransitionsEvent : ConversationEvent
	{
		/// <summary>
		/// The array is shared with whoever passed it in through a constructor or setTransitions,
		/// so changing its elements later also changes this event's equality and hash.
		/// </summary>
		protected internal ConversationAttribute[] transitions;

		[LineNumberTable(new byte[]
		{
			160,
			83,
			105,
			107,
			135
		})]
		public CurrentAccessTransitionsEvent(AccessTransitionsEvent action, ConversationAttribute[] transitions)
			: base(action)
		{
			// The base constructor copies the request's fields first; this line then replaces any
			// time stamp it set with the creation time of this event.
			base.timeStamp = java.lang.System.currentTimeMillis();
			this.transitions = transitions;
		}

		[LineNumberTable(new byte[]
		{
			69,
			244,
			72,
			136
		})]
		public CurrentAccessTransitionsEvent(string platform, string federation, string eInstitution, ConversationAttribute performativeStructure, ConversationAttribute scene, ConversationAttribute[] transitions)
			: base(java.lang.System.currentTimeMillis(), platform, federation, eInstitution, performativeStructure, scene)
		{
			this.transitions = transitions;
		}

		public virtual ConversationAttribute[] getTransitions()
		{
			return transitions;
		}

		[LineNumberTable(new byte[]
		{
			43,
			104,
			135
		})]
		public CurrentAccessTransitionsEvent()
		{
			transitions = null;
		}

		[LineNumberTable(new byte[]
		{
			105,
			245,
			72,
			136
		})]
		public CurrentAccessTransitionsEvent(long timeStamp, string platform, string federation, string eInstitution, ConversationAttribute performativeStructure, ConversationAttribute scene, ConversationAttribute[] transitions)
			: base(timeStamp, platform, federation, eInstitution, performativeStructure, scene)
		{
			this.transitions = transitions;
		}

		[LineNumberTable(new byte[]
		{
			127,
			105,
			99,
			172
		})]
		public CurrentAccessTransitionsEvent(CurrentAccessTransitionsEvent @event)
			: base(@event)
		{
			// With a null source, transitions stays null; otherwise the copy points at the same
			// array object as the source.
			if (@event != null)
			{
				transitions = @event.getTransitions();
			}
		}

		public virtual void setTransitions(ConversationAttribute[] transitions)
		{
			this.transitions = transitions;
		}

		[LineNumberTable(new byte[]
		{
			160,
			123,
			209,
			135,
			104,
			173,
			212
		})]
		public override bool equals(object @object)
		{
			// The base check runs first, so a mismatch in any inherited field fails before the
			// arrays are compared; the type test also rejects a ConversationEvent of another class
			// that has equal base fields.
			if (base.equals(@object) && (@object is CurrentAccessTransitionsEvent))
			{
				CurrentAccessTransitionsEvent currentAccessTransitionsEvent = (CurrentAccessTransitionsEvent)@object;
				if (transitions == null)
				{
					return currentAccessTransitionsEvent.getTransitions() == null;
				}
				// Element-wise and order-sensitive: arrays of different length, or with the same
				// elements in a different order, are not equal.
				return java.util.Arrays.equals(transitions, currentAccessTransitionsEvent.getTransitions());
			}
			return false;
		}

		[LineNumberTable(new byte[]
		{
			160,
			147,
			106,
			104,
			179
		})]
		public override int hashCode()
		{
			// A null array adds nothing to base × 31, while an empty array adds 1, so these two
			// hashes differ in the same way that equals tells the cases apart.
			int hash = base.hashCode() * 31;
			if (transitions != null)
			{
				hash += java.lang.Object.instancehelper_hashCode(java.util.Arrays.asList(transitions));
			}
			return hash;
		}

		[LineNumberTable(new byte[]
		{
			160,
			166,
			103,
			108,
			104,
			179,
			183
		})]
		protected internal override void appendProperties(java.lang.StringBuffer buffer)
		{
			base.appendProperties(buffer);
			buffer.append("\n  transitions:\t");
			if (transitions == null)
			{
				// Printed as [], the empty list's text, which matches what an empty array prints.
				buffer.append(java.lang.Object.instancehelper_toString(java.util.Collections.EMPTY_LIST));
				return;
			}
			buffer.append(java.lang.Object.instancehelper_toString(java.util.Arrays.asList(transitions)));
		}
	}
}
