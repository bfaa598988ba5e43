/*
 * Carries one message as four fields: a particle string, a sender and a receiver `AgentAttribute`,
 * and a content object of any type. Equality, hashing, ordering and the string form all walk these
 * fields in that same order. `clone` goes through the copy constructor, which builds new
 * `AgentAttribute` objects for the sender and receiver but hands over the same content reference.
 * `compareTo` orders field by field through the private `compare` and stops at the first field
 * that differs.
 */
using System;
namespace es.quatavan.welvinia.melbevan.ameli.content
{
	/// <summary>
	/// Implements both the Java-style and the .NET comparison interfaces, so sorting from either
	/// side reaches the same `compareTo`.
	/// </summary>
	public class SceneMessage : java.lang.Object, java.lang.Cloneable.__Interface, java.lang.Comparable
	{
		// the particle's name.
		protected internal string particle;
		// the sender's name.
		protected internal es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute sender;
		// the receiver's name.
		protected internal es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute receiver;
		// the content of a message
		protected internal object content;
		/// <summary>
		/// A null field matches only a null field. Sender and receiver are compared with
		/// `AgentAttribute.equals`, and content with the Java-style `equals` of its runtime type.
		/// </summary>
		public override bool equals(object obj)
		{
			if (!(obj is es.quatavan.welvinia.melbevan.ameli.content.SceneMessage))
				return false;
			string value = ((es.quatavan.welvinia.melbevan.ameli.content.SceneMessage)obj).getParticle();
			if (this.particle == null && value != null)
				return false;
			if (this.particle != null && !(this.particle.Equals(value)))
				return false;
			es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute sender = ((es.quatavan.welvinia.melbevan.ameli.content.SceneMessage)obj).getSender();
			if (this.sender == null && sender != null)
				return false;
			if (this.sender != null && !this.sender.equals(sender))
				return false;
			es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute receiver = ((es.quatavan.welvinia.melbevan.ameli.content.SceneMessage)obj).getReceiver();
			if (this.receiver == null && receiver != null)
				return false;
			if (this.receiver != null && !this.receiver.equals(receiver))
				return false;
			object content = ((es.quatavan.welvinia.melbevan.ameli.content.SceneMessage)obj).getContent();
			if (this.content == null && content != null)
				return false;
			if (this.content != null && !(java.lang.Object.instancehelper_equals(this.content, content)))
				return false;
			return true;
		}
		/// <summary>
		/// Adds each non-null field's hash and multiplies by 31 after every field, the last one
		/// included. With all four fields null the result is 1·31⁴ = 923521. This uses the same
		/// fields as `equals`, so equal messages hash alike.
		/// </summary>
		public override int hashCode()
		{
			int hash = 1;
			if (particle != null)
				hash += java.lang.String.instancehelper_hashCode(particle);
			hash = hash * 31;
			if (sender != null)
				hash += sender.hashCode();
			hash = hash * 31;
			if (receiver != null)
				hash += receiver.hashCode();
			hash = hash * 31;
			if (this.content != null)
				hash += (java.lang.Object.instancehelper_hashCode(this.content));
			hash = hash * 31;
			return hash;
		}
		public SceneMessage(string particle, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute sender, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute receiver, object content)
		{
			this.particle = particle;
			this.sender = sender;
			this.receiver = receiver;
			this.content = content;
		}
		public virtual es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute getSender()
		{
			return sender;
		}
		/// <summary>
		/// Leaves all four fields null, the same state the copy constructor gives for a null
		/// source.
		/// </summary>
		public SceneMessage() : this(null, null, null, null)
		{
		}
		public virtual void setParticle(string particle)
		{
			this.particle = particle;
		}
		public virtual void setReceiver(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute receiver)
		{
			this.receiver = receiver;
		}
		public virtual void setContent(object content)
		{
			this.content = content;
		}
		public virtual void setSender(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute sender)
		{
			this.sender = sender;
		}
		public virtual string getParticle()
		{
			return particle;
		}
		public virtual es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute getReceiver()
		{
			return receiver;
		}
		public virtual object getContent()
		{
			return this.content;
		}
		/// <summary>
		/// Copies the source field by field through the setters, and a null source gives an
		/// all-null message.
		/// </summary>
		public SceneMessage(es.quatavan.welvinia.melbevan.ameli.content.SceneMessage message)
		{
			if (message == null)
			{
				setParticle(null);
				setSender(null);
				setReceiver(null);
				setContent(null);
			}
			else
			{
				setParticle(message.getParticle());
				es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute sender = message.getSender();
				if (sender != null)
					setSender(new es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute(sender));
				else
					setSender(null);
				es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute receiver = message.getReceiver();
				if (receiver != null)
					setReceiver(new es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute(receiver));
				else
					setReceiver(null);
				// The content is not duplicated, so the clone and the source refer to one content
				// object.
				setContent(message.getContent());
			}
		}
		/// <summary>
		/// Nulls sort first through the extreme values; for other values, unequal ones are ordered
		/// by their hash codes, then by their own ordering or their string form.
		/// </summary>
		private int compare(object a, object b)
		{
			// The extreme return values make null sort before anything else, so callers should
			// test only the sign of the result.
			if (a == null)
				if (b == null)
					return 0;
				else
					return int.MinValue;
			else
				if (b == null)
				return int.MaxValue;
			if (java.lang.Object.instancehelper_equals(a, b))
				return 0;
			// Hash codes are compared without subtraction; equal hashes fall back to the objects'
			// own ordering when they share a comparable type, else to their string forms.
			int ha = java.lang.Object.instancehelper_hashCode(a);
			int hb = java.lang.Object.instancehelper_hashCode(b);
			if (ha != hb)
				return ha < hb ? -1 : 1;
			// Requires the same runtime type, so `compareTo` is only called between like objects.
			// Mixed types fall back to ordinal string comparison.
			if (a is java.lang.Comparable && a.GetType() == b.GetType())
				return ((java.lang.Comparable)a).compareTo(b);
			return string.CompareOrdinal(java.lang.Object.instancehelper_toString(a), java.lang.Object.instancehelper_toString(b));
		}
		/// <summary>
		/// Each missing field prints as "()". A message with particle "ask" and nothing else gives
		/// "(ask () () () )".
		/// </summary>
		public override string toString()
		{
			string str = new java.lang.StringBuilder().append("(").append(particle).toString();
			if (sender == null)
				str = new java.lang.StringBuilder().append(str).append(" ()").toString();
            else
                str = new java.lang.StringBuilder().append(str).append(" ").append(sender).toString();
			if (receiver == null)
				str = new java.lang.StringBuilder().append(str).append(" ()").toString();
            else
                str = new java.lang.StringBuilder().append(str).append(" ").append(receiver).toString();
			if (this.content == null)
				str = new java.lang.StringBuilder().append(str).append(" ()").toString();
            else
                str = new java.lang.StringBuilder().append(str).append(" ").append(this.content).toString();
			return new java.lang.StringBuilder().append(str).append(" )").toString();
		}
		public override object clone()
		{
			return new es.quatavan.welvinia.melbevan.ameli.content.SceneMessage(this);
		}
		/// <summary>
		/// The cast throws if the argument is some other type, while a null argument passes the
		/// cast and sorts this message after it. The fields are tried in the order particle,
		/// sender, receiver, content. Two messages that are equal under `equals` give 0 here as
		/// well, because `compare` returns 0 on equal values.
		/// </summary>
		public virtual int compareTo(object @object)
		{
			es.quatavan.welvinia.melbevan.ameli.content.SceneMessage message = (es.quatavan.welvinia.melbevan.ameli.content.SceneMessage)@object;
			if (message == null)
				return int.MaxValue;
			int value = compare(particle, message.getParticle());
			if (value == 0)
			{
				value = compare(sender, message.getSender());
				if (value == 0)
				{
					value = compare(receiver, message.getReceiver());
					if (value == 0)
						value = compare(this.content, message.getContent());
				}
			}
			return value;
		}
		/// <summary>
		/// Lets .NET collections and sorting routines order messages with the same rules as the
		/// Java-style method.
		/// </summary>
		[IKVM.Attributes.HideFromJava]
		int IComparable.CompareTo(object other)
		{
			return compareTo(other);
		}
	}
}
