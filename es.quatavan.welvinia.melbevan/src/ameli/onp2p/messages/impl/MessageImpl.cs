/*
 * Holds the sender, receiver and reply-to endpoints of a peer-to-peer message and makes them
 * serializable both the Java way and through .NET ISerializable. The three endpoints are plain
 * get/set pairs with no checks, so any of them may be null. Both serialization paths go through
 * the IKVM internal Serialization helper. GetObjectData writes the object's state into the
 * SerializationInfo, and the protected constructor reads it back through the same helper.
 */
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.ameli.onp2p.messages.impl
{
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.onp2p.Message" })]
	[global::System.Serializable]
	public class MessageImpl : global::java.lang.Object, global::es.quatavan.welvinia.melbevan.ameli.onp2p.Message, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
	{
		// Java serialization version tag; changing it makes streams written with the old value
		// fail to load under Java serialization.
		private const long serialVersionUID = 1L;

		private global::es.quatavan.welvinia.melbevan.ameli.onp2p.id.EndPointID sender;
		private global::es.quatavan.welvinia.melbevan.ameli.onp2p.id.EndPointID receiver;
		private global::es.quatavan.welvinia.melbevan.ameli.onp2p.id.EndPointID replyTo;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(45)]
		public MessageImpl()
		{
		}

		public virtual void setSender(es.quatavan.welvinia.melbevan.ameli.onp2p.id.EndPointID sender)
		{
			this.sender = sender;
		}

		public virtual es.quatavan.welvinia.melbevan.ameli.onp2p.id.EndPointID getSender()
		{
			return this.sender;
		}

		public virtual void setReceiver(es.quatavan.welvinia.melbevan.ameli.onp2p.id.EndPointID receiver)
		{
			this.receiver = receiver;
		}

		public virtual es.quatavan.welvinia.melbevan.ameli.onp2p.id.EndPointID getReceiver()
		{
			return this.receiver;
		}

		public virtual void setReplyTo(es.quatavan.welvinia.melbevan.ameli.onp2p.id.EndPointID replyTo)
		{
			this.replyTo = replyTo;
		}

		public virtual es.quatavan.welvinia.melbevan.ameli.onp2p.id.EndPointID getReplyTo()
		{
			return this.replyTo;
		}

		[HideFromJava]
		[System.Security.SecurityCritical]
		protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo a, global::System.Runtime.Serialization.StreamingContext b)
		{
			global::ikvm.@internal.Serialization.writeObject(this, a);
		}

		// Only forwards to the protected virtual method, so a subclass that overrides
		// GetObjectData also changes what ISerializable callers receive.
		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo p0, global::System.Runtime.Serialization.StreamingContext p1)
		{
			this.GetObjectData(p0, p1);
		}

		[HideFromJava]
		protected MessageImpl(global::System.Runtime.Serialization.SerializationInfo a, global::System.Runtime.Serialization.StreamingContext b)
		{
			global::ikvm.@internal.Serialization.readObject(this, a);
		}
	}
}
