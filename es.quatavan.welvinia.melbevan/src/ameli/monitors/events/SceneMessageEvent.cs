/*
 * Adds one scene message to the scene state event, so an event carries the inherited scene and
 * state fields plus a message. Each constructor passes its other arguments up to the base and then
 * sets the message. The copy constructor stores whatever the source's getMessage returns and
 * builds no new message. Equality, hashing and the text form each run the base version first and
 * then fold in the message, so all three use the same fields.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.ameli;
using ikvm.@internal;
using ikvm.lang;
using java.lang;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
	public class SceneMessageEvent : SceneStateEvent
	{
		public virtual SceneMessage getMessage()
		{
			return msg;
		}
		public virtual void setMessage(SceneMessage msg)
		{
			this.msg = msg;
		}
		[LineNumberTable(new byte[]
		{
			34,
			136,
			135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SceneMessageEvent() : base()
		{
			// The default event starts with no message, and equals, hashCode and appendProperties
			// each handle that null.
			this.msg = null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			64,
			243,
			74,
			136
		})]
		public SceneMessageEvent(long timeStamp, string platform, string federation, string eInstitution, ConversationAttribute performativeStructureRef, ConversationAttribute scene, string state, SceneMessage msg) : base(timeStamp, platform, federation, eInstitution, performativeStructureRef, scene, state)
		{
			this.msg = msg;
		}
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			102,
			241,
			73,
			136
		})]
		public SceneMessageEvent(string platform, string federation, string eInstitution, ConversationAttribute performativeStructureRef, ConversationAttribute scene, string state, SceneMessage msg) : base(platform, federation, eInstitution, performativeStructureRef, scene, state)
		{
			this.msg = msg;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			124,
			137,
			99,
			172
		})]
		public SceneMessageEvent(SceneMessageEvent @event) : base(@event)
		{
			// A null source leaves the message null, while the base constructor still receives
			// that same null source.
			if (@event != null)
			{
				this.msg = @event.getMessage();
			}
		}
		[LineNumberTable(new byte[]
		{
			160,
			104,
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
			if (base.equals(@object) && @object is SceneMessageEvent)
			{
				SceneMessageEvent sceneMessageEvent = (SceneMessageEvent)@object;
				// Two events with no message are equal here, but a null on only one side gives
				// false.
				if (this.msg == null)
				{
					result = (sceneMessageEvent.getMessage() == null);
				}
				else
				{
					// Hands the decision to the message type's own equals, passing the other
					// event's message, which may be null.
					result = this.msg.equals(sceneMessageEvent.getMessage());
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
			128,
			135,
			101,
			104,
			174
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			int hash = base.hashCode();
			// Multiplying by 31 before adding mixes the message into the inherited hash. With no
			// message the result is the base hash times 31, so a base of 10 gives 310.
			hash *= 31;
			bool hasMessage = this.msg != null;
			if (hasMessage)
			{
				hash += this.msg.hashCode();
			}
			return hash;
		}
		[LineNumberTable(new byte[]
		{
			160,
			148,
			103,
			108,
			141
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void appendProperties(StringBuffer buffer)
		{
			base.appendProperties(buffer);
			// The message line follows the inherited properties, and Java's StringBuffer writes a
			// null message as the text null.
			buffer.append("\n  message:\t");
			buffer.append(this.msg);
		}
		/// <summary>
		/// Shared with subclasses. The constructors and setMessage set it, and getMessage, equals,
		/// hashCode and appendProperties read it.
		/// </summary>
		protected internal SceneMessage msg;
	}
}
