/*
 * Base for resources that a peer holds: a resource package path and a shared flag, which start as
 * null and false.
 */
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.ameli.onp2p.model
{
	public abstract class PeerResource : global::java.lang.Object
	{
		protected internal string resourcePath;

		protected internal bool shared;

		/// <summary>
		/// Virtual so that a subclass can react to a new path; AgentPeerResource reads its package
		/// at this point.
		/// </summary>
		public virtual void setResourcePath(string resourcePath)
		{
			this.resourcePath = resourcePath;
		}

		public virtual void setShared(bool isShared)
		{
			int num = isShared ? 1 : 0;
			this.shared = (num != 0);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			25,
			136,
			103,
			135
		})]
		public PeerResource()
		{
			this.resourcePath = null;
			this.shared = false;
		}

		public virtual string getResourcePath()
		{
			return this.resourcePath;
		}

		public virtual bool isShared()
		{
			return this.shared;
		}
	}
}
