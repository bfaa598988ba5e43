/*
 * Declares init and shutdown and returns a ConfigurationManager, which is itself a Module.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.onp2p.peer
{
	
	
	public interface PeerManager
	{
		void init();

		void shutdown();

		global::es.quatavan.welvinia.melbevan.ameli.onp2p.peer.module.ConfigurationManager getConfigurationManager();
	}
}
