/*
 * An ID, so it has a string identifier, that also exposes a socket address. EndPointIDFactory
 * creates it from such an address.
 */
using IKVM.Attributes;
using java.net;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.onp2p.id
{
	
	
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.onp2p.id.ID" })]
	public interface EndPointID : global::es.quatavan.welvinia.melbevan.ameli.onp2p.id.ID
	{
		global::java.net.InetSocketAddress getInetSocketAddress();
	}
}
