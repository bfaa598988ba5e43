/*
 * Adds an optional socket address to the identifier string held by IDImpl, and extends equality
 * and hashing to cover both. Two endpoint IDs match only when both identifier and address match,
 * and a null address matches only another null address.
 */
using java.net;
using System.Runtime.CompilerServices;
using es.quatavan.welvinia.melbevan.ameli.onp2p.id;

namespace es.quatavan.welvinia.melbevan.ameli.onp2p.id.impl
{
	[System.Serializable]
	public class EndPointIDImpl : IDImpl, EndPointID, ID
	{
		/// <summary>
		/// Null when the ID was built without an address.
		/// </summary>
		protected internal InetSocketAddress inetSocketAddress;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public EndPointIDImpl(string identifier, InetSocketAddress inetSocketAddress)
			: base(identifier)
		{
			this.inetSocketAddress = inetSocketAddress;
		}

		public virtual InetSocketAddress getInetSocketAddress()
		{
			return this.inetSocketAddress;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public EndPointIDImpl()
		{
			this.inetSocketAddress = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public EndPointIDImpl(string identifier)
			: base(identifier)
		{
			this.inetSocketAddress = null;
		}

		public virtual void setInetSocketAddress(InetSocketAddress inetSocketAddress)
		{
			this.inetSocketAddress = inetSocketAddress;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object obj)
		{
			if (this == obj)
			{
				return true;
			}
			// Only other endpoint IDs can be equal from this side, even when a plain IDImpl
			// carries the same identifier.
			if (!(obj is EndPointIDImpl))
			{
				return false;
			}
			InetSocketAddress otherAddress = ((EndPointIDImpl)obj).getInetSocketAddress();
			// Null-safe address comparison: null matches only null, otherwise
			// InetSocketAddress.equals decides.
			bool sameAddress = (this.inetSocketAddress == null) ? otherAddress == null : this.inetSocketAddress.equals(otherAddress);
			if (base.equals(obj) && sameAddress)
			{
				return true;
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			// Combines the base hash and the address hash in the usual 31-multiplier way; e.g. a
			// null identifier (base hash 1) with a null address gives (7*31+1)*31+0 = 6758.
			int hash = 7;
			hash = 31 * hash + base.hashCode();
			hash = 31 * hash + ((this.inetSocketAddress != null) ? this.inetSocketAddress.hashCode() : 0);
			return hash;
		}
	}
}
