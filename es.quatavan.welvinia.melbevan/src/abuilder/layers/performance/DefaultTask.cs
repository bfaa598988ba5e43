/*
 * Keeps a queue of pending TransitionPerf objects, one for each transition this task asks for, and
 * hands them on when the base Task reports what happened. Every goScenes and goAccessScenes
 * overload wraps its targets in a DefaultTransitionPerf or a PatternTransitionPerf and ends in the
 * four-argument goTransition. That method stamps the perf with its scene and transition name,
 * queues it, and then calls base.goTransition. enteredTransition finds the matching perf and
 * passes it to base.launch, or calls gone when nothing matches. goTransitionFailed drops one match
 * and calls goFailed, and exitedTransition drops every perf for the exited transition.
 */
using System;
using System.Threading;
using java.util;
using es.quatavan.welvinia.melbevan.ameli.content;
namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance
{
	public class DefaultTask : Task
	{
		/// <summary>
		/// A synchronized list that is also locked explicitly for each scan. Entries leave it on
		/// failure or exit, not on entry.
		/// </summary>
		private List waitTransitionPerfs;

		protected internal void goTransition(ConversationAttribute scene, string tran, TransitionPerf tranPerf)
		{
			this.goTransition(scene, tran, null, tranPerf);
		}

		protected internal void goScenes(ConversationAttribute scene, string tran, WayAttribute[] ways)
		{
			this.goTransition(scene, tran, new DefaultTransitionPerf(ways));
		}

		/// <summary>
		/// The transition attribute is built with id 0 and only the name, and that name is what
		/// remove compares. The perf is queued before base.goTransition runs, so any callback made
		/// during that call already finds it.
		/// </summary>
		protected internal void goTransition(ConversationAttribute scene, string tran, AgentAttribute[] agents, TransitionPerf tranPerf)
		{
			tranPerf.setScene(scene);
			tranPerf.setTransition(new ConversationAttribute(0L, tran, null));
			this.waitTransitionPerfs.add(tranPerf);
			base.goTransition(scene, tran, agents);
		}

		/// <summary>
		/// Removes and returns only the first entry whose scene equals scene and whose transition
		/// name equals tran. Null arguments or an empty queue return null without taking the lock.
		/// </summary>
		private TransitionPerf @remove(ConversationAttribute scene, string tran)
		{
			if (scene == null || tran == null || this.waitTransitionPerfs.isEmpty())
			{
				return null;
			}
			List lockObject;
			// Locking the list itself keeps its other synchronized operations out for the whole
			// scan.
			Monitor.Enter(lockObject = this.waitTransitionPerfs);
			try
			{
				int count = this.waitTransitionPerfs.size();
				for (int i = 0; i < count; i++)
				{
					TransitionPerf transitionPerf = (TransitionPerf)this.waitTransitionPerfs.get(i);
					if (scene.equals(transitionPerf.getScene()) && tran.Equals(transitionPerf.getTransition().getName()))
					{
						this.waitTransitionPerfs.remove(i);
						return transitionPerf;
					}
				}
			}
			finally
			{
				Monitor.Exit(lockObject);
			}
			return null;
		}

		protected internal virtual void goFailed(ConversationAttribute from, string to, AgentAttribute[] agents, Reason reason)
		{
		}

		/// <summary>
		/// Needs an entry whose scene equals from. An entry whose transition equals to is returned
		/// at once. Otherwise the first entry with no performative structure and the same name as
		/// to is the fallback. Example: if entry A (name "t", structure null) comes before entry B
		/// (equal to to), A becomes the candidate and B is returned; without B, A is returned.
		/// Nothing is removed.
		/// </summary>
		private TransitionPerf @get(ConversationAttribute from, ConversationAttribute to)
		{
			if (from == null || to == null || this.waitTransitionPerfs.isEmpty())
			{
				return null;
			}
			TransitionPerf candidate = null;
			List lockObject;
			Monitor.Enter(lockObject = this.waitTransitionPerfs);
			try
			{
				Iterator iterator = this.waitTransitionPerfs.iterator();
				while (iterator.hasNext())
				{
					TransitionPerf transitionPerf = (TransitionPerf)iterator.next();
					if (!from.equals(transitionPerf.getScene()))
					{
						continue;
					}
					ConversationAttribute transition = transitionPerf.getTransition();
					if (to.equals(transition))
					{
						return transitionPerf;
					}
					if (candidate == null && transition.getPerformativeStructure() == null && to.getName().Equals(transition.getName()))
					{
						candidate = transitionPerf;
					}
				}
			}
			finally
			{
				Monitor.Exit(lockObject);
			}
			return candidate;
		}

		protected internal virtual void gone(ConversationAttribute from, ConversationAttribute to, AgentAttribute[] agents)
		{
		}

		protected internal DefaultTask()
		{
			this.waitTransitionPerfs = Collections.synchronizedList(new ArrayList(0));
		}

		protected internal void goScenes(ConversationAttribute scene, string tran)
		{
			this.goTransition(scene, tran, new DefaultTransitionPerf());
		}

		protected internal void goScenes(ConversationAttribute scene, string tran, string sceneToGo)
		{
			this.goTransition(scene, tran, new DefaultTransitionPerf(sceneToGo));
		}

		/// <summary>
		/// Each name becomes a WayAttribute with only its scene name set; an empty array gives an
		/// empty ways array.
		/// </summary>
		protected internal void goScenes(ConversationAttribute scene, string tran, string[] scenesToGo)
		{
			WayAttribute[] array = new WayAttribute[scenesToGo.Length];
			for (int i = 0; i < scenesToGo.Length; i++)
			{
				array[i] = new WayAttribute();
				array[i].setSceneName(scenesToGo[i]);
			}
			this.goScenes(scene, tran, array);
		}

		protected internal void goScenes(ConversationAttribute scene, string tran, WayAttribute way)
		{
			this.goTransition(scene, tran, new DefaultTransitionPerf(new WayAttribute[]
			{
				way
			}));
		}

		protected internal void goAccessScenes(ConversationAttribute scene, string tran)
		{
			this.goTransition(scene, tran, new PatternTransitionPerf());
		}

		protected internal void goAccessScenes(ConversationAttribute scene, string tran, string sceneToGo)
		{
			this.goTransition(scene, tran, new PatternTransitionPerf(sceneToGo));
		}

		protected internal void goAccessScenes(ConversationAttribute scene, string tran, string[] scenesToGo)
		{
			this.goTransition(scene, tran, new PatternTransitionPerf(scenesToGo));
		}

		protected internal void goAccessScenes(ConversationAttribute scene, string tran, WayAttribute pattern)
		{
			this.goTransition(scene, tran, new PatternTransitionPerf(new WayAttribute[]
			{
				pattern
			}));
		}

		protected internal void goAccessScenes(ConversationAttribute scene, string tran, WayAttribute[] pattern)
		{
			this.goTransition(scene, tran, new PatternTransitionPerf(pattern));
		}

		/// <summary>
		/// Drops at most one pending entry for from and the name to, ignores which one it was, and
		/// then calls the goFailed hook.
		/// </summary>
		public sealed override void goTransitionFailed(ConversationAttribute from, string to, AgentAttribute[] agents, Reason reason)
		{
			this.@remove(from, to);
			this.goFailed(from, to, agents, reason);
		}

		/// <summary>
		/// On a match the perf gets the entering agents and is launched; it stays queued until
		/// exitedTransition removes it.
		/// </summary>
		public sealed override void enteredTransition(ConversationAttribute from, ConversationAttribute to, AgentAttribute[] agents)
		{
			TransitionPerf transitionPerf = this.get(from, to);
			if (transitionPerf == null)
			{
				this.gone(from, to, agents);
				return;
			}
			transitionPerf.setAgents(agents);
			base.launch(transitionPerf, from, to);
		}

		/// <summary>
		/// Removes every queued entry whose transition attribute equals transition, through the
		/// iterator so the scan can remove while it goes.
		/// </summary>
		public override void exitedTransition(ConversationAttribute transition)
		{
			if (transition != null && !this.waitTransitionPerfs.isEmpty())
			{
				List lockObject;
				Monitor.Enter(lockObject = this.waitTransitionPerfs);
				try
				{
					Iterator iterator = this.waitTransitionPerfs.iterator();
					while (true)
					{
						if (!iterator.hasNext())
						{
							break;
						}
						TransitionPerf transitionPerf = (TransitionPerf)iterator.next();
						if (transition.equals(transitionPerf.getTransition()))
						{
							iterator.remove();
						}
					}
				}
				finally
				{
					Monitor.Exit(lockObject);
				}
			}
		}
	}
}
