/*
 * Hands out registered remote node ids in registration order for placing scenes and transitions.
 * After the last id it returns null and resets, so the next call starts again at the first id.
 * Scene and transition requests share one cursor. The creation callbacks only cast their argument.
 */
using System.Runtime.CompilerServices;
using System.Threading;
namespace es.quatavan.welvinia.melbevan.ameli.onpastry
{
	public class SequenceManagerScheduler : object, ManagerScheduler
	{
		/// <summary>
		/// Ids in registration order; addedRemoteNode skips null but keeps duplicates.
		/// </summary>
		protected internal volatile java.util.List remoteIds;
		protected internal volatile int lastId;

		public SequenceManagerScheduler()
		{
			this.remoteIds = java.util.Collections.synchronizedList(new java.util.ArrayList());
			// Starts at -1 so that the first next() reads index 0.
			this.lastId = -1;
			Thread.MemoryBarrier();
		}

		/// <summary>
		/// Synchronized on this instance, so the increment, bounds check and read happen as one
		/// step. Example with ids A and B: calls return A, B, null, A. With no ids, every call
		/// returns null.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal virtual object next()
		{
			this.lastId++;
			Thread.MemoryBarrier();
			if (this.lastId >= this.remoteIds.size())
			{
				this.lastId = -1;
				Thread.MemoryBarrier();
				return null;
			}
			return (rice.p2p.commonapi.Id)this.remoteIds.get(this.lastId);
		}

		public virtual void addedRemoteNode(object id)
		{
			rice.p2p.commonapi.Id nodeId = (rice.p2p.commonapi.Id)id;
			if (nodeId != null)
			{
				this.remoteIds.add(nodeId);
			}
		}

		public virtual void createdSceneIn(object id)
		{
			rice.p2p.commonapi.Id nodeId = (rice.p2p.commonapi.Id)id;
		}

		public virtual void createdTransitionIn(object id)
		{
			rice.p2p.commonapi.Id nodeId = (rice.p2p.commonapi.Id)id;
		}

		public virtual void failedCreateSceneIn(object id)
		{
			rice.p2p.commonapi.Id nodeId = (rice.p2p.commonapi.Id)id;
		}

		public virtual void failedCreateTransitionIn(object id)
		{
			rice.p2p.commonapi.Id nodeId = (rice.p2p.commonapi.Id)id;
		}

		/// <summary>
		/// Shares one cursor with nextTransitionNode, so with ids A and B, a scene request followed
		/// by a transition request gets A and then B.
		/// </summary>
		public virtual object nextSceneNode()
		{
			return this.next();
		}

		public virtual object nextTransitionNode()
		{
			return this.next();
		}
	}
}
