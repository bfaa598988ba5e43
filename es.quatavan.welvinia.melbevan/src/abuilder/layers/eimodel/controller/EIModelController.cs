/*
 * Drives an agent through an electronic institution one blocking move at a time, and routes the
 * institution's callbacks to the scene and transition models it keeps. enterEInstitution must
 * succeed first, because the interface it stores is handed to every model created later. A
 * startPlaying overload or execute then sends one request at a time and parks the calling thread
 * on the GoScenesAction's monitor. Each callback finds its model and any waiting action by the
 * conversation it comes from, records a flag or attribute on the action, and wakes it. Three
 * tables shared with the callbacks link a conversation to its scene, transition node or waiting
 * action.
 */
using System;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.eimodel.controller
{
	
	using AgentAttribute = es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
	using Reason = es.quatavan.welvinia.melbevan.ameli.content.Reason;
	using SceneMessage = es.quatavan.welvinia.melbevan.ameli.content.SceneMessage;
	using WayAttribute = es.quatavan.welvinia.melbevan.ameli.content.WayAttribute;
	using EInstitutionHelper = es.quatavan.welvinia.melbevan.ameli.EInstitutionHelper;
	using AgentInterface = es.quatavan.welvinia.melbevan.ameli.kernel.AgentInterface;
	using EInstitutionInterface = es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionInterface;
	using NormativePosition = es.quatavan.welvinia.melbevan.ameli.norms.NormativePosition;
	using AgentAction = es.quatavan.welvinia.melbevan.abuilder.layers.eimodel.actions.AgentAction;
	using GoScenesAction = es.quatavan.welvinia.melbevan.abuilder.layers.eimodel.actions.GoScenesAction;
	using SceneListener = es.quatavan.welvinia.melbevan.abuilder.layers.eimodel.listeners.SceneListener;
	
	/// <summary>
	/// Serves as both the caller-facing controller and the AgentInterface the institution calls
	/// back into, so its tables are read and written from both sides.
	/// </summary>
	public class EIModelController : Object, AgentInterface
	{
		/// <summary>
		/// Runs a full move from the action's fromNode scene to one or more new scenes: exit or
		/// stay-and-go, ask for the transitions, move to the chosen transition, ask for the ways,
		/// then move along them. It returns the scenes reached, or null if the exit, the transition
		/// move or every scene move fails.
		/// </summary>
		virtual public SceneModel[] execute(GoScenesAction action)
		{
			// Holding the action's monitor from each request to its wait means a notifyAll from
			// another thread cannot land in that gap. The flag checks before each wait cover
			// replies that were recorded before the wait started.
			lock (action)
			{
				SceneModel scene = (SceneModel) action.getAttribute("fromNode");
				// Keying the action by the current conversation lets the scene callbacks find it.
				// The key is moved as the agent moves on.
				actions.put(scene.getConv(), action);
				// The initial scene is never exited, so a move begun by startPlaying goes straight
				// to asking for transitions.
				if (!scene.getConv().equals(eiHelper.getInitialScene()) && (scene is SceneModel))
				{
					if (action.isStayAndGo())
					{
						scene.stayAndGo();
					}
					else
					{
						scene.exit();
					}
					
					// exitedScene and stayedAndGoneScene both set this flag, so one check covers
					// both paths; their failures set finished instead.
					if (!action.hasExitedScene() && !action.isFinished())
					{
						waitAction(action);
					}
					
					// A failed exit or stay-and-go wakes the wait with the action finished; the
					// agent is still in the scene, so nothing more is asked.
					if (action.isFinished())
					{
						return null;
					}
					
					// After stay-and-go, the agent continues from the scene it went to, which
					// stayedAndGoneScene stored as goneScene. The rest of the move runs from that
					// scene.
					if (action.isStayAndGo())
					{
						actions.remove(scene.getConv());
						scene = (SceneModel) action.getAttribute("goneScene");
						actions.put(scene.getConv(), action);
					}
				}
				
				scene.accessTransitions();
				
				// currentAccessTransitions sets this attribute. A non-null value means the reply
				// has already arrived and there is nothing to wait for.
				if (action.getAttribute("accessTransitions") == null)
				{
					waitAction(action);
				}
				
				// The transition name comes from the action and is null when startPlaying was
				// called without one.
				System.String transition = action.getTransition();
				scene.moveToTransition(transition);
				
				// moveToTransitionFailed only sets finished, not this flag, so both are checked.
				if (!action.hasMovedToTransition() && !action.isFinished())
				{
					waitAction(action);
				}
				
				TransitionNodeModel node = (TransitionNodeModel) action.getAttribute("transitionNode");
				
				// A failed move leaves transitionNode unset, since only movedToTransition stores
				// it. Null therefore marks that failure.
				if (node == null)
				{
					return null;
				}
				
				// Transition callbacks arrive with the node's conversation, so the action is
				// re-keyed to it before any more requests are sent.
				actions.remove(scene.getConv());
				actions.put(node.getConv(), action);
				node.accessScenes();
				
				if (action.getAttribute("accessScenes") == null)
				{
					waitAction(action);
				}
				
				WayAttribute[] ways = action.getWays();
				node.moveToScenes(ways);
				
				// movedToScene does not wake the action. The wait ends only when exitedTransition
				// or moveToScenesFailed sets finished, and by then every scene reached has been
				// collected.
				if (!action.isFinished())
				{
					waitAction(action);
				}
				
				// movedToScene collects this array, one entry per scene entered, in arrival order.
				SceneModel[] goneScenes = (SceneModel[]) action.getAttribute("scenesGone");
				
				if (goneScenes == null)
				{
					return null;
				}
				
				actions.remove(scene);
				return goneScenes;
			}
		}
		
		virtual public SceneModel[] startPlaying(SceneListener listener)
		{
			return startPlaying(listener, null);
		}
		
		virtual public SceneModel[] startPlaying(SceneListener listener, System.String transition)
		{
			return startPlaying(listener, transition, null);
		}
		
		/// <summary>
		/// Registers a model for the initial scene so its callbacks have a target, then runs
		/// execute from it. eiInterface must already be set by enterEInstitution.
		/// </summary>
		virtual public SceneModel[] startPlaying(SceneListener listener, System.String transition, System.String scene)
		{
			ConversationAttribute initialScene = eiHelper.getInitialScene();
			GoScenesAction action = new GoScenesAction(transition, scene);
			action.setSceneListener(listener);
			
			// The initial scene model starts with no players and no state.
			SceneModel node = new SceneModel(eiInterface, initialScene, new AgentAttribute[]{ }, role, this, null);
			
			scenes.put(initialScene, node);
			action.setAttribute("fromNode", node);
			
			return execute(action);
		}
		
		public EIModelController(System.String name, System.String role, EInstitutionHelper eiHelper)
		{
			this.name = name;
			this.role = role;
			this.eiHelper = eiHelper;
			
			scenes = new java.util.Hashtable();
			transitions = new java.util.Hashtable();
			this.actions = new java.util.Hashtable();
		}
		
		/// <summary>
		/// Blocks until unblockAction notifies the same action. The Java-style wait releases the
		/// monitor, including the outer hold from execute, while it waits. An interrupt ends the
		/// wait silently, and the caller goes on to check the action's attributes.
		/// </summary>
		virtual protected internal void  waitAction(AgentAction action)
		{
			lock (action)
			{
				try
				{
					java.lang.Object.instancehelper_wait(action);
				}
				catch (java.lang.InterruptedException)
				{
				}
			}
		}
		
		/// <summary>
		/// A null action is ignored, so callbacks may pass whatever they looked up.
		/// </summary>
		virtual protected internal void  unblockAction(AgentAction action)
		{
			if (action != null)
			{
				lock (action)
				{
					java.lang.Object.instancehelper_notifyAll(action);
				}
			}
		}
		
		/// <summary>
		/// Returns true only when the helper returns a non-null interface. That interface is kept
		/// for building every later scene and transition model.
		/// </summary>
		virtual public bool enterEInstitution()
		{
			AgentAttribute agInfo = new AgentAttribute(name, role);
			eiInterface = eiHelper.enterEInstitution(this, agInfo);
			if (eiInterface != null)
				return true;
			else
				return false;
		}
		
		virtual public SceneModel[] startPlaying()
		{
			return startPlaying((SceneListener) null);
		}
		
		virtual public SceneModel[] startPlaying(System.String transition)
		{
			return startPlaying((SceneListener) null, transition);
		}
		
		virtual public SceneModel[] startPlaying(System.String transition, System.String scene)
		{
			return startPlaying((SceneListener) null, transition, scene);
		}
		
		/// <summary>
		/// Passes the offered ways to the transition node, then gives them to the waiting move as
		/// accessScenes. execute reads them back through action.getWays.
		/// </summary>
		virtual public void  currentAccessScenes(ConversationAttribute from, WayAttribute[] ways)
		{
			if (transitions.containsKey(from))
			{
				TransitionNodeModel node = (TransitionNodeModel) transitions.get(from);
				node.currentAccessScenes(ways);
			}
			
			AgentAction action = (AgentAction) actions.get(from);
			if ((action != null) && (action is GoScenesAction))
			{
				action.setAttribute("accessScenes", ways);
				unblockAction(action);
			}
		}
		
		/// <summary>
		/// Gives the offered transitions to the scene model, then wakes the waiting move with them
		/// stored as accessTransitions.
		/// </summary>
		virtual public void  currentAccessTransitions(ConversationAttribute from, ConversationAttribute[] transitions)
		{
			if (scenes.containsKey(from))
			{
				SceneModel scene = (SceneModel) scenes.get(from);
				scene.currentAccessTransitions(transitions);
			}
			
			AgentAction action = (AgentAction) actions.get(from);
			if ((action != null) && (action is GoScenesAction))
			{
				action.setAttribute("accessTransitions", transitions);
				unblockAction(action);
			}
		}
		
		/// <summary>
		/// Pure forwarding: a callback for a conversation with no scene model is dropped. Most of
		/// the scene-only callbacks below work the same way.
		/// </summary>
		virtual public void  currentSceneState(ConversationAttribute from, System.String state)
		{
			if (scenes.containsKey(from))
			{
				SceneModel scene = (SceneModel) scenes.get(from);
				scene.currentSceneState(state);
			}
		}
		
		virtual public void  enteredAgent(ConversationAttribute from, AgentAttribute agent)
		{
			if (scenes.containsKey(from))
			{
				SceneModel scene = (SceneModel) scenes.get(from);
				scene.enteredAgent(agent);
			}
		}
		
		virtual public void  exitedAgent(ConversationAttribute from, AgentAttribute agent)
		{
			if (scenes.containsKey(from))
			{
				SceneModel scene = (SceneModel) scenes.get(from);
				scene.exitedAgent(agent);
			}
		}
		
		virtual public void  exitedEInstitution()
		{
		}
		
		/// <summary>
		/// Sets exitedScene and wakes the waiting move, which then asks for transitions. The scene
		/// entry itself stays in the table until movedToTransition removes it.
		/// </summary>
		virtual public void  exitedScene(ConversationAttribute from)
		{
			if (scenes.containsKey(from))
			{
				SceneModel scene = (SceneModel) scenes.get(from);
				scene.exitedScene();
			}
			
			AgentAction action = (AgentAction) actions.get(from);
			if ((action != null) && (action is GoScenesAction))
			{
				((GoScenesAction) action).setExitedScene(true);
				unblockAction(action);
			}
		}
		
		/// <summary>
		/// Leaving the transition ends the move. The node is dropped and finished is set, which
		/// releases the final wait in execute.
		/// </summary>
		virtual public void  exitedTransition(ConversationAttribute from)
		{
			if (transitions.containsKey(from))
			{
				TransitionNodeModel node = (TransitionNodeModel) transitions.get(from);
				node.exitedTransition();
				transitions.remove(from);
			}
			
			AgentAction action = (AgentAction) actions.get(from);
			if ((action != null) && (action is GoScenesAction))
			{
				action.setFinished(true);
				unblockAction(action);
			}
		}
		
		/// <summary>
		/// The agent is still in the scene. Setting finished is what makes execute return null.
		/// </summary>
		virtual public void  exitSceneFailed(ConversationAttribute from, Reason reason)
		{
			if (scenes.containsKey(from))
			{
				SceneModel scene = (SceneModel) scenes.get(from);
				scene.exitSceneFailed(reason);
			}
			
			AgentAction action = (AgentAction) actions.get(from);
			if ((action != null) && (action is GoScenesAction))
			{
				action.setFinished(true);
				unblockAction(action);
			}
		}
		
		/// <summary>
		/// Registers the new scene before telling the transition node, so later scene callbacks
		/// already find it. Each arrival also attaches the action's listener, if any.
		/// </summary>
		virtual public void  movedToScene(ConversationAttribute from, ConversationAttribute to, System.String role, System.String state, AgentAttribute[] players)
		{
			SceneModel scene = new SceneModel(eiInterface, to, players, role, this, state);
			scenes.put(to, scene);
			
			if (transitions.containsKey(from))
			{
				TransitionNodeModel node = (TransitionNodeModel) transitions.get(from);
				node.movedToScene(scene);
			}
			
			AgentAction action = (AgentAction) actions.get(from);
			if ((action != null) && (action is GoScenesAction))
			{
				// set scene listener
				if (((GoScenesAction) action).getSceneListener() != null)
				{
					SceneListener listener = ((GoScenesAction) action).getSceneListener();
					scene.addSceneListener(listener);
				}
				
				// Grows the array by one per call. With [A] already stored, entering B gives a new
				// array [A, B] in place of the old one.
				if (action.getAttribute("scenesGone") == null)
				{
					action.setAttribute("scenesGone", new SceneModel[]{scene});
				}
				else
				{
					SceneModel[] goneScene = (SceneModel[]) action.getAttribute("scenesGone");
					SceneModel[] scenesGone = new SceneModel[goneScene.Length + 1];
					int i = 0;
					for (; i < goneScene.Length; i++)
					{
						scenesGone[i] = goneScene[i];
					}
					scenesGone[i] = scene;
					action.setAttribute("scenesGone", scenesGone);
				}
			}
		}
		
		/// <summary>
		/// Ends the move with finished set. Scenes already stored under scenesGone are kept and
		/// still returned.
		/// </summary>
		virtual public void  moveToScenesFailed(ConversationAttribute from, WayAttribute[] to, Reason reason)
		{
			if (transitions.containsKey(from))
			{
				TransitionNodeModel node = (TransitionNodeModel) transitions.get(from);
				node.moveToScenesFailed(to, reason);
			}
			
			AgentAction action = (AgentAction) actions.get(from);
			if ((action != null) && (action is GoScenesAction))
			{
				action.setFinished(true);
				unblockAction(action);
			}
		}
		
		/// <summary>
		/// The node is registered under the transition's conversation, and the old scene is removed
		/// because the agent has left it. movedToTransition and transitionNode are what execute
		/// checks next.
		/// </summary>
		virtual public void  movedToTransition(ConversationAttribute from, ConversationAttribute to, AgentAttribute[] agents)
		{
			TransitionNodeModel node = new TransitionNodeModel(eiInterface, to, agents);
			transitions.put(to, node);
			
			if (scenes.containsKey(from))
			{
				SceneModel scene = (SceneModel) scenes.get(from);
				scene.movedToTransition(to, agents, node);
			}
			
			scenes.remove(from);
			
			AgentAction action = (AgentAction) actions.get(from);
			if ((action != null) && (action is GoScenesAction))
			{
				((GoScenesAction) action).setMovedToTransition(true);
				((GoScenesAction) action).setAttribute("transitionNode", node);
				unblockAction(action);
			}
		}
		
		/// <summary>
		/// Only finished is set, and transitionNode stays null, so execute returns null at the node
		/// check.
		/// </summary>
		virtual public void  moveToTransitionFailed(ConversationAttribute from, System.String to, AgentAttribute[] agents, Reason reason)
		{
			if (scenes.containsKey(from))
			{
				SceneModel scene = (SceneModel) scenes.get(from);
				scene.moveToTransitionFailed(to, agents, reason);
			}
			
			AgentAction action = (AgentAction) actions.get(from);
			if ((action != null) && (action is GoScenesAction))
			{
				action.setFinished(true);
				unblockAction(action);
			}
		}
		
		/// <summary>
		/// Unlike movedToTransition, this neither removes the scene nor wakes any action. It only
		/// registers the node and tells the scene.
		/// </summary>
		virtual public void  joinedToTransition(ConversationAttribute from, ConversationAttribute to, AgentAttribute[] agents)
		{
			TransitionNodeModel node = new TransitionNodeModel(eiInterface, to, agents);
			transitions.put(to, node);
			
			if (scenes.containsKey(from))
			{
				SceneModel scene = (SceneModel) scenes.get(from);
				scene.joinedToTransition(to, agents, node);
			}
		}
		
		virtual public void  joinToTransitionFailed(ConversationAttribute from, ConversationAttribute to, AgentAttribute[] agents, Reason reason)
		{
			if (scenes.containsKey(from))
			{
				SceneModel scene = (SceneModel) scenes.get(from);
				scene.joinToTransitionFailed(to, agents, reason);
			}
		}
		
		virtual public void  receivedSceneMessage(ConversationAttribute from, SceneMessage msg, System.String source, System.String target)
		{
			if (scenes.containsKey(from))
			{
				SceneModel scene = (SceneModel) scenes.get(from);
				scene.receivedSceneMessage(msg, source, target);
			}
		}
		
		virtual public void  saidSceneMessage(ConversationAttribute from, SceneMessage msg, System.String source, System.String target)
		{
			if (scenes.containsKey(from))
			{
				SceneModel scene = (SceneModel) scenes.get(from);
				scene.saidSceneMessage(msg, source, target);
			}
		}
		
		virtual public void  saySceneMessageFailed(ConversationAttribute from, SceneMessage msg, Reason reason)
		{
			if (scenes.containsKey(from))
			{
				SceneModel scene = (SceneModel) scenes.get(from);
				scene.saySceneMessageFailed(msg, reason);
			}
		}
		
		virtual public void  sceneTimeout(ConversationAttribute from, System.String source, System.String target)
		{
			if (scenes.containsKey(from))
			{
				SceneModel scene = (SceneModel) scenes.get(from);
				scene.sceneTimeout(source, target);
			}
		}
		
		/// <summary>
		/// The agent stays only in the original scene. Setting finished makes execute return null
		/// before it asks for transitions.
		/// </summary>
		virtual public void  stayAndGoSceneFailed(ConversationAttribute from, Reason reason)
		{
			if (scenes.containsKey(from))
			{
				SceneModel scene = (SceneModel) scenes.get(from);
				scene.stayAndGoSceneFailed(reason);
			}
			
			AgentAction action = (AgentAction) actions.get(from);
			if ((action != null) && (action is GoScenesAction))
			{
				action.setFinished(true);
				unblockAction(action);
			}
		}
		
		/// <summary>
		/// The agent stays in the scene at from and also enters goneScene. The new model has no
		/// players, role or state.
		/// </summary>
		virtual public void  stayedAndGoneScene(ConversationAttribute from, ConversationAttribute goneScene)
		{
			// Create scene for the new node.
			SceneModel node = new SceneModel(eiInterface, goneScene, null, null, this, null);
			
			if (scenes.containsKey(from))
			{
				SceneModel scene = (SceneModel) scenes.get(from);
				scene.stayedAndGoneScene(node);
			}
			
			AgentAction action = (AgentAction) this.actions.get(from);
			// The new scene is registered whether or not a move is waiting, as movedToScene
			// does, and a waiting action follows the agent to the new conversation.
			scenes.put(goneScene, node);
			if (action != null)
			{
				this.actions.put(goneScene, action);
			}
			
			if ((action != null) && (action is GoScenesAction))
			{
				// execute reads goneScene to carry on from the new scene. Setting exitedScene lets
				// it skip its wait if it has not started waiting yet.
				action.setAttribute("goneScene", node);
				((GoScenesAction) action).setExitedScene(true);
				unblockAction(action);
			}
		}
		
		virtual public void  currentPossibleMessages(ConversationAttribute from, SceneMessage[] messages)
		{
			if (scenes.containsKey(from))
			{
				SceneModel scene = (SceneModel) scenes.get(from);
				scene.currentPossibleMessages(messages);
			}
		}
		
		virtual public void  movedToSubPerformativeStructure(ConversationAttribute from, ConversationAttribute to, ConversationAttribute initialNodeInstance, System.String role, AgentAttribute[] players)
		{
		}
		
		virtual public void  exitedSubPerformativeStructure(ConversationAttribute from, ConversationAttribute to, System.String role, AgentAttribute[] players)
		{
		}
		
		virtual public void  sceneNodeTimeout(ConversationAttribute from)
		{
			if (scenes.containsKey(from))
			{
				SceneModel scene = (SceneModel) scenes.get(from);
				scene.sceneNodeTimeout();
			}
		}
		
		virtual public void  subPerformativeStructureNodeTimeout(ConversationAttribute from, System.String role)
		{
		}
		
		virtual public void  normativePositionAdded(NormativePosition position)
		{
		}
		virtual public void  normativePositionRemoved(NormativePosition position)
		{
		}
		// Protected attributes -------------------------------------------------
		
		// Java EI where the agent is acting.
		protected internal System.String name;
		/// <summary>
		/// Role this agent plays. It is used with name to enter the institution and is given to the
		/// initial scene model.
		/// </summary>
		protected internal System.String role;
		protected internal EInstitutionHelper eiHelper;
		/// <summary>
		/// Null until enterEInstitution succeeds. It is passed to every SceneModel and
		/// TransitionNodeModel this class creates.
		/// </summary>
		protected internal EInstitutionInterface eiInterface;
		
		// Ongoing scenes.
		protected internal java.util.Hashtable scenes;
		
		// Ongoing transitions.
		protected internal java.util.Hashtable transitions;
		
		// Waiting scene actions.
		protected internal java.util.Hashtable actions;
	} // --------------------------------------------------- EIModelController end
}
