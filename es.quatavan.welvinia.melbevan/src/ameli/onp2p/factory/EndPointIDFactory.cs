/*
 * Builds an EndPointID from a java.net.InetSocketAddress, the same type EndPointID returns from
 * getInetSocketAddress.
 */
using IKVM.Attributes;
using java.net;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.onp2p.factory
{
	
	
	public interface EndPointIDFactory
	{
		global::es.quatavan.welvinia.melbevan.ameli.onp2p.id.EndPointID createEndPointID(global::java.net.InetSocketAddress isa);
	}
}
