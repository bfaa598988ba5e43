/*
 * A Module that takes Message objects in send and EndPoint handlers in registerHandler. As a
 * Module, it also has setPeerManager and init.
 */
using IKVM.Attributes;
using java.io;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.onp2p.peer.module
{
	
	
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.onp2p.peer.Module" })]
	public interface CommunicationLayer : global::es.quatavan.welvinia.melbevan.ameli.onp2p.peer.Module
	{
		void send(global::es.quatavan.welvinia.melbevan.ameli.onp2p.Message m);

		void registerHandler(global::es.quatavan.welvinia.melbevan.ameli.onp2p.EndPoint ep);
	}
}
