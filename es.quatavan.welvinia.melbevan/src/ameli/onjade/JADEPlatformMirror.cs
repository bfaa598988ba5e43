/*
 * A platform that builds a PlatformSynchronizerMirror and turns agent enter and exit into requests
 * dispatched through a DefaultSynchronizer wrapped around the inherited synchronizer. Both calls
 * return false for a null name or when the platform isn't running.
 */
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.ameli.onjade
{
	public class JADEPlatformMirror : DefaultJADEPlatform
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public JADEPlatformMirror(JADEService service)
			: base(service)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public JADEPlatformMirror()
			: base()
		{
		}

		protected internal override object buildSynchronizer()
		{
			return new PlatformSynchronizerMirror(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool enter(string name)
		{
			if (name == null)
			{
				return false;
			}
			if (!isRunning())
			{
				return false;
			}
			// The check and the dispatch share the agents lock, so a name already present is
			// refused without dispatching anything.
			lock (agents)
			{
				if (agents.contains(name))
				{
					return false;
				}
				return new DefaultSynchronizer(this, synchronizer).enterRequestDispatch();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool exit(string name)
		{
			if (name == null)
			{
				return false;
			}
			if (!isRunning())
			{
				return false;
			}
			if (agents.isEmpty())
			{
				return false;
			}
			// The agent is dropped locally before the exit is dispatched, and a name not in agents
			// dispatches nothing.
			if (agents.remove(name))
			{
				return new DefaultSynchronizer(this, synchronizer).exitRequestDispatch();
			}
			return false;
		}
	}
}
