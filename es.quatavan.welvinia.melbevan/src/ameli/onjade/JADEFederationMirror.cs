/*
 * Forwards start, enter and exit as requests through a DefaultSynchronizer built from the
 * inherited synchronizer and this federation's name. Each call first returns false when there is
 * no synchronizer or the running state doesn't fit the call. Start and enter leave local state
 * alone, while exit removes the player locally before propagating.
 */
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.ameli.onjade
{
	public class JADEFederationMirror : DefaultJADEFederation
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public JADEFederationMirror()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool start()
		{
			object synchronizer = getSynchronizer();
			// Start is only propagated from a stopped federation, so a second start is refused
			// locally.
			if (running || synchronizer == null)
			{
				return false;
			}
			return new DefaultSynchronizer(this, this.name, synchronizer).startRequestPropagated();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool enter(string name)
		{
			object synchronizer = getSynchronizer();
			if (name == null || synchronizer == null || !running)
			{
				return false;
			}
			// The membership check and the propagation happen under the players lock, so another
			// enter can't slip in between them.
			lock (players)
			{
				if (players.contains(name))
				{
					return false;
				}
				return new DefaultSynchronizer(this, this.name, synchronizer).enterRequestPropagated();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool exit(string name)
		{
			object synchronizer = getSynchronizer();
			if (name == null || synchronizer == null || !running)
			{
				return false;
			}
			if (players.isEmpty())
			{
				return false;
			}
			// The name leaves the local players first, and an unknown name propagates nothing.
			if (players.remove(name))
			{
				return new DefaultSynchronizer(this, this.name, synchronizer).exitRequestPropagated();
			}
			return false;
		}
	}
}
