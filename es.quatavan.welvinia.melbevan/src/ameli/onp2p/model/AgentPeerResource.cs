/*
 * A peer resource for an agent package that keeps an instanciable flag and, once given its path,
 * reads the package's descriptor into an AgentResourceInfo.
 */
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.ameli.onp2p.model
{
	public class AgentPeerResource : global::es.quatavan.welvinia.melbevan.ameli.onp2p.model.PeerResource
	{
		protected internal bool instanciable;

		protected internal global::es.quatavan.welvinia.melbevan.ameli.onp2p.model.AgentResourceInfo agentResourceInfo;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(59)]
		public AgentPeerResource()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			32,
			167,
			102,
			173
		})]
		public override void setResourcePath(string resourcePath)
		{
			// The path is stored first, so getResourcePath returns the new value even when no
			// descriptor can be read. A fresh packager is built on every call, and
			// agentResourceInfo is replaced each time, becoming null when the packager finds no
			// descriptor element.
			base.setResourcePath(resourcePath);
			global::es.quatavan.welvinia.melbevan.ameli.onp2p.packager.AgentResourcePackager agentResourcePackager = new global::es.quatavan.welvinia.melbevan.ameli.onp2p.packager.AgentResourcePackager();
			this.agentResourceInfo = agentResourcePackager.getAgentResourceInfoFromPackage(resourcePath);
		}

		public virtual void setInstanciable(bool instanciable)
		{
			int num = instanciable ? 1 : 0;
			this.instanciable = (num != 0);
		}

		public virtual global::es.quatavan.welvinia.melbevan.ameli.onp2p.model.AgentResourceInfo getAgentResourceInfo()
		{
			return this.agentResourceInfo;
		}

		public virtual bool isInstanciable()
		{
			return this.instanciable;
		}
	}
}
