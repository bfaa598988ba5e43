/*
 * Extends the conversation event with a scene state string and includes it in equality, hashing
 * and text output. Constructors pass platform, federation, institution, structure reference and
 * scene to the base and then store the state. The copy constructor reads the state from the
 * source. Each of equals, hashCode and appendProperties calls the base first and then handles the
 * state, and the message event in the same package repeats this pattern for its own field.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.ameli;
using ikvm.@internal;
using java.lang;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
	public class SceneStateEvent : ConversationEvent
	{
		public virtual string getState()
		{
			return state;
		}
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			33,
			136,
			135
		})]
		public SceneStateEvent() : base()
		{
			// Starts with no state, and the comparison, hash and text methods all handle that
			// null.
			this.state = null;
		}
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			60,
			241,
			73,
			136
		})]
		public SceneStateEvent(long timeStamp, string platform, string federation, string eInstitution, ConversationAttribute performativeStructureRef, ConversationAttribute scene, string state) : base(timeStamp, platform, federation, eInstitution, performativeStructureRef, scene)
		{
			this.state = state;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			94,
			239,
			72,
			136
		})]
		public SceneStateEvent(string platform, string federation, string eInstitution, ConversationAttribute performativeStructureRef, ConversationAttribute scene, string state) : base(platform, federation, eInstitution, performativeStructureRef, scene)
		{
			this.state = state;
		}
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			114,
			137,
			99,
			172
		})]
		public SceneStateEvent(SceneStateEvent @event) : base(@event)
		{
			// A null source leaves the state null after the base copy.
			if (@event != null)
			{
				this.state = @event.getState();
			}
		}
		public virtual void setState(string state)
		{
			this.state = state;
		}
		[LineNumberTable(new byte[]
		{
			160,
			94,
			137,
			103,
			104,
			173,
			244,
			69
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object @object)
		{
			bool result;
			// The base check runs first, and the type test keeps a base-equal object of another
			// type from failing the cast below.
			if (base.equals(@object) && @object is SceneStateEvent)
			{
				SceneStateEvent sceneStateEvent = (SceneStateEvent)@object;
				// Null states on both sides count as equal, and a null on one side only gives
				// false.
				if (this.state == null)
				{
					result = (sceneStateEvent.getState() == null);
				}
				else
				{
					// Java string equality compares the two states by content, not by reference.
					result = java.lang.String.instancehelper_equals(this.state, sceneStateEvent.getState());
				}
			}
			else
			{
				result = false;
			}
			return result;
		}
		[LineNumberTable(new byte[]
		{
			160,
			118,
			135,
			101,
			104,
			174
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			int hash = base.hashCode();
			// The result is the base hash times 31 plus the state's Java string hash. For example,
			// a base of 2 with the state "a" (hash 97) gives 62 + 97 = 159, and a null state adds
			// nothing.
			hash *= 31;
			bool hasState = this.state != null;
			if (hasState)
			{
				hash += java.lang.String.instancehelper_hashCode(this.state);
			}
			return hash;
		}
		[LineNumberTable(new byte[]
		{
			160,
			138,
			103,
			108,
			141
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void appendProperties(StringBuffer buffer)
		{
			base.appendProperties(buffer);
			// Written after the inherited properties, and a null state appears as the text null.
			buffer.append("\n  state:\t");
			buffer.append(this.state);
		}
		/// <summary>
		/// Shared with subclasses such as the timeout, started and message scene events, which add
		/// no state handling of their own.
		/// </summary>
		protected internal string state;
	}
}
