/*
 * A peer component that receives a PeerManager through setPeerManager and has an init that may
 * throw java.lang.Exception.
 */
using System;
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.onp2p.peer
{
	
	
	public interface Module
	{
		void setPeerManager(global::es.quatavan.welvinia.melbevan.ameli.onp2p.peer.PeerManager pm);

		[Throws(new string[] { "java.lang.Exception" })]
		void init();
	}
}
