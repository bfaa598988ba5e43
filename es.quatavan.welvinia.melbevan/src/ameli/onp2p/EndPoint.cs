/*
 * An object addressed by an EndPointID that can be assigned after creation and that takes Message
 * objects through handleMessage. CommunicationLayer.registerHandler accepts it.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.onp2p
{
	
	
	public interface EndPoint
	{
		global::es.quatavan.welvinia.melbevan.ameli.onp2p.id.EndPointID getEndPointID();

		void setEndPointID(global::es.quatavan.welvinia.melbevan.ameli.onp2p.id.EndPointID epid);

		void handleMessage(global::es.quatavan.welvinia.melbevan.ameli.onp2p.Message m);
	}
}
