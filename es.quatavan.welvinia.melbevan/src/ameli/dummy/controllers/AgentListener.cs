/*
 * Turns the callbacks an agent receives, about entering, leaving and moving between scenes,
 * transitions and sub-structures, into events handed to the event controller reached through the
 * scheduler's dummy. Almost every handler follows the same path: return at once if status or
 * scheduler is null, look up the PerformativeStructureStatus for the conversation it was given
 * (falling back to the institution-wide status), then build an event from that status's platform,
 * federation and institution names plus the callback's arguments. When the dummy has automatic
 * actions enabled and the status has a helper, many handlers then ask the helper for the next
 * step. Depending on the handler, that step is to ask for possible messages, access transitions or
 * scenes, or move. exitedEInstitution reports last and then calls reset, which clears both fields
 * so that every later callback returns without effect.
 */
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.ameli.dummy.controllers
{
	
	/// <summary>
	/// Implements the kernel AgentInterface on top of java.lang.Object, so instances can be
	/// registered wherever that interface is expected; its two fields are protected internal, so
	/// subclasses in the same assembly share the same state.
	/// </summary>
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "es.quatavan.welvinia.melbevan.ameli.kernel.AgentInterface" })]
	public class AgentListener : global::java.lang.Object, global::es.quatavan.welvinia.melbevan.ameli.kernel.AgentInterface
	{
		
		
		// Gives access to the dummy, whose event controller receives every event built here and
		// whose auto-actions flag decides whether a handler goes on to request a next step; null
		// after reset.
		protected internal global::es.quatavan.welvinia.melbevan.ameli.dummy.controllers.ActionScheduler scheduler;
		
		// Institution-wide status: source of the per-conversation structure, transition, protocol
		// and conversation statuses, of the helper used for automatic steps, and the fallback when
		// no structure status matches a conversation; null after reset.
		protected internal global::es.quatavan.welvinia.melbevan.ameli.dummy.EInstitutionStatus status;
		
		// Stores both references as given, with no null check; a null status or scheduler makes
		// every conversation handler return immediately, while the two norm handlers need only a
		// non-null scheduler.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 70, 136, 103, 135 })]
		public AgentListener(global::es.quatavan.welvinia.melbevan.ameli.dummy.controllers.ActionScheduler scheduler, global::es.quatavan.welvinia.melbevan.ameli.dummy.EInstitutionStatus status)
		{
			
			
			this.scheduler = scheduler;
			this.status = status;
		}
		
		// Clears both references, which switches the listener off: every handler begins with a
		// null check on one or both fields and returns without reporting anything once they are
		// gone.
		public virtual void reset()
		{
			this.scheduler = null;
			this.status = null;
		}
		
		// Decides whether one offered way may be taken automatically; currentAccessScenes uses it
		// for every way under an AND transition and for the single way otherwise.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 106, 131, 130, 168, 130, 255, 32, 69, 194 })]
		protected internal virtual bool realizableMove(global::es.quatavan.welvinia.melbevan.ameli.content.WayAttribute way)
		{
			
			
			// A missing way can never be taken, so under AND a single null entry stops the whole
			// move.
			if (way == null)
			{
				return false;
			}
			
			// A way that already names agents is never chosen automatically, whatever its
			// destination.
			if (way.hasAgents())
			{
				return false;
			}
			
			// Comparing from the literal side means a null destination simply fails each test.
			// "ALL" and "NEW" always qualify; "ONE" qualifies only with exactly one conversation
			// id, so "ONE" with ids {7} gives true but with {7, 9} or none gives false; any other
			// destination gives false.
			if ((global::java.lang.String.instancehelper_equals("ALL", way.getDestination())) || (global::java.lang.String.instancehelper_equals("NEW", way.getDestination())) || (global::java.lang.String.instancehelper_equals("ONE", way.getDestination()) && way.getConversationIdsCount() == 1))
			{
				return true;
			}
			
			return false;
		}
		
		// Reports which scenes can be reached from a transition and, when automatic actions are
		// on, may move there at once; it is the only handler that both decides on a move itself
		// and records it on the TransitionStatus.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 107, 141, 99, 199, 223, 1, 150, 191, 17, 109, 140, 98, 136, 137, 108, 164, 98, 226, 57, 234, 76, 144, 194, 99, 114, 231, 69 })]
		public virtual void  currentAccessScenes(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, global::es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] ways)
		{
			if (this.status == null || this.scheduler == null)
			{
				return;
			}
			
			
			// The local named status hides the field: the local (structure status for from, or the
			// institution status) supplies the names for the event, while this.status is used
			// below for the transition status and the helper.
			global::es.quatavan.welvinia.melbevan.ameli.dummy.PerformativeStructureStatus status = this.status.getPerformativeStructureStatusFor(from);
			if (status == null)
			{
				status = this.status;
			}
			
			// Inform event controllers
			global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessScenesEvent evt = new global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessScenesEvent(status.getPlatformName(), status.getFederationName(), status.getEInstitutionName(), status.getConversation(), from, ways);
			// The event goes out before any automatic move is requested, so controllers always see
			// the offered ways first, even when the dummy then takes them.
			scheduler.getDummy().getEventController().inform(evt);
			
			// Automatic move
			if (scheduler.getDummy().isAutoActionsEnabled() && this.status != null && this.status.getHelper() != null)
			{
				// Without a transition status for from, or with a null ways array, no automatic
				// move is attempted.
				global::es.quatavan.welvinia.melbevan.ameli.dummy.TransitionStatus ss = this.status.getTransitionStatusFor(from);
				if (ss != null && ways != null)
				{
					// Now, it only manages AND and OR transitions
					bool move = false;
					
					// Under AND every way must pass realizableMove: for three ways where the
					// second fails, the loop sets move true, then false, and breaks. An empty
					// array leaves move false, so nothing happens.
					if (ss.isAND())
					{
						for (int i = 0; i < ways.Length; i++)
						{
							if (realizableMove(ways[i]))
							{
								move = true;
							}
							else
							{
								move = false;
								break;
							}
						}
					}
					else if (ways.Length == 1 && realizableMove(ways[0]))
					{
						// Any non-AND transition moves only when exactly one way is offered and it
						// is realizable; two or more ways, even if all are realizable, lead to no
						// automatic move.
						move = true;
					}
					
					if (move)
					{
						// The helper is asked to move to all offered ways together, and only then
						// is the transition status marked as moved.
						this.status.getHelper().moveToScenes(from, ways);
						ss.setMoved(true);
					}
				}
			}
		}
		
		// Reports the transitions reachable from a scene and, with automatic actions on, moves
		// into the only transition offered.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 143, 141, 99, 199, 223, 1, 150, 191, 8, 109, 176, 250, 69 })]
		public virtual void  currentAccessTransitions(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute[] transitions)
		{
			if (this.status == null || this.scheduler == null)
			{
				return;
			}
			
			
			global::es.quatavan.welvinia.melbevan.ameli.dummy.PerformativeStructureStatus status = this.status.getPerformativeStructureStatusFor(from);
			if (status == null)
			{
				status = this.status;
			}
			
			// Inform event controllers
			global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessTransitionsEvent evt = new global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessTransitionsEvent(status.getPlatformName(), status.getFederationName(), status.getEInstitutionName(), status.getConversation(), from, transitions);
			scheduler.getDummy().getEventController().inform(evt);
			
			// Automatic move
			if (scheduler.getDummy().isAutoActionsEnabled() && this.status != null && this.status.getHelper() != null)
			{
				global::es.quatavan.welvinia.melbevan.ameli.dummy.ProtocolStatus ps = this.status.getProtocolStatusFor(from);
				// The automatic move needs a protocol status for from and exactly one non-null
				// transition; with zero, several or a null entry, the dummy only reports.
				if (ps != null && transitions != null && transitions.Length == 1 && transitions[0] != null)
				{
					// Only the transition's name is passed; the third argument is always null
					// here.
					this.status.getHelper().moveToTransition(from, transitions[0].getName(), null);
				}
			}
		}
		
		// Reports a scene's current state; with automatic actions on, it then asks the helper for
		// the possible messages in that same scene.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 185, 141, 99, 167, 223, 1, 150, 191, 8, 177 })]
		public virtual void  currentSceneState(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, System.String state)
		{
			if (this.status == null || this.scheduler == null)
			{
				return;
			}
			
			
			global::es.quatavan.welvinia.melbevan.ameli.dummy.PerformativeStructureStatus status = this.status.getPerformativeStructureStatusFor(from);
			if (status == null)
			{
				status = this.status;
			}
			
			// Inform event controllers
			global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent evt = new global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentSceneStateEvent(status.getPlatformName(), status.getFederationName(), status.getEInstitutionName(), status.getConversation(), from, state);
			scheduler.getDummy().getEventController().inform(evt);
			
			// Automatic actions
			if (scheduler.getDummy().isAutoActionsEnabled() && this.status != null && this.status.getHelper() != null)
			{
				this.status.getHelper().possibleMessages(from);
			}
		}
		
		// Reports that another agent entered the scene from; agent must be non-null because its
		// role is read, and the event carries that role together with the dummy's name.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 218, 141, 99, 167, 223, 12, 150 })]
		public virtual void  enteredAgent(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent)
		{
			if (this.status == null || this.scheduler == null)
			{
				return;
			}
			
			
			global::es.quatavan.welvinia.melbevan.ameli.dummy.PerformativeStructureStatus status = this.status.getPerformativeStructureStatusFor(from);
			if (status == null)
			{
				status = this.status;
			}
			
			global::es.quatavan.welvinia.melbevan.ameli.dummy.events.EnteredScenePlayerEvent evt = new global::es.quatavan.welvinia.melbevan.ameli.dummy.events.EnteredScenePlayerEvent(status.getPlatformName(), status.getFederationName(), status.getEInstitutionName(), status.getConversation(), status.getDummyName(), from, agent.getRole());
			scheduler.getDummy().getEventController().inform(evt);
		}
		
		// Reports that an agent left the scene from; agent must be non-null, and unlike
		// enteredAgent the event carries the agent's name and not its role or the dummy name.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 245, 141, 99, 167, 223, 6, 150 })]
		public virtual void  exitedAgent(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent)
		{
			if (this.status == null || this.scheduler == null)
			{
				return;
			}
			
			
			global::es.quatavan.welvinia.melbevan.ameli.dummy.PerformativeStructureStatus status = this.status.getPerformativeStructureStatusFor(from);
			if (status == null)
			{
				status = this.status;
			}
			
			global::es.quatavan.welvinia.melbevan.ameli.dummy.events.ExitedScenePlayerEvent evt = new global::es.quatavan.welvinia.melbevan.ameli.dummy.events.ExitedScenePlayerEvent(status.getPlatformName(), status.getFederationName(), status.getEInstitutionName(), status.getConversation(), agent.getName(), from);
			scheduler.getDummy().getEventController().inform(evt);
		}
		
		// Reports that the dummy left the institution and then switches the listener off; it reads
		// names straight from the institution status, since no conversation is given.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 13, 223, 19, 182, 134 })]
		public virtual void  exitedEInstitution()
		{
			if (this.status == null || this.scheduler == null)
			{
				return;
			}
			
			
			// Inform event controllers
			global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent evt = new global::es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedAgentEInstitutionEvent(this.status.getPlatformName(), this.status.getFederationName(), this.status.getEInstitutionName(), this.status.getDummyName());
			// The event must be sent before reset, because reset clears the scheduler needed to
			// reach the event controller.
			scheduler.getDummy().getEventController().inform(evt);
			// After this call every handler, including the norm handlers, returns immediately.
			this.reset();
		}
		
		// Reports leaving the scene from; with automatic actions on, it then asks the helper which
		// transitions can be accessed from that scene.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 35, 141, 99, 167, 223, 6, 150, 191, 8, 177 })]
		public virtual void  exitedScene(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from)
		{
			if (this.status == null || this.scheduler == null)
			{
				return;
			}
			
			
			global::es.quatavan.welvinia.melbevan.ameli.dummy.PerformativeStructureStatus status = this.status.getPerformativeStructureStatusFor(from);
			if (status == null)
			{
				status = this.status;
			}
			
			// Inform event controllers
			global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent evt = new global::es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedSceneEvent(status.getPlatformName(), status.getFederationName(), status.getEInstitutionName(), status.getConversation(), status.getDummyName(), from);
			scheduler.getDummy().getEventController().inform(evt);
			
			// Automatic action
			if (scheduler.getDummy().isAutoActionsEnabled() && this.status != null && this.status.getHelper() != null)
			{
				this.status.getHelper().accessTransitions(from);
			}
		}
		
		// Reports leaving a transition and takes no automatic step; the next step is driven by the
		// movedToScene callback.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 65, 141, 99, 167, 223, 6, 150 })]
		public virtual void  exitedTransition(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from)
		{
			if (this.status == null || this.scheduler == null)
			{
				return;
			}
			
			
			global::es.quatavan.welvinia.melbevan.ameli.dummy.PerformativeStructureStatus status = this.status.getPerformativeStructureStatusFor(from);
			if (status == null)
			{
				status = this.status;
			}
			
			// Inform event controllers
			global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent evt = new global::es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedTransitionEvent(status.getPlatformName(), status.getFederationName(), status.getEInstitutionName(), status.getConversation(), status.getDummyName(), from);
			scheduler.getDummy().getEventController().inform(evt);
		}
		
		// Reports a failed attempt to leave the scene from, with the reason given; no automatic
		// step follows, so the dummy stays where it is.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 91, 141, 99, 167, 223, 7, 150 })]
		public virtual void  exitSceneFailed(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, global::es.quatavan.welvinia.melbevan.ameli.content.Reason reason)
		{
			if (this.status == null || this.scheduler == null)
			{
				return;
			}
			
			
			global::es.quatavan.welvinia.melbevan.ameli.dummy.PerformativeStructureStatus status = this.status.getPerformativeStructureStatusFor(from);
			if (status == null)
			{
				status = this.status;
			}
			
			// Inform event controllers
			global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent evt = new global::es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.ExitSceneFailedEvent(status.getPlatformName(), status.getFederationName(), status.getEInstitutionName(), status.getConversation(), status.getDummyName(), from, reason);
			scheduler.getDummy().getEventController().inform(evt);
		}
		
		// Reports arrival in scene to with the role, state and players given; the status used for
		// names is looked up for from, but the automatic follow-up asks for possible messages in
		// to.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 126, 141, 99, 167, 255, 12, 69, 150, 191, 8, 177 })]
		public virtual void  movedToScene(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute to, System.String role, System.String state, global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] players)
		{
			if (this.status == null || this.scheduler == null)
			{
				return;
			}
			
			
			global::es.quatavan.welvinia.melbevan.ameli.dummy.PerformativeStructureStatus status = this.status.getPerformativeStructureStatusFor(from);
			if (status == null)
			{
				status = this.status;
			}
			
			global::es.quatavan.welvinia.melbevan.ameli.dummy.events.MovedToSceneEvent evt = new global::es.quatavan.welvinia.melbevan.ameli.dummy.events.MovedToSceneEvent(status.getPlatformName(), status.getFederationName(), status.getEInstitutionName(), status.getConversation(), status.getDummyName(), from, to, role, state, players);
			scheduler.getDummy().getEventController().inform(evt);
			
			// Automatic action
			if (scheduler.getDummy().isAutoActionsEnabled() && this.status != null && this.status.getHelper() != null)
			{
				this.status.getHelper().possibleMessages(to);
			}
		}
		
		// Reports that the move from a transition into the given ways failed, with the reason; no
		// retry or other automatic step is made.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 165, 141, 99, 167, 223, 8, 150 })]
		public virtual void  moveToScenesFailed(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, global::es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] to, global::es.quatavan.welvinia.melbevan.ameli.content.Reason reason)
		{
			if (this.status == null || this.scheduler == null)
			{
				return;
			}
			
			
			global::es.quatavan.welvinia.melbevan.ameli.dummy.PerformativeStructureStatus status = this.status.getPerformativeStructureStatusFor(from);
			if (status == null)
			{
				status = this.status;
			}
			
			// Inform event controllers
			global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent evt = new global::es.quatavan.welvinia.melbevan.ameli.monitors.events.MoveToScenesFailedEvent(status.getPlatformName(), status.getFederationName(), status.getEInstitutionName(), status.getConversation(), status.getDummyName(), from, to, reason);
			scheduler.getDummy().getEventController().inform(evt);
		}
		
		// Reports entering transition to, as an EnteredTransitionEvent; with automatic actions on,
		// it asks the helper which scenes are reachable from to, which the helper may answer
		// through currentAccessScenes.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 197, 141, 99, 199, 223, 8, 150, 191, 8, 177 })]
		public virtual void  movedToTransition(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute to, global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents)
		{
			if (this.status == null || this.scheduler == null)
			{
				return;
			}
			
			
			global::es.quatavan.welvinia.melbevan.ameli.dummy.PerformativeStructureStatus status = this.status.getPerformativeStructureStatusFor(from);
			if (status == null)
			{
				status = this.status;
			}
			
			// Inform event controllers
			global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent evt = new global::es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredTransitionEvent(status.getPlatformName(), status.getFederationName(), status.getEInstitutionName(), status.getConversation(), status.getDummyName(), from, to, agents);
			scheduler.getDummy().getEventController().inform(evt);
			
			// Automatic action
			if (scheduler.getDummy().isAutoActionsEnabled() && this.status != null && this.status.getHelper() != null)
			{
				this.status.getHelper().accessScenes(to);
			}
		}
		
		// Reports a failed move into a transition known only by name: the name is wrapped in a new
		// ConversationAttribute built from 0L, to and null, because the event takes a conversation
		// attribute. No automatic step follows.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 237, 141, 99, 167, 255, 18, 69, 150 })]
		public virtual void  moveToTransitionFailed(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, System.String to, global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents, global::es.quatavan.welvinia.melbevan.ameli.content.Reason reason)
		{
			if (this.status == null || this.scheduler == null)
			{
				return;
			}
			
			
			global::es.quatavan.welvinia.melbevan.ameli.dummy.PerformativeStructureStatus status = this.status.getPerformativeStructureStatusFor(from);
			if (status == null)
			{
				status = this.status;
			}
			
			// Inform event controllers
			global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent evt = new global::es.quatavan.welvinia.melbevan.ameli.monitors.events.MoveToTransitionFailedEvent(status.getPlatformName(), status.getFederationName(), status.getEInstitutionName(), status.getConversation(), status.getDummyName(), from, new global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute(0L, to, null), agents, reason);
			scheduler.getDummy().getEventController().inform(evt);
		}
		
		// Reports joining transition to; like movedToTransition, it then asks the helper which
		// scenes are reachable from to when automatic actions are on.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 162, 14, 141, 99, 199, 223, 8, 150, 191, 8, 177 })]
		public virtual void  joinedToTransition(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute to, global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents)
		{
			if (this.status == null || this.scheduler == null)
			{
				return;
			}
			
			
			global::es.quatavan.welvinia.melbevan.ameli.dummy.PerformativeStructureStatus status = this.status.getPerformativeStructureStatusFor(from);
			if (status == null)
			{
				status = this.status;
			}
			
			// Inform event controllers
			global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent evt = new global::es.quatavan.welvinia.melbevan.ameli.dummy.events.JoinedTransitionEvent(status.getPlatformName(), status.getFederationName(), status.getEInstitutionName(), status.getConversation(), status.getDummyName(), from, to, agents);
			scheduler.getDummy().getEventController().inform(evt);
			
			// Automatic action
			if (scheduler.getDummy().isAutoActionsEnabled() && this.status != null && this.status.getHelper() != null)
			{
				this.status.getHelper().accessScenes(to);
			}
		}
		
		// Reports a failed attempt to join transition to, with the agents and reason given; no
		// automatic step follows.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 162, 55, 141, 99, 167, 255, 10, 69, 150 })]
		public virtual void  joinToTransitionFailed(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute to, global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents, global::es.quatavan.welvinia.melbevan.ameli.content.Reason reason)
		{
			if (this.status == null || this.scheduler == null)
			{
				return;
			}
			
			
			global::es.quatavan.welvinia.melbevan.ameli.dummy.PerformativeStructureStatus status = this.status.getPerformativeStructureStatusFor(from);
			if (status == null)
			{
				status = this.status;
			}
			
			// Inform event controllers
			global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent evt = new global::es.quatavan.welvinia.melbevan.ameli.dummy.events.JoinToTransitionFailedEvent(status.getPlatformName(), status.getFederationName(), status.getEInstitutionName(), status.getConversation(), status.getDummyName(), from, to, agents, reason);
			scheduler.getDummy().getEventController().inform(evt);
		}
		
		// Reports a message received in scene from as a SaidMessageEvent carrying target and msg;
		// with automatic actions on, it then asks again for the possible messages in that scene.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 162, 90, 141, 99, 167, 223, 3, 150, 191, 8, 177 })]
		public virtual void  receivedSceneMessage(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, global::es.quatavan.welvinia.melbevan.ameli.content.SceneMessage msg, System.String source, System.String target)
		{
			if (this.status == null || this.scheduler == null)
			{
				return;
			}
			
			
			global::es.quatavan.welvinia.melbevan.ameli.dummy.PerformativeStructureStatus status = this.status.getPerformativeStructureStatusFor(from);
			if (status == null)
			{
				status = this.status;
			}
			
			// Inform event controllers
			global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent evt = new global::es.quatavan.welvinia.melbevan.ameli.monitors.events.SaidMessageEvent(status.getPlatformName(), status.getFederationName(), status.getEInstitutionName(), status.getConversation(), from, target, msg);
			scheduler.getDummy().getEventController().inform(evt);
			
			// Automatic action
			if (scheduler.getDummy().isAutoActionsEnabled() && this.status != null && this.status.getHelper() != null)
			{
				this.status.getHelper().possibleMessages(from);
			}
		}
		
		// Builds the same SaidMessageEvent as receivedSceneMessage, so controllers get one event
		// type for messages both sent and received, followed by the same request for possible
		// messages.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 162, 129, 141, 99, 167, 223, 3, 150, 191, 8, 177 })]
		public virtual void  saidSceneMessage(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, global::es.quatavan.welvinia.melbevan.ameli.content.SceneMessage msg, System.String source, System.String target)
		{
			if (this.status == null || this.scheduler == null)
			{
				return;
			}
			
			
			global::es.quatavan.welvinia.melbevan.ameli.dummy.PerformativeStructureStatus status = this.status.getPerformativeStructureStatusFor(from);
			if (status == null)
			{
				status = this.status;
			}
			
			// Inform event controllers
			global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent evt = new global::es.quatavan.welvinia.melbevan.ameli.monitors.events.SaidMessageEvent(status.getPlatformName(), status.getFederationName(), status.getEInstitutionName(), status.getConversation(), from, target, msg);
			scheduler.getDummy().getEventController().inform(evt);
			
			// Automatic action
			if (scheduler.getDummy().isAutoActionsEnabled() && this.status != null && this.status.getHelper() != null)
			{
				this.status.getHelper().possibleMessages(from);
			}
		}
		
		// Reports a message that could not be said, together with the scene state at the moment of
		// failure.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 162, 167, 141, 99, 167, 98, 104, 109, 99, 231, 69, 223, 3, 150 })]
		public virtual void  saySceneMessageFailed(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, global::es.quatavan.welvinia.melbevan.ameli.content.SceneMessage msg, global::es.quatavan.welvinia.melbevan.ameli.content.Reason reason)
		{
			if (this.status == null || this.scheduler == null)
			{
				return;
			}
			
			
			global::es.quatavan.welvinia.melbevan.ameli.dummy.PerformativeStructureStatus status = this.status.getPerformativeStructureStatusFor(from);
			if (status == null)
			{
				status = this.status;
			}
			
			// state stays null when no conversation status exists for from, and the event is still
			// sent with a null state.
			System.String state = null;
			if (this.status != null)
			{
				// The conversation status for from must be a SceneStatus or null; any other type
				// makes this cast throw before the event is sent.
				global::es.quatavan.welvinia.melbevan.ameli.dummy.SceneStatus ss = (global::es.quatavan.welvinia.melbevan.ameli.dummy.SceneStatus) status.getConversationStatus(from);
				if (ss != null)
				{
					state = ss.getState();
				}
			}
			
			// Inform event controllers
			global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent evt = new global::es.quatavan.welvinia.melbevan.ameli.monitors.events.SayMessageFailedEvent(status.getPlatformName(), status.getFederationName(), status.getEInstitutionName(), status.getConversation(), from, state, msg, reason);
			scheduler.getDummy().getEventController().inform(evt);
		}
		
		// Reports a timeout in scene from as a SceneTimeoutEvent carrying target; with automatic
		// actions on, it asks for possible messages again so the dummy can go on acting after the
		// timeout.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 162, 207, 141, 99, 167, 223, 1, 150, 191, 8, 177 })]
		public virtual void  sceneTimeout(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, System.String source, System.String target)
		{
			if (this.status == null || this.scheduler == null)
			{
				return;
			}
			
			
			global::es.quatavan.welvinia.melbevan.ameli.dummy.PerformativeStructureStatus status = this.status.getPerformativeStructureStatusFor(from);
			if (status == null)
			{
				status = this.status;
			}
			
			// Inform event controllers
			global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent evt = new global::es.quatavan.welvinia.melbevan.ameli.monitors.events.SceneTimeoutEvent(status.getPlatformName(), status.getFederationName(), status.getEInstitutionName(), status.getConversation(), from, target);
			scheduler.getDummy().getEventController().inform(evt);
			
			// Automatic action
			if (scheduler.getDummy().isAutoActionsEnabled() && this.status != null && this.status.getHelper() != null)
			{
				this.status.getHelper().possibleMessages(from);
			}
		}
		
		// Reports a failed stay-and-go from scene from, with the reason; no automatic step
		// follows.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 162, 240, 141, 99, 167, 223, 7, 150 })]
		public virtual void  stayAndGoSceneFailed(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, global::es.quatavan.welvinia.melbevan.ameli.content.Reason reason)
		{
			if (this.status == null || this.scheduler == null)
			{
				return;
			}
			
			
			global::es.quatavan.welvinia.melbevan.ameli.dummy.PerformativeStructureStatus status = this.status.getPerformativeStructureStatusFor(from);
			if (status == null)
			{
				status = this.status;
			}
			
			// Inform event controllers
			global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent evt = new global::es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.StayAndGoFailedEvent(status.getPlatformName(), status.getFederationName(), status.getEInstitutionName(), status.getConversation(), status.getDummyName(), from, reason);
			scheduler.getDummy().getEventController().inform(evt);
		}
		
		// Reports that the dummy stayed in from and went to goneScene; the automatic follow-up
		// accesses transitions from goneScene, not from from.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 163, 12, 141, 99, 199, 223, 7, 150, 191, 8, 177 })]
		public virtual void  stayedAndGoneScene(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute goneScene)
		{
			if (this.status == null || this.scheduler == null)
			{
				return;
			}
			
			
			global::es.quatavan.welvinia.melbevan.ameli.dummy.PerformativeStructureStatus status = this.status.getPerformativeStructureStatusFor(from);
			if (status == null)
			{
				status = this.status;
			}
			
			// Inform event controllers
			global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent evt = new global::es.quatavan.welvinia.melbevan.ameli.monitors.events.StayedAndGoneEvent(status.getPlatformName(), status.getFederationName(), status.getEInstitutionName(), status.getConversation(), status.getDummyName(), from, goneScene);
			scheduler.getDummy().getEventController().inform(evt);
			
			// Automatic action
			if (scheduler.getDummy().isAutoActionsEnabled() && this.status != null && this.status.getHelper() != null)
			{
				this.status.getHelper().accessTransitions(goneScene);
			}
		}
		
		// Reports the messages currently possible in scene from together with its state; it takes
		// no automatic step itself, so choosing a message is left to whatever receives the event.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 163, 48, 141, 99, 167, 98, 104, 109, 99, 231, 69, 223, 2, 150 })]
		public virtual void  currentPossibleMessages(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, global::es.quatavan.welvinia.melbevan.ameli.content.SceneMessage[] messages)
		{
			if (this.status == null || this.scheduler == null)
			{
				return;
			}
			
			
			global::es.quatavan.welvinia.melbevan.ameli.dummy.PerformativeStructureStatus status = this.status.getPerformativeStructureStatusFor(from);
			if (status == null)
			{
				status = this.status;
			}
			
			System.String state = null;
			if (this.status != null)
			{
				// Same lookup as in saySceneMessageFailed: a conversation status of any type other
				// than SceneStatus makes the cast throw, while a null one leaves state null.
				global::es.quatavan.welvinia.melbevan.ameli.dummy.SceneStatus ss = (global::es.quatavan.welvinia.melbevan.ameli.dummy.SceneStatus) status.getConversationStatus(from);
				if (ss != null)
				{
					state = ss.getState();
				}
			}
			
			// Inform event controllers
			global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent evt = new global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentPossibleMessagesEvent(status.getPlatformName(), status.getFederationName(), status.getEInstitutionName(), status.getConversation(), from, state, messages);
			scheduler.getDummy().getEventController().inform(evt);
		}
		
		// Reports entry into a sub-structure, with the initial node instance, role and players
		// given; the automatic step accesses transitions from initialNodeInstance, so that
		// argument must be usable when automatic actions are on.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 163, 93, 141, 99, 167, 255, 12, 69, 150, 191, 8, 177 })]
		public virtual void  movedToSubPerformativeStructure(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute to, global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute initialNodeInstance, System.String role, global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] players)
		{
			if (this.status == null || this.scheduler == null)
			{
				return;
			}
			
			
			global::es.quatavan.welvinia.melbevan.ameli.dummy.PerformativeStructureStatus status = this.status.getPerformativeStructureStatusFor(from);
			if (status == null)
			{
				status = this.status;
			}
			
			// Inform event controllers
			global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent evt = new global::es.quatavan.welvinia.melbevan.ameli.dummy.events.MovedToSubPerformativeStructureEvent(status.getPlatformName(), status.getFederationName(), status.getEInstitutionName(), status.getConversation(), status.getDummyName(), from, to, initialNodeInstance, role, players);
			scheduler.getDummy().getEventController().inform(evt);
			
			// Automatically make a stayAndGo
			if (scheduler.getDummy().isAutoActionsEnabled() && this.status != null && this.status.getHelper() != null)
			{
				this.status.getHelper().accessTransitions(initialNodeInstance);
			}
		}
		
		// Reports leaving a sub-structure into to; the automatic step accesses transitions from
		// to's performative structure, so to must be non-null whenever automatic actions are
		// enabled.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 163, 135, 141, 99, 167, 255, 10, 69, 150, 191, 8, 182 })]
		public virtual void  exitedSubPerformativeStructure(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute to, System.String role, global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] players)
		{
			if (this.status == null || this.scheduler == null)
			{
				return;
			}
			
			
			global::es.quatavan.welvinia.melbevan.ameli.dummy.PerformativeStructureStatus status = this.status.getPerformativeStructureStatusFor(from);
			if (status == null)
			{
				status = this.status;
			}
			
			// Inform event controllers
			global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent evt = new global::es.quatavan.welvinia.melbevan.ameli.dummy.events.ExitedSubPerformativeStructureEvent(status.getPlatformName(), status.getFederationName(), status.getEInstitutionName(), status.getConversation(), status.getDummyName(), from, to, role, players);
			scheduler.getDummy().getEventController().inform(evt);
			
			// Automatically make a stayAndGo
			if (scheduler.getDummy().isAutoActionsEnabled() && this.status != null && this.status.getHelper() != null)
			{
				this.status.getHelper().accessTransitions(to.getPerformativeStructure());
			}
		}
		
		// Reports that the scene node from timed out; with automatic actions on, it asks for the
		// transitions reachable from that same node.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 163, 169, 141, 99, 167, 223, 6, 150, 191, 8, 177 })]
		public virtual void  sceneNodeTimeout(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from)
		{
			if (this.status == null || this.scheduler == null)
			{
				return;
			}
			
			
			global::es.quatavan.welvinia.melbevan.ameli.dummy.PerformativeStructureStatus status = this.status.getPerformativeStructureStatusFor(from);
			if (status == null)
			{
				status = this.status;
			}
			
			// Inform event controllers
			global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent evt = new global::es.quatavan.welvinia.melbevan.ameli.monitors.events.SceneNodeTimeoutEvent(status.getPlatformName(), status.getFederationName(), status.getEInstitutionName(), status.getConversation(), status.getDummyName(), from);
			scheduler.getDummy().getEventController().inform(evt);
			
			// Automatically make a stayAndGo
			if (scheduler.getDummy().isAutoActionsEnabled() && this.status != null && this.status.getHelper() != null)
			{
				this.status.getHelper().accessTransitions(from);
			}
		}
		
		// Reports a node timeout inside a sub-structure, with the role given, and then accesses
		// transitions from from when automatic actions are on.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 163, 207, 141, 99, 167, 255, 7, 69, 150, 191, 8, 177 })]
		public virtual void  subPerformativeStructureNodeTimeout(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, System.String role)
		{
			if (this.status == null || this.scheduler == null)
			{
				return;
			}
			
			
			global::es.quatavan.welvinia.melbevan.ameli.dummy.PerformativeStructureStatus status = this.status.getPerformativeStructureStatusFor(from);
			if (status == null)
			{
				status = this.status;
			}
			
			// Inform event controllers
			global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent evt = new global::es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.SubPerformativeStructureNodeTimeoutEvent(status.getPlatformName(), status.getFederationName(), status.getEInstitutionName(), status.getConversation(), status.getDummyName(), from, role);
			scheduler.getDummy().getEventController().inform(evt);
			
			// Automatically make a stayAndGo
			if (scheduler.getDummy().isAutoActionsEnabled() && this.status != null && this.status.getHelper() != null)
			{
				this.status.getHelper().accessTransitions(from);
			}
		}
		
		// Reports a normative position being added; only the scheduler is checked, because the
		// event is built from position alone and never reads the status.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 163, 238, 135, 150 })]
		public virtual void  normativePositionAdded(global::es.quatavan.welvinia.melbevan.ameli.norms.NormativePosition position)
		{
			if (this.scheduler == null)
			{
				return;
			}
			
			
			// Inform event controllers
			global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent evt = new global::es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.NormativePositionAddedEvent(position);
			scheduler.getDummy().getEventController().inform(evt);
		}
		
		// Mirrors normativePositionAdded for a removed position: it needs only the scheduler,
		// sends a NormativePositionRemovedEvent and takes no automatic step.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 163, 253, 135, 150 })]
		public virtual void  normativePositionRemoved(global::es.quatavan.welvinia.melbevan.ameli.norms.NormativePosition position)
		{
			if (this.scheduler == null)
			{
				return;
			}
			
			
			// Inform event controllers
			global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent evt = new global::es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.NormativePositionRemovedEvent(position);
			scheduler.getDummy().getEventController().inform(evt);
		}
	}
}
