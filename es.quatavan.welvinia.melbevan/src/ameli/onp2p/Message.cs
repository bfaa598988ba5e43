/*
 * A serializable message carrying three EndPointIDs, sender, receiver and reply-to, each with a
 * getter and setter. EndPoint.handleMessage and CommunicationLayer.send both take it. As it is
 * java.io.Serializable, every non-transient field an implementation adds has to be serializable
 * too.
 */
using IKVM.Attributes;
using java.io;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.onp2p
{
	
	
	[Implements(new string[] { "java.io.Serializable" })]
	public interface Message : global::java.io.Serializable.__Interface
	{
		global::es.quatavan.welvinia.melbevan.ameli.onp2p.id.EndPointID getSender();

		global::es.quatavan.welvinia.melbevan.ameli.onp2p.id.EndPointID getReceiver();

		void setReceiver(global::es.quatavan.welvinia.melbevan.ameli.onp2p.id.EndPointID epid);

		void setSender(global::es.quatavan.welvinia.melbevan.ameli.onp2p.id.EndPointID epid);

		void setReplyTo(global::es.quatavan.welvinia.melbevan.ameli.onp2p.id.EndPointID epid);

		global::es.quatavan.welvinia.melbevan.ameli.onp2p.id.EndPointID getReplyTo();
	}
}
