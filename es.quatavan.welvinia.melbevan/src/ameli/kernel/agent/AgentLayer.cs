/*
 * Sits between an agent and the institution: each inform* method updates the agent's position
 * bookkeeping, logs at debug level, then forwards the event to the wrapped AgentInterface,
 * catching and logging anything it throws as FATAL. Two synchronized sets track position: playing
 * holds conversations the agent is in, and exited holds nodes it has left but not yet moved on
 * from. Together they decide when informExitTransition or informExitedScene report that the agent
 * has left everything. A list of MoveToStatus entries, added through addMoveToStatus, lets the
 * layer drive a multi-step move itself. Later transition and access-scene notifications match
 * those entries and answer them through the institution interface instead of reaching the agent.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using ikvm.lang;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.agent
{
	/// <summary>
	/// Forwarding events and bookkeeping both run on whichever thread delivers the notification.
	/// The shared collections are synchronized wrappers, and every scan that steps through them
	/// holds the wrapper's own monitor.
	/// </summary>
	public class AgentLayer : Object
	{
		/// <summary>
		/// Receives every forwarded event; exceptions it throws never escape the inform* methods.
		/// </summary>
		protected internal AgentInterface agent;

		/// <summary>
		/// Per-agent logger, named in the constructor from the runtime class and the agent name.
		/// </summary>
		protected internal org.apache.log4j.Logger logger;

		/// <summary>
		/// Requests this layer issues itself (moveToScenes, accessScenes) go through this same
		/// object, which getEInstitutionInterface also hands out.
		/// </summary>
		protected internal EInstitutionInterface eInstitution;

		/// <summary>
		/// Nodes the agent has left and not yet moved on from. It starts with the initial node and
		/// is drained by the transition handlers, so an empty set together with an empty playing
		/// set means nothing is pending.
		/// </summary>
		protected internal java.util.Set exited;

		/// <summary>
		/// Scenes and transitions the agent is currently in; added by the moved-to handlers and
		/// removed by the exit and timeout handlers.
		/// </summary>
		protected internal java.util.Set playing;

		/// <summary>
		/// Only an exit from this node can make informExitedScene report that everything has been
		/// left; any other exited scene is recorded in exited instead.
		/// </summary>
		protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute finalNode;

		/// <summary>
		/// Pending MoveToStatus entries, each consumed by the first handler whose match test
		/// accepts it; handlers stop at the first match, so at most one entry is settled per event.
		/// </summary>
		protected internal java.util.List waitingMoveTo;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 81, 168, 113, 113, 113, 109, 103,
			103, 127, 23, 148
		})]
		public AgentLayer(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute initial, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute finalNode, AgentInterface agent, string agentName, AgentManager manager)
		{
			// Initial capacity 2 only sizes the backing table; the sets grow as needed. Each
			// wrapper synchronizes on itself, which is what the explicit Monitor blocks below rely
			// on.
			this.playing = java.util.Collections.synchronizedSet(new java.util.HashSet(2));
			this.exited = java.util.Collections.synchronizedSet(new java.util.HashSet(2));
			this.waitingMoveTo = java.util.Collections.synchronizedList(new java.util.ArrayList(2));
			// Seeding exited with the initial node keeps "left everything" from being reported
			// before the agent has passed its first transition.
			this.exited.add(initial);
			this.finalNode = finalNode;
			this.agent = agent;
			// The name uses the runtime class, so a subclass instance logs under the subclass
			// name; for agentName "buyer1" the name is the full class name followed by ".buyer1".
			this.logger = org.apache.log4j.Logger.getLogger(new java.lang.StringBuilder().append(global::java.lang.Object.instancehelper_getClass(this).getName()).append(".").append(agentName).toString());
			// The firewall gets this layer and the logger so that requests it passes to the
			// manager can be tied back to this agent.
			this.eInstitution = new EInstitutionInterfaceFirewall(manager, this, this.logger);
		}

		/// <summary>
		/// Returns the same firewall the layer uses internally, so the agent and the layer share
		/// one path to the manager.
		/// </summary>
		public virtual EInstitutionInterface getEInstitutionInterface()
		{
			return this.eInstitution;
		}

		[LineNumberTable(new byte[]
		{
			161, 172, 137, 98, 144, 141, 108, 137,
			115, 138, 98, 106, 212, 109, 208, 141,
			226, 46, 233, 87, 181, 198, 109, 99,
			99, 141, 191, 33, 255, 2, 74, 226,
			56, 98, 114, 242, 73
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void informCurrentAccessScenes(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] scenes)
		{
			// Filtered before anything else, so both a pending move and the agent see the list
			// without entries the agent already plays; the incoming array itself may be modified.
			scenes = this.removePlayingScenes(scenes);
			// Stays 1 unless a pending move claims this reply, in which case the agent is not told
			// about the access scenes at all.
			int informAgent = 1;
			// The unlocked isEmpty check only skips the lock in the common case; the real scan
			// happens under the list's monitor.
			if (!this.waitingMoveTo.isEmpty())
			{
				java.util.List lockObject;
				// Holding the wrapper's monitor keeps the index scan and remove(i) atomic against
				// adds and removes from other threads, because the synchronized list locks on
				// itself.
				global::System.Threading.Monitor.Enter((lockObject = this.waitingMoveTo));
				try
				{
					// size is read once, which is sound here because the loop breaks right after
					// any removal.
					int size = this.waitingMoveTo.size();
					int i = 0;
					while (true)
					{
						if (i >= size)
						{
							break;
						}
						MoveToStatus moveToStatus = (MoveToStatus)this.waitingMoveTo.get(i);
						// Matches the entry waiting for access scenes from the transition named by
						// from.
						if (moveToStatus.isMovedTransition(from))
						{
							informAgent = 0;
							// The entry combines its stored destinations with the scenes just
							// reported, giving the ways to request.
							es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] ways = moveToStatus.expandDestinations(scenes);
							// decreaseTry runs only when the ways still lack detail, because ||
							// short-circuits, so a try is spent only on an incomplete answer. When
							// tries run out, the move is sent with whatever ways there are.
							if (this.hasEnoughtInformation(ways) || moveToStatus.decreaseTry() <= 0)
							{
								this.waitingMoveTo.remove(i);
								this.eInstitution.moveToScenes(from, ways);
							}
							else
							{
								// Not enough detail yet and tries remain: the entry stays queued
								// and asks for access scenes again, so this method will be called
								// once more for the same transition.
								moveToStatus.askAccessScenes(this.eInstitution);
							}
							// Only the first matching entry is handled for a given reply.
							break;
						}
						i++;
					}
				}
				finally
				{
					global::System.Threading.Monitor.Exit(lockObject);
				}
			}
			// Reached when no pending move matched, or when the list was empty.
			if (informAgent != 0)
			{
				try
				{
					if (this.logger.isDebugEnabled())
					{
						string text = null;
						if (scenes != null)
						{
							text = global::java.lang.Object.instancehelper_toString(java.util.Arrays.asList(scenes));
						}
						this.logger.debug(new java.lang.StringBuilder().append("currentAccessScenes(").append(from).append(",").append(text).append(")").toString());
					}
					// Gets the scenes already filtered by removePlayingScenes.
					this.agent.currentAccessScenes(from, scenes);
				}
				catch (global::System.Exception ex)
				{
					// Maps the caught .NET exception to its Java-side form so log4j can log it
					// with its stack trace.
					Exception e = ByteCodeHelper.MapException<global::System.Exception>(ex, ByteCodeHelper.MapFlags.None);
					if (this.logger.isEnabledFor(org.apache.log4j.Level.FATAL))
					{
						this.logger.fatal("When inform 'CurrentAccessScenes' throws an exception.", e);
					}
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			161, 38, 144, 131, 255, 55, 69, 223,
			32, 205, 255, 1, 74, 226, 56, 97,
			114, 241, 72, 144, 141, 108, 136, 116,
			139, 139, 240, 57, 232, 78, 175
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void informJoinedToTransition(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute to, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents)
		{
			// The log text differs only in how a null agents array is shown.
			if (this.logger.isDebugEnabled())
			{
				if (agents != null)
				{
					this.logger.debug(new java.lang.StringBuilder().append("joinedToTransition(").append(from).append(",").append(to).append(",").append(java.util.Arrays.asList(agents)).append(")")
						.toString());
				}
				else
				{
					this.logger.debug(new java.lang.StringBuilder().append("joinedToTransition(").append(from).append(",").append(to).append(",null)")
						.toString());
				}
			}
			// Joining a transition means the node it was entered from is no longer pending; unlike
			// informMovedToTransition, nothing is added to playing.
			this.exited.remove(from);
			try
			{
				// The agent hears about the join before any pending move for it is advanced, so
				// its callback sees the state before the layer's follow-up request.
				this.agent.joinedToTransition(from, to, agents);
			}
			catch (global::System.Exception ex)
			{
				Exception e = ByteCodeHelper.MapException<global::System.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (this.logger.isEnabledFor(org.apache.log4j.Level.FATAL))
				{
					this.logger.fatal("When inform 'JoinedTransition' throws an exception.", e);
				}
			}
			// After the agent is told, a pending move that was waiting for this join is advanced.
			if (!this.waitingMoveTo.isEmpty())
			{
				java.util.List lockObject;
				global::System.Threading.Monitor.Enter((lockObject = this.waitingMoveTo));
				try
				{
					int size = this.waitingMoveTo.size();
					int i = 0;
					while (true)
					{
						if (i >= size)
						{
							break;
						}
						MoveToStatus moveToStatus = (MoveToStatus)this.waitingMoveTo.get(i);
						// Matched by both the source node and the transition joined.
						if (moveToStatus.hasToJoinToTransition(from, to))
						{
							// movedToTransition either sends the move (true) or leaves the entry
							// waiting for access scenes or for a failure. Only a true result
							// removes the entry here.
							if (!this.movedToTransition(to, moveToStatus))
							{
								break;
							}
							// Removing at i is valid because the loop exits immediately
							// afterwards.
							this.waitingMoveTo.remove(i);
							break;
						}
						i++;
					}
				}
				finally
				{
					global::System.Threading.Monitor.Exit(lockObject);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			160, 159, 112, 131, 191, 34, 255, 53,
			70, 109, 205, 255, 1, 74, 226, 56,
			97, 114, 241, 72, 144, 141, 108, 136,
			116, 144, 139, 240, 57, 232, 78, 207
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void informMovedToTransition(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute to, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents)
		{
			// Logging only; the bookkeeping below runs whatever the log level.
			if (this.logger.isDebugEnabled())
			{
				if (agents == null)
				{
					this.logger.debug(new java.lang.StringBuilder().append("movedToTransition(").append(from).append(",").append(to).append(",null)")
						.toString());
				}
				else
				{
					this.logger.debug(new java.lang.StringBuilder().append("movedToTransition(").append(from).append(",").append(to).append(",").append(java.util.Arrays.asList(agents))
						.append(")")
						.toString());
				}
			}
			// The source node stops being pending and the transition becomes a place the agent is
			// in, so an empty-sets check will not count it as gone until informExitTransition.
			this.exited.remove(from);
			// The transition is added to playing so informExitTransition can later remove it.
			this.playing.add(to);
			try
			{
				this.agent.movedToTransition(from, to, agents);
			}
			catch (global::System.Exception ex)
			{
				Exception e = ByteCodeHelper.MapException<global::System.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (this.logger.isEnabledFor(org.apache.log4j.Level.FATAL))
				{
					this.logger.fatal("When inform 'movedToTransition' throws an exception.", e);
				}
			}
			if (!this.waitingMoveTo.isEmpty())
			{
				java.util.List lockObject;
				global::System.Threading.Monitor.Enter((lockObject = this.waitingMoveTo));
				try
				{
					int size = this.waitingMoveTo.size();
					int i = 0;
					while (true)
					{
						if (i >= size)
						{
							break;
						}
						MoveToStatus moveToStatus = (MoveToStatus)this.waitingMoveTo.get(i);
						// Unlike the join path, matching uses the transition's name, the same
						// string form that informMoveToTransitionFailed receives.
						if (moveToStatus.hasToMoveToTransition(from, to.getName()))
						{
							// When movedToTransition returns false, the entry is left in the list
							// for the later access-scenes reply.
							if (!this.movedToTransition(to, moveToStatus))
							{
								break;
							}
							this.waitingMoveTo.remove(i);
							break;
						}
						i++;
					}
				}
				finally
				{
					global::System.Threading.Monitor.Exit(lockObject);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			161, 107, 191, 2, 99, 255, 51, 69,
			255, 70, 71, 144, 141, 108, 134, 114,
			138, 109, 226, 58, 230, 75, 245, 69,
			255, 5, 74, 226, 56, 98, 114, 242,
			72
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void informJoinToTransitionFailed(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute to, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents, es.quatavan.welvinia.melbevan.ameli.content.Reason reason)
		{
			// Failures with reason code 8000 are not logged; the agent is still informed below.
			if (this.logger.isDebugEnabled() && 8000 != reason.getCode())
			{
				if (agents == null)
				{
					this.logger.debug(new java.lang.StringBuilder().append("joinToTransitionFailed(").append(from).append(",").append(to).append(",null,")
						.append(reason)
						.append(")")
						.toString());
				}
				else
				{
					this.logger.debug(new java.lang.StringBuilder().append("joinToTransitionFailed(").append(from).append(",").append(to).append(",").append(java.util.Arrays.asList(agents))
						.append(",")
						.append(reason)
						.append(")")
						.toString());
				}
			}
			// The waiting entry for this join is dropped before the agent is told, so a retry the
			// agent starts from its callback does not meet the stale entry.
			if (!this.waitingMoveTo.isEmpty())
			{
				java.util.List lockObject;
				global::System.Threading.Monitor.Enter((lockObject = this.waitingMoveTo));
				try
				{
					int size = this.waitingMoveTo.size();
					for (int i = 0; i < size; i++)
					{
						MoveToStatus moveToStatus = (MoveToStatus)this.waitingMoveTo.get(i);
						if (moveToStatus.hasToJoinToTransition(from, to))
						{
							// Only the first matching entry is removed, and the loop ends at once,
							// so the size read earlier stays valid.
							this.waitingMoveTo.remove(i);
							break;
						}
					}
				}
				finally
				{
					global::System.Threading.Monitor.Exit(lockObject);
				}
			}
			try
			{
				this.agent.joinToTransitionFailed(from, to, agents, reason);
			}
			catch (global::System.Exception ex)
			{
				Exception e = ByteCodeHelper.MapException<global::System.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (this.logger.isEnabledFor(org.apache.log4j.Level.FATAL))
				{
					this.logger.fatal("When inform 'JoinToTransitionFailed' throws an exception.", e);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			160, 229, 191, 2, 99, 255, 51, 69,
			255, 70, 71, 144, 141, 108, 134, 114,
			138, 109, 226, 58, 230, 75, 245, 69,
			255, 5, 74, 226, 56, 98, 114, 242,
			72
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void informMoveToTransitionFailed(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, string to, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents, es.quatavan.welvinia.melbevan.ameli.content.Reason reason)
		{
			// Same logging rule as the join failure: reason code 8000 suppresses the debug line
			// only.
			if (this.logger.isDebugEnabled() && 8000 != reason.getCode())
			{
				if (agents == null)
				{
					this.logger.debug(new java.lang.StringBuilder().append("moveToTransitionFailed(").append(from).append(",").append(to).append(",null,")
						.append(reason)
						.append(")")
						.toString());
				}
				else
				{
					this.logger.debug(new java.lang.StringBuilder().append("moveToTransitionFailed(").append(from).append(",").append(to).append(",").append(java.util.Arrays.asList(agents))
						.append(",")
						.append(reason)
						.append(")")
						.toString());
				}
			}
			// Refused as already in that transition (it came there from another scene it left): the
			// scene it leaves now is no longer pending either.
			if (reason.getCode() == es.quatavan.welvinia.melbevan.ameli.content.Reason.PLAY_AGENT)
			{
				this.exited.remove(from);
			}
			if (!this.waitingMoveTo.isEmpty())
			{
				java.util.List lockObject;
				global::System.Threading.Monitor.Enter((lockObject = this.waitingMoveTo));
				try
				{
					int size = this.waitingMoveTo.size();
					for (int i = 0; i < size; i++)
					{
						MoveToStatus moveToStatus = (MoveToStatus)this.waitingMoveTo.get(i);
						// Matched by the transition name string, because the failed move never
						// produced a transition object.
						if (moveToStatus.hasToMoveToTransition(from, to))
						{
							this.waitingMoveTo.remove(i);
							break;
						}
					}
				}
				finally
				{
					global::System.Threading.Monitor.Exit(lockObject);
				}
			}
			try
			{
				this.agent.moveToTransitionFailed(from, to, agents, reason);
			}
			catch (global::System.Exception ex)
			{
				Exception e = ByteCodeHelper.MapException<global::System.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (this.logger.isEnabledFor(org.apache.log4j.Level.FATAL))
				{
					this.logger.fatal("When inform 'MoveToTransitionFailed' throws an exception.", e);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			162, 105, 186, 98, 99, 140, 255, 48,
			69, 144, 141, 108, 134, 115, 138, 109,
			226, 58, 230, 75, 245, 69, 255, 3,
			74, 226, 56, 98, 114, 242, 72
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void informMoveToScenesFailed(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] scenes, es.quatavan.welvinia.melbevan.ameli.content.Reason reason)
		{
			// A null scenes array is logged as "null" through the text variable.
			if (this.logger.isDebugEnabled() && 8000 != reason.getCode())
			{
				string text = null;
				if (scenes != null)
				{
					text = global::java.lang.Object.instancehelper_toString(java.util.Arrays.asList(scenes));
				}
				this.logger.debug(new java.lang.StringBuilder().append("moveToScenesFailed(").append(from).append(",").append(text).append(",")
					.append(reason)
					.append(")")
					.toString());
			}
			if (!this.waitingMoveTo.isEmpty())
			{
				java.util.List lockObject;
				global::System.Threading.Monitor.Enter((lockObject = this.waitingMoveTo));
				try
				{
					int size = this.waitingMoveTo.size();
					for (int i = 0; i < size; i++)
					{
						MoveToStatus moveToStatus = (MoveToStatus)this.waitingMoveTo.get(i);
						// Drops the pending entry that was moving out of the transition given as
						// from, which is the transition that movedToTransition passes when it
						// reports failure from inside another handler's lock. The monitor is
						// re-entrant, so that nested call can take the lock again on the same
						// thread.
						if (moveToStatus.isMovedTransition(from))
						{
							this.waitingMoveTo.remove(i);
							break;
						}
					}
				}
				finally
				{
					global::System.Threading.Monitor.Exit(lockObject);
				}
			}
			try
			{
				this.agent.moveToScenesFailed(from, scenes, reason);
			}
			catch (global::System.Exception ex)
			{
				Exception e = ByteCodeHelper.MapException<global::System.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (this.logger.isEnabledFor(org.apache.log4j.Level.FATAL))
				{
					this.logger.fatal("When inform 'MoveToScenesFailed' throws an exception.", e);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			162, 163, 109, 255, 0, 69, 109, 159,
			16, 254, 74, 226, 56, 97, 114, 241,
			73
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool informExitTransition(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from)
		{
			// The transition is removed from playing before the check below, so leaving the last
			// transition can itself yield true.
			this.playing.remove(from);
			// 1 only when nothing is playing and no exited node is pending; for example, playing
			// {T} and exited {} gives true once T is removed.
			int leftAll = (!this.exited.isEmpty() || !this.playing.isEmpty()) ? 0 : 1;
			try
			{
				if (this.logger.isDebugEnabled())
				{
					this.logger.debug(new java.lang.StringBuilder().append("exitedTransition(").append(from).append(")")
						.toString());
				}
				// The return value is fixed before the callback, so an exception from the agent
				// does not change it.
				this.agent.exitedTransition(from);
				return leftAll != 0;
			}
			catch (global::System.Exception ex)
			{
				Exception e = ByteCodeHelper.MapException<global::System.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (this.logger.isEnabledFor(org.apache.log4j.Level.FATAL))
				{
					this.logger.fatal("When inform 'ExitedTransition' throws an exception.", e);
				}
				return leftAll != 0;
			}
		}

		[LineNumberTable(new byte[]
		{
			162, 63, 205, 112, 98, 100, 141, 223,
			81, 255, 5, 74, 226, 56, 97, 114,
			241, 72
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void informMovedToScene(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute to, string role, string state, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] players)
		{
			// The scene is added to playing before the agent is told, so removePlayingScenes and
			// isPlaying already see it during the callback.
			this.playing.add(to);
			try
			{
				if (this.logger.isDebugEnabled())
				{
					string text = null;
					if (players != null)
					{
						text = global::java.lang.Object.instancehelper_toString(java.util.Arrays.asList(players));
					}
					this.logger.debug(new java.lang.StringBuilder().append("movedToScene(").append(from).append(",").append(to).append(",")
						.append(role)
						.append(",")
						.append(state)
						.append(",")
						.append(text)
						.append(")")
						.toString());
				}
				this.agent.movedToScene(from, to, role, state, players);
			}
			catch (global::System.Exception ex)
			{
				Exception e = ByteCodeHelper.MapException<global::System.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (this.logger.isEnabledFor(org.apache.log4j.Level.FATAL))
				{
					this.logger.fatal("When inform 'MovedToScene' throws an exception.", e);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			164, 130, 205, 112, 98, 100, 141, 255,
			81, 72, 255, 5, 80, 226, 56, 97,
			114, 241, 72
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void informMovedToSubPerformativeStructure(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute to, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute initialNodeInstance, string role, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] players)
		{
			// The new sub-structure's initial node becomes pending until the agent moves on from
			// it through a transition, so the sub-structure counts as unfinished.
			this.exited.add(initialNodeInstance);
			try
			{
				if (this.logger.isDebugEnabled())
				{
					string text = null;
					if (players != null)
					{
						text = global::java.lang.Object.instancehelper_toString(java.util.Arrays.asList(players));
					}
					this.logger.debug(new java.lang.StringBuilder().append("movedToSubPerformativeStructure(").append(from).append(",").append(to).append(",")
						.append(initialNodeInstance)
						.append(",")
						.append(role)
						.append(",")
						.append(text)
						.append(")")
						.toString());
				}
				this.agent.movedToSubPerformativeStructure(from, to, initialNodeInstance, role, players);
			}
			catch (global::System.Exception ex)
			{
				Exception e = ByteCodeHelper.MapException<global::System.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (this.logger.isEnabledFor(org.apache.log4j.Level.FATAL))
				{
					this.logger.fatal("When inform 'MovedToSubPerformativeStructure' throws an exception.", e);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			163, 57, 109, 159, 32, 255, 0, 74,
			226, 56, 97, 114, 241, 72
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void informEnteredAgent(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute player)
		{
			// Pure forwarder: no bookkeeping, only logging and exception containment.
			try
			{
				if (this.logger.isDebugEnabled())
				{
					this.logger.debug(new java.lang.StringBuilder().append("enteredAgent(").append(from).append(",")
						.append(player)
						.append(")")
						.toString());
				}
				this.agent.enteredAgent(from, player);
			}
			catch (global::System.Exception ex)
			{
				Exception e = ByteCodeHelper.MapException<global::System.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (this.logger.isEnabledFor(org.apache.log4j.Level.FATAL))
				{
					this.logger.fatal("When inform 'EnteredAgent' throws an exception.", e);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			163, 114, 98, 109, 142, 191, 2, 237,
			69, 109, 159, 16, 254, 74, 226, 56,
			97, 114, 241, 72
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool informExitedScene(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from)
		{
			// Stays 0 for every scene except the final node, so leaving an ordinary scene never
			// ends the agent's run.
			int leftAll = 0;
			this.playing.remove(from);
			// equals is called on finalNode, so a null from simply fails the test.
			if (this.finalNode.equals(from))
			{
				// Example: leaving the final node with exited {} and playing {} returns true; with
				// another scene still in playing it returns false.
				leftAll = ((!this.exited.isEmpty() || !this.playing.isEmpty()) ? 0 : 1);
			}
			else
			{
				// A non-final scene that is left becomes pending, keeping "left everything" false
				// until a transition takes it out of exited.
				this.exited.add(from);
			}
			try
			{
				if (this.logger.isDebugEnabled())
				{
					this.logger.debug(new java.lang.StringBuilder().append("exitedScene(").append(from).append(")")
						.toString());
				}
				this.agent.exitedScene(from);
				return leftAll != 0;
			}
			catch (global::System.Exception ex)
			{
				Exception e = ByteCodeHelper.MapException<global::System.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (this.logger.isEnabledFor(org.apache.log4j.Level.FATAL))
				{
					this.logger.fatal("When inform 'ExitedScene' throws an exception.", e);
				}
				return leftAll != 0;
			}
		}

		[LineNumberTable(new byte[]
		{
			164, 187, 210, 112, 98, 100, 141, 255,
			64, 71, 255, 3, 79, 226, 56, 97,
			114, 241, 72
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void informExitedSubPerformativeStructure(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute to, string role, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] players)
		{
			// The performative structure of the returned-to node is recorded as pending, not the
			// node itself.
			this.exited.add(to.getPerformativeStructure());
			try
			{
				if (this.logger.isDebugEnabled())
				{
					string text = null;
					if (players != null)
					{
						text = global::java.lang.Object.instancehelper_toString(java.util.Arrays.asList(players));
					}
					this.logger.debug(new java.lang.StringBuilder().append("exitedSubPerformativeStructure(").append(from).append(",").append(to).append(",")
						.append(role)
						.append(",")
						.append(text)
						.append(")")
						.toString());
				}
				this.agent.exitedSubPerformativeStructure(from, to, role, players);
			}
			catch (global::System.Exception ex)
			{
				Exception e = ByteCodeHelper.MapException<global::System.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (this.logger.isEnabledFor(org.apache.log4j.Level.FATAL))
				{
					this.logger.fatal("When inform 'ExitedSubPerformativeStructure' throws an exception.", e);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			160, 124, 109, 98, 99, 140, 159, 32,
			255, 0, 74, 226, 56, 97, 114, 241,
			72
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void informCurrentAccessTransitions(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute[] transitions)
		{
			try
			{
				if (this.logger.isDebugEnabled())
				{
					string text = null;
					if (transitions != null)
					{
						text = global::java.lang.Object.instancehelper_toString(java.util.Arrays.asList(transitions));
					}
					this.logger.debug(new java.lang.StringBuilder().append("currentAccessTransitions(").append(from).append(",")
						.append(text)
						.append(")")
						.toString());
				}
				this.agent.currentAccessTransitions(from, transitions);
			}
			catch (global::System.Exception ex)
			{
				Exception e = ByteCodeHelper.MapException<global::System.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (this.logger.isEnabledFor(org.apache.log4j.Level.FATAL))
				{
					this.logger.fatal("When inform 'CurrentAccessTransitions' throws an exception.", e);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			163, 22, 186, 223, 48, 255, 1, 74,
			226, 56, 97, 114, 241, 72
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void informSaySceneMessageFailed(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, es.quatavan.welvinia.melbevan.ameli.content.SceneMessage msg, es.quatavan.welvinia.melbevan.ameli.content.Reason reason)
		{
			try
			{
				// reason.getCode() is called inside the try, so a failure there is also caught and
				// logged as FATAL.
				if (this.logger.isDebugEnabled() && 8000 != reason.getCode())
				{
					this.logger.debug(new java.lang.StringBuilder().append("saySceneMessageFailed(").append(from).append(",")
						.append(msg)
						.append(",")
						.append(reason)
						.append(")")
						.toString());
				}
				this.agent.saySceneMessageFailed(from, msg, reason);
			}
			catch (global::System.Exception ex)
			{
				Exception e = ByteCodeHelper.MapException<global::System.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (this.logger.isEnabledFor(org.apache.log4j.Level.FATAL))
				{
					this.logger.fatal("When inform 'SaySceneMessageFailed' throws an exception.", e);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			162, 206, 109, 223, 65, 255, 3, 74,
			226, 56, 97, 114, 241, 72
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void informSaidSceneMessage(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, es.quatavan.welvinia.melbevan.ameli.content.SceneMessage msg, string source, string target)
		{
			try
			{
				if (this.logger.isDebugEnabled())
				{
					this.logger.debug(new java.lang.StringBuilder().append("saidSceneMessage(").append(from).append(",")
						.append(msg)
						.append(",")
						.append(source)
						.append(",")
						.append(target)
						.append(")")
						.toString());
				}
				this.agent.saidSceneMessage(from, msg, source, target);
			}
			catch (global::System.Exception ex)
			{
				Exception e = ByteCodeHelper.MapException<global::System.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (this.logger.isEnabledFor(org.apache.log4j.Level.FATAL))
				{
					this.logger.fatal("When inform 'saidSceneMessage' throws an exception.", e);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			162, 243, 109, 223, 65, 255, 3, 74,
			226, 56, 97, 114, 241, 72
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void informReceivedSceneMessage(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, es.quatavan.welvinia.melbevan.ameli.content.SceneMessage msg, string source, string target)
		{
			try
			{
				if (this.logger.isDebugEnabled())
				{
					this.logger.debug(new java.lang.StringBuilder().append("receivedSceneMessage(").append(from).append(",")
						.append(msg)
						.append(",")
						.append(source)
						.append(",")
						.append(target)
						.append(")")
						.toString());
				}
				this.agent.receivedSceneMessage(from, msg, source, target);
			}
			catch (global::System.Exception ex)
			{
				Exception e = ByteCodeHelper.MapException<global::System.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (this.logger.isEnabledFor(org.apache.log4j.Level.FATAL))
				{
					this.logger.fatal("When inform 'ReceivedSceneMessage' throws an exception.", e);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			163, 190, 109, 159, 32, 255, 0, 74,
			226, 56, 97, 114, 241, 72
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void informCurrentSceneState(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, string state)
		{
			try
			{
				if (this.logger.isDebugEnabled())
				{
					this.logger.debug(new java.lang.StringBuilder().append("currentSceneState(").append(from).append(",")
						.append(state)
						.append(")")
						.toString());
				}
				this.agent.currentSceneState(from, state);
			}
			catch (global::System.Exception ex)
			{
				Exception e = ByteCodeHelper.MapException<global::System.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (this.logger.isEnabledFor(org.apache.log4j.Level.FATAL))
				{
					this.logger.fatal("When inform 'CurrentSceneState' throws an exception.", e);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			163, 252, 186, 159, 32, 255, 0, 74,
			226, 56, 97, 114, 241, 72
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void informStayAndGoSceneFailed(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, es.quatavan.welvinia.melbevan.ameli.content.Reason reason)
		{
			try
			{
				if (this.logger.isDebugEnabled() && 8000 != reason.getCode())
				{
					this.logger.debug(new java.lang.StringBuilder().append("stayAndGoSceneFailed(").append(from).append(",")
						.append(reason)
						.append(")")
						.toString());
				}
				this.agent.stayAndGoSceneFailed(from, reason);
			}
			catch (global::System.Exception ex)
			{
				Exception e = ByteCodeHelper.MapException<global::System.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (this.logger.isEnabledFor(org.apache.log4j.Level.FATAL))
				{
					this.logger.fatal("When inform 'StayAndGoSceneFailed' throws an exception.", e);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			163, 220, 186, 159, 32, 255, 0, 74,
			226, 56, 97, 114, 241, 72
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void informExitSceneFailed(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, es.quatavan.welvinia.melbevan.ameli.content.Reason reason)
		{
			try
			{
				if (this.logger.isDebugEnabled() && 8000 != reason.getCode())
				{
					this.logger.debug(new java.lang.StringBuilder().append("exitSceneFailed(").append(from).append(",")
						.append(reason)
						.append(")")
						.toString());
				}
				this.agent.exitSceneFailed(from, reason);
			}
			catch (global::System.Exception ex)
			{
				Exception e = ByteCodeHelper.MapException<global::System.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (this.logger.isEnabledFor(org.apache.log4j.Level.FATAL))
				{
					this.logger.fatal("When inform 'ExitSceneFailed' throws an exception.", e);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			164, 26, 237, 69, 109, 159, 32, 255,
			0, 74, 226, 56, 97, 114, 241, 72
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void informStayedAndGoneScene(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute goneScene)
		{
			// The scene the agent left while staying in from becomes pending, like an ordinary
			// exited scene.
			this.exited.add(goneScene);
			try
			{
				if (this.logger.isDebugEnabled())
				{
					this.logger.debug(new java.lang.StringBuilder().append("stayedAndGoneScene(").append(from).append(",")
						.append(goneScene)
						.append(")")
						.toString());
				}
				this.agent.stayedAndGoneScene(from, goneScene);
			}
			catch (global::System.Exception ex)
			{
				Exception e = ByteCodeHelper.MapException<global::System.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (this.logger.isEnabledFor(org.apache.log4j.Level.FATAL))
				{
					this.logger.fatal("When inform 'StayedAndGoneScene' throws an exception.", e);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			163, 87, 109, 159, 32, 255, 0, 74,
			226, 56, 97, 114, 241, 72
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void informExitedAgent(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute player)
		{
			try
			{
				if (this.logger.isDebugEnabled())
				{
					this.logger.debug(new java.lang.StringBuilder().append("exitedAgent(").append(from).append(",")
						.append(player)
						.append(")")
						.toString());
				}
				this.agent.exitedAgent(from, player);
			}
			catch (global::System.Exception ex)
			{
				Exception e = ByteCodeHelper.MapException<global::System.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (this.logger.isEnabledFor(org.apache.log4j.Level.FATAL))
				{
					this.logger.fatal("When inform 'ExitedAgent' throws an exception.", e);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			164, 86, 109, 98, 99, 140, 159, 32,
			255, 0, 74, 226, 56, 97, 114, 241,
			72
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void informCurrentPossibleMessages(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, es.quatavan.welvinia.melbevan.ameli.content.SceneMessage[] messages)
		{
			try
			{
				if (this.logger.isDebugEnabled())
				{
					string text = null;
					if (messages != null)
					{
						text = global::java.lang.Object.instancehelper_toString(java.util.Arrays.asList(messages));
					}
					this.logger.debug(new java.lang.StringBuilder().append("currentPossibleMessages(").append(from).append(",")
						.append(text)
						.append(")")
						.toString());
				}
				this.agent.currentPossibleMessages(from, messages);
			}
			catch (global::System.Exception ex)
			{
				Exception e = ByteCodeHelper.MapException<global::System.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (this.logger.isEnabledFor(org.apache.log4j.Level.FATAL))
				{
					this.logger.fatal("When inform 'CurrentPossibleMessages' throws an exception.", e);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			163, 160, 109, 159, 48, 255, 1, 74,
			226, 56, 97, 114, 241, 72
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void informSceneTimeout(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, string source, string target)
		{
			try
			{
				if (this.logger.isDebugEnabled())
				{
					this.logger.debug(new java.lang.StringBuilder().append("sceneTimeout(").append(from).append(",").append(source)
						.append(",")
						.append(target)
						.append(")")
						.toString());
				}
				this.agent.sceneTimeout(from, source, target);
			}
			catch (global::System.Exception ex)
			{
				Exception e = ByteCodeHelper.MapException<global::System.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (this.logger.isEnabledFor(org.apache.log4j.Level.FATAL))
				{
					this.logger.fatal("When inform 'SceneTimeout' throws an exception.", e);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			164, 56, 109, 144, 253, 74, 226, 56,
			97, 114, 241, 72
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void informExitedEInstitution()
		{
			try
			{
				if (this.logger.isDebugEnabled())
				{
					this.logger.debug("exitedEInstitution()");
				}
				this.agent.exitedEInstitution();
			}
			catch (global::System.Exception ex)
			{
				Exception e = ByteCodeHelper.MapException<global::System.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (this.logger.isEnabledFor(org.apache.log4j.Level.FATAL))
				{
					this.logger.fatal("When inform 'ExitedEInstitution' throws an exception.", e);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			165, 41, 109, 205, 109, 159, 16, 254,
			74, 226, 56, 97, 114, 241, 72
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void informSceneNodeTimeout(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from)
		{
			// A timed-out scene node moves from playing to exited, just as an exit from a
			// non-final scene does.
			this.playing.remove(from);
			this.exited.add(from);
			try
			{
				if (this.logger.isDebugEnabled())
				{
					this.logger.debug(new java.lang.StringBuilder().append("sceneNodeTimeout(").append(from).append(")")
						.toString());
				}
				this.agent.sceneNodeTimeout(from);
			}
			catch (global::System.Exception ex)
			{
				Exception e = ByteCodeHelper.MapException<global::System.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (this.logger.isEnabledFor(org.apache.log4j.Level.FATAL))
				{
					this.logger.fatal("When inform 'SceneNodeTimeout' throws an exception.", e);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			165, 77, 109, 141, 108, 136, 140, 105,
			166, 130, 149, 109, 141, 108, 136, 140,
			105, 166, 130, 213, 109, 159, 16, 255,
			0, 74, 226, 56, 98, 114, 242, 72
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void informSubPerformativeStructureTimeout(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, string role)
		{
			// Done outside the explicit lock; the synchronized set locks this single call by
			// itself.
			this.playing.remove(from);
			java.util.Set lockObject;
			// Iterating with iterator.remove needs the wrapper's monitor held for the whole walk,
			// otherwise a concurrent add could break the iteration.
			global::System.Threading.Monitor.Enter((lockObject = this.playing));
			try
			{
				java.util.Iterator iterator = this.playing.iterator();
				while (true)
				{
					if (!iterator.hasNext())
					{
						break;
					}
					es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversationAttribute = (es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)iterator.next();
					// Every conversation inside the timed-out sub-structure is dropped, so nothing
					// left in it counts as still being played.
					if (conversationAttribute.isInPerformativeStructure(from))
					{
						iterator.remove();
					}
				}
			}
			finally
			{
				global::System.Threading.Monitor.Exit(lockObject);
			}
			// The sub-structure is added as pending first and then the purge runs, so it survives
			// only if isInPerformativeStructure(from) is false for itself.
			this.exited.add(from);
			global::System.Threading.Monitor.Enter((lockObject = this.exited));
			try
			{
				// Pending nodes inside the timed-out sub-structure are cleared just as the playing
				// ones were.
				java.util.Iterator iterator2 = this.exited.iterator();
				while (true)
				{
					if (!iterator2.hasNext())
					{
						break;
					}
					es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversationAttribute2 = (es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)iterator2.next();
					if (conversationAttribute2.isInPerformativeStructure(from))
					{
						iterator2.remove();
					}
				}
			}
			finally
			{
				global::System.Threading.Monitor.Exit(lockObject);
			}
			try
			{
				if (this.logger.isDebugEnabled())
				{
					this.logger.debug(new java.lang.StringBuilder().append("subPerformativeStructureTimeout(").append(from).append(")")
						.toString());
				}
				// The log tag says subPerformativeStructureTimeout, but the agent method called is
				// subPerformativeStructureNodeTimeout.
				this.agent.subPerformativeStructureNodeTimeout(from, role);
			}
			catch (global::System.Exception ex)
			{
				Exception e = ByteCodeHelper.MapException<global::System.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (this.logger.isEnabledFor(org.apache.log4j.Level.FATAL))
				{
					this.logger.fatal("When inform 'subPerformativeStructureTimeout' throws an exception.", e);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			165, 189, 109, 159, 16, 254, 76, 226,
			54, 129, 146, 241, 72
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void informNormativePositionAdded(es.quatavan.welvinia.melbevan.ameli.norms.NormativePosition position)
		{
			// Norm changes involve no position bookkeeping and are only logged and forwarded.
			try
			{
				if (this.logger.isDebugEnabled())
				{
					this.logger.debug(new java.lang.StringBuilder().append("normativePositionAdded(").append(position)
						.append(")")
						.toString());
				}
				this.agent.normativePositionAdded(position);
			}
			catch (global::System.Exception ex)
			{
				Exception e = ByteCodeHelper.MapException<global::System.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (this.logger.isEnabledFor(org.apache.log4j.Level.FATAL))
				{
					this.logger.fatal("When inform 'normativePositionAdded' throws an exception.", e);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			165, 218, 109, 159, 16, 254, 76, 226,
			54, 129, 146, 241, 72
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void informNormativePositionRemoved(es.quatavan.welvinia.melbevan.ameli.norms.NormativePosition position)
		{
			try
			{
				if (this.logger.isDebugEnabled())
				{
					this.logger.debug(new java.lang.StringBuilder().append("normativePositionRemoved(").append(position)
						.append(")")
						.toString());
				}
				this.agent.normativePositionRemoved(position);
			}
			catch (global::System.Exception ex)
			{
				Exception e = ByteCodeHelper.MapException<global::System.Exception>(ex, ByteCodeHelper.MapFlags.None);
				if (this.logger.isEnabledFor(org.apache.log4j.Level.FATAL))
				{
					this.logger.fatal("When inform 'normativePositionRemoved' throws an exception.", e);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			166, 56, 168, 104, 131, 103, 105, 130,
			137, 109, 194, 103, 108
		})]
		protected internal virtual bool movedToTransition(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, MoveToStatus status)
		{
			// Asks the entry for the ways that follow arrival at the transition given as from.
			es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] ways = status.movedToTransition(from);
			// Returns null only when a NEW or ALL way also names conversation ids; that is treated
			// as a failed move with Reason(1).
			es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] verifiedWays = this.verifyWays(ways);
			// The failure report receives the unverified ways, so the agent sees what was asked
			// for.
			if (verifiedWays == null)
			{
				es.quatavan.welvinia.melbevan.ameli.content.Reason reason = new es.quatavan.welvinia.melbevan.ameli.content.Reason(1);
				this.informMoveToScenesFailed(from, ways, reason);
				return false;
			}
			// A complete set of ways is sent at once and the caller removes the entry.
			if (this.hasEnoughtInformation(verifiedWays))
			{
				this.eInstitution.moveToScenes(from, verifiedWays);
				return true;
			}
			// Incomplete ways are stored on the entry, and an access-scenes request is sent. The
			// reply comes back through informCurrentAccessScenes, which completes or retries this
			// same entry. A null or empty ways array from the entry ends up here too, because
			// verifyWays turns it into an empty array and hasEnoughtInformation rejects that.
			status.setDestinations(verifiedWays);
			this.eInstitution.accessScenes(from);
			return false;
		}

		[LineNumberTable(new byte[]
		{
			161, 245, 131, 194, 98, 138, 119, 141,
			108, 136, 141, 118, 148, 100, 100, 162,
			208, 133, 239, 40, 233, 94, 99, 107,
			140, 102, 105, 230, 60, 232, 73, 163
		})]
		protected internal virtual es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] removePlayingScenes(es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] scenes)
		{
			// Null is passed through unchanged; otherwise every element must be non-null, because
			// getDestination is called on each one.
			if (scenes == null)
			{
				return scenes;
			}
			int removed = 0;
			for (int i = 0; i < scenes.Length; i++)
			{
				// NEW ways ask for a fresh scene instance, so they can never collide with a
				// playing one and are skipped.
				if (!"NEW".Equals(scenes[i].getDestination()))
				{
					java.util.Set lockObject;
					global::System.Threading.Monitor.Enter((lockObject = this.playing));
					try
					{
						java.util.Iterator iterator = this.playing.iterator();
						while (iterator.hasNext())
						{
							es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversationAttribute = (es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)iterator.next();
							// Only scene names are compared here; the performative structure is
							// not checked, unlike isPlayingInNodes.
							if (scenes[i].getSceneName().Equals(conversationAttribute.getName()))
							{
								// An ALL way whose scene is playing is dropped outright, and the
								// scan moves on to the next way.
								if ("ALL".Equals(scenes[i].getDestination()))
								{
									scenes[i] = null;
									removed++;
									break;
								}
								// For other destinations, only the identifier of the instance
								// already being played is taken off the way. This changes the
								// caller's WayAttribute object in place.
								scenes[i].removeConversationId(conversationAttribute.getIdentifier());
							}
						}
					}
					finally
					{
						global::System.Threading.Monitor.Exit(lockObject);
					}
				}
			}
			// The array is compacted only when whole ways were dropped. Example: [A(ALL), B(ONE,
			// ids 1,2)] with A and B#1 playing becomes a one-element array holding B with id 2.
			if (removed != 0)
			{
				es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] remaining = new es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[scenes.Length - removed];
				int count = 0;
				for (int j = 0; j < scenes.Length; j++)
				{
					if (scenes[j] != null)
					{
						remaining[count] = scenes[j];
						count++;
					}
				}
				return remaining;
			}
			return scenes;
		}

		[LineNumberTable(new byte[]
		{
			166, 92, 135, 194, 99, 137, 105, 131,
			105, 255, 15, 71, 226, 51, 233, 83
		})]
		protected internal virtual bool hasEnoughtInformation(es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] ways)
		{
			// Null or empty input counts as not enough information.
			if (ways != null && ways.Length != 0)
			{
				int length = ways.Length;
				for (int i = 0; i < length; i++)
				{
					string sceneName = ways[i].getSceneName();
					// Ways with no scene name are skipped.
					if (sceneName != null)
					{
						string destination = ways[i].getDestination();
						// ONE and SOME destinations need a specific target: one with neither
						// conversation ids nor agents makes the whole set incomplete. Other
						// destinations always pass.
						if ("ONE".Equals(destination) || "SOME".Equals(destination))
						{
							if (!ways[i].hasConversationIds() && !ways[i].hasAgents())
							{
								return false;
							}
						}
					}
				}
				// Example: [A(ALL), B(ONE, ids 7)] gives true, while [B(SOME)] with no ids and no
				// agents gives false.
				return true;
			}
			return false;
		}

		[LineNumberTable(new byte[]
		{
			165, 140, 135, 167, 99, 103, 137, 170,
			138, 153, 255, 19, 69, 130, 148, 177,
			239, 43, 233, 90, 108
		})]
		protected internal virtual es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] verifyWays(es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] ways)
		{
			// Null or empty input yields an empty array rather than null, so a null result always
			// means rejection.
			if (ways != null && ways.Length != 0)
			{
				int length = ways.Length;
				java.util.ArrayList arrayList = new java.util.ArrayList(length);
				for (int i = 0; i < length; i++)
				{
					// Null slots, such as those left by removePlayingScenes, are skipped, so the
					// result can be shorter than the input.
					if (ways[i] == null)
					{
						continue;
					}
					// Existing CreateNodeWay entries are rebuilt from themselves and skip the id
					// check below.
					if (ways[i] is es.quatavan.welvinia.melbevan.ameli.content.CreateNodeWay)
					{
						arrayList.add(new es.quatavan.welvinia.melbevan.ameli.content.CreateNodeWay((es.quatavan.welvinia.melbevan.ameli.content.CreateNodeWay)ways[i]));
						continue;
					}
					// NEW and ALL destinations may not name conversation ids; a single such way
					// rejects the whole set, and null is returned.
					if ("NEW".Equals(ways[i].getDestination()) || "ALL".Equals(ways[i].getDestination()))
					{
						if (ways[i].hasConversationIds())
						{
							return null;
						}
					}
					// A plain NEW way becomes a CreateNodeWay, so downstream code can tell
					// new-instance requests apart by type.
					if ("NEW".Equals(ways[i].getDestination()))
					{
						arrayList.add(new es.quatavan.welvinia.melbevan.ameli.content.CreateNodeWay(ways[i]));
					}
					else
					{
						arrayList.add(new es.quatavan.welvinia.melbevan.ameli.content.WayAttribute(ways[i]));
					}
				}
				es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] result = new es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[arrayList.size()];
				return (es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[])arrayList.toArray(result);
			}
			// Empty result for null or empty input.
			return new es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[0];
		}

		[LineNumberTable(new byte[]
		{
			164, 240, 131, 194, 138, 191, 0, 141,
			121, 139, 140, 136, 255, 44, 77, 191,
			4, 133, 245, 32, 233, 102
		})]
		protected internal virtual bool isPlayingInNodes(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructure, es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] ways)
		{
			// Returns true for the first match found; the finally block still releases the monitor
			// on that early return.
			if (ways != null)
			{
				for (int i = 0; i < ways.Length; i++)
				{
					if (ways[i] != null && !"NEW".Equals(ways[i].getDestination()))
					{
						java.util.Set lockObject;
						global::System.Threading.Monitor.Enter((lockObject = this.playing));
						try
						{
							java.util.Iterator iterator = this.playing.iterator();
							while (iterator.hasNext())
							{
								es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversationAttribute = (es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)iterator.next();
								es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructure2 = conversationAttribute.getPerformativeStructure();
								// A match needs the same performative structure (both null counts
								// as the same), the same scene name, and either an ALL destination
								// or a way listing that conversation's identifier.
								if ((performativeStructure == performativeStructure2 || (performativeStructure != null && performativeStructure.equals(performativeStructure2))) && conversationAttribute.getName().Equals(ways[i].getSceneName()) && ("ALL".Equals(ways[i].getDestination()) || ways[i].isConversationId(conversationAttribute.getIdentifier())))
								{
									return true;
								}
							}
						}
						finally
						{
							global::System.Threading.Monitor.Exit(lockObject);
						}
					}
				}
			}
			return false;
		}

		[LineNumberTable(1641)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isPlaying(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation)
		{
			// Membership relies on ConversationAttribute equality, as the set does.
			return this.playing.contains(conversation);
		}

		[LineNumberTable(1655)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool hasExited(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation)
		{
			// True for the initial node until the agent first joins or moves to a transition from
			// it.
			return this.exited.contains(conversation);
		}

		[LineNumberTable(new byte[]
		{
			166, 29, 237, 71, 141
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void addMoveToStatus(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute source, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transition, es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] destinations, int tries, long timeBetweenTries)
		{
			// The entry starts with the full tries count and delay; informCurrentAccessScenes
			// spends tries when replies lack detail. Entries are added to the end of the list, so
			// when two entries match the same event, the older one is handled first.
			MoveToStatus status = new MoveToStatus(source, transition, destinations, tries, timeBetweenTries);
			this.waitingMoveTo.add(status);
		}
	}
}
