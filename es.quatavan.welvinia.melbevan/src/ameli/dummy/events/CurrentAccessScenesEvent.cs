/*
 * Holds the scenes (WayAttribute values) for a conversation position, built either from an
 * AccessScenesEvent or from explicit platform, federation, institution, structure and transition
 * values. The base ConversationEvent keeps those shared fields, and this class adds the scene
 * array to equals, hashCode and the printed properties.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;

namespace es.quatavan.welvinia.melbevan.ameli.dummy.events
{
	public class CurrentAccessScenesEvent : ConversationEvent
	{
		/// <summary>
		/// Stored as the caller's array object, not a copy, so later changes to its elements show
		/// through this event and change its equals and hashCode results.
		/// </summary>
		protected internal WayAttribute[] scenes;

		[LineNumberTable(new byte[]
		{
			160,
			83,
			105,
			107,
			135
		})]
		public CurrentAccessScenesEvent(AccessScenesEvent @event, WayAttribute[] scenes)
			: base(@event)
		{
			// Runs after the base constructor has read the AccessScenesEvent, so any time stamp
			// set there is replaced by the moment this event is created.
			base.timeStamp = java.lang.System.currentTimeMillis();
			this.scenes = scenes;
		}

		[LineNumberTable(new byte[]
		{
			70,
			244,
			72,
			136
		})]
		public CurrentAccessScenesEvent(string platform, string federation, string eInstitution, ConversationAttribute performativeStructure, ConversationAttribute transition, WayAttribute[] scenes)
			: base(java.lang.System.currentTimeMillis(), platform, federation, eInstitution, performativeStructure, transition)
		{
			this.scenes = scenes;
		}

		public virtual WayAttribute[] getScenes()
		{
			return scenes;
		}

		[LineNumberTable(new byte[]
		{
			43,
			136,
			135
		})]
		public CurrentAccessScenesEvent()
		{
			scenes = null;
		}

		[LineNumberTable(new byte[]
		{
			105,
			241,
			72,
			136
		})]
		public CurrentAccessScenesEvent(long timeStamp, string platform, string federation, string eInstitution, ConversationAttribute performativeStructure, ConversationAttribute transition, WayAttribute[] scenes)
			: base(timeStamp, platform, federation, eInstitution, performativeStructure, transition)
		{
			this.scenes = scenes;
		}

		[LineNumberTable(new byte[]
		{
			126,
			137,
			99,
			172
		})]
		public CurrentAccessScenesEvent(CurrentAccessScenesEvent @event)
			: base(@event)
		{
			if (@event != null)
			{
				scenes = @event.getScenes();
			}
		}

		public virtual void setScenes(WayAttribute[] scenes)
		{
			this.scenes = scenes;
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
			if (base.equals(@object) && (@object is CurrentAccessScenesEvent))
			{
				CurrentAccessScenesEvent currentAccessScenesEvent = (CurrentAccessScenesEvent)@object;
				// A null array matches only another null array; an empty array does not count as
				// equal to null.
				if (scenes == null)
				{
					return currentAccessScenesEvent.getScenes() == null;
				}
				// Compares lengths, then each pair of elements with equals, in order: [a, b]
				// matches [a, b] but not [b, a].
				return java.util.Arrays.equals(scenes, currentAccessScenesEvent.getScenes());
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
			// Result is base hash × 31 plus the list hash of scenes. With a base hash of 7, null
			// scenes give 217 and an empty array gives 218, because an empty list hashes to 1.
			int hash = base.hashCode() * 31;
			if (scenes != null)
			{
				hash += java.lang.Object.instancehelper_hashCode(java.util.Arrays.asList(scenes));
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
			buffer.append("\n  scenes:\t");
			// Null prints as [], the same text an empty array gives, so the printed form cannot
			// tell null from empty although equals can.
			if (scenes == null)
			{
				buffer.append(java.lang.Object.instancehelper_toString(java.util.Collections.EMPTY_LIST));
				return;
			}
			buffer.append(java.lang.Object.instancehelper_toString(java.util.Arrays.asList(scenes)));
		}
	}
}
