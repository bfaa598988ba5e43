using System;
using System.Collections;
using es.quatavan.welvinia.melbevan.abuilder.layers.eimodel.actions;
using es.quatavan.welvinia.melbevan.abuilder.layers.eimodel.controller;
using es.quatavan.welvinia.melbevan.abuilder.layers.eimodel.listeners;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.eimodel
{
	/// <summary> Model for a MELBEVAN scene.
	/// </summary>
	/// <seealso cref="ProtocolNodeModel">
	/// </seealso>
	/// <seealso cref="es.quatavan.welvinia.melbevan.abuilder.layers.eimodel.listeners.SceneListener">
	/// </seealso>
	public class SceneModel:ProtocolNodeModel
	{
		/// <summary>Controller for EI models. </summary>
		protected internal es.quatavan.welvinia.melbevan.abuilder.layers.eimodel.controller.EIModelController controller;
		
		/// <summary>Current state for this scene. </summary>
		protected internal System.String state;
		
		/// <summary>Actual possible messages for this agent. </summary>
		protected internal es.quatavan.welvinia.melbevan.ameli.content.SceneMessage[] aef;
		
		/// <summary>List of listeners that receive events from this model. </summary>
		protected internal java.util.List sceneListeners;
		/// <summary> Builds a new model for a scene by its controller and state name.
		/// 
		/// </summary>
		/// <param name="controller">the controller that manages this objective model.
		/// </param>
		public SceneModel(EIModelController controller, System.String state)
		{
		    // Both constructors set up through initialize() so listener lists and state are
		    // prepared the same way.
		    initialize(controller, state);
		}
		
		/// <summary> Terminating initializer.
		/// 
		/// </summary>
		/// <param name="controller">the controller that manages this objective model.
		/// </param>
		/// <param name="state">the current state name.
		/// </param>
		protected internal virtual void  initialize(EIModelController controller, System.String state)
		{
			// The controller is kept for the exit and stay-and-go actions, which go through it,
			// not straight to the institution.
			this.controller = controller;
			this.state = state;
			
			// initialize possible messages
			aef = null;
			
			// initialize collections
			sceneListeners = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
		}
		
		/// <summary> Builds a new model for a scene by its controller.
		/// 
		/// </summary>
		/// <param name="controller">the controller that manages this objective model.
		/// </param>
		public SceneModel(EIModelController controller):this(controller, null)
		{
		}
		
		/// <summary> Convenience constructor.
		/// 
		/// </summary>
		/// <param name="conv">the conversation attribute for this scene. It contains
		/// scene and institution names.
		/// </param>
		/// <param name="agents">the agent attribute for the role played at this scene.
		/// </param>
		/// <param name="role">the name of the role played at this scene.
		/// </param>
		/// <param name="controller">the controller that manages this objective model.
		/// </param>
		public SceneModel(EInstitutionInterface eiInterface, ConversationAttribute conv, AgentAttribute[] agents, System.String role, EIModelController controller, System.String state):base(eiInterface, conv, agents, role)
		{
		    // The base constructor has run first, so conv, agents and eiInterface are set before
		    // the controller and state.
		    initialize(controller, state) ;
		}
		
		/// <summary> Registers a <code>SceneListener</code> with the model to receive
		/// events from it.
		/// 
		/// </summary>
		/// <param name="listener">the object that is interested in getting model events.
		/// </param>
		public virtual void  addSceneListener(es.quatavan.welvinia.melbevan.abuilder.layers.eimodel.listeners.SceneListener listener)
		{
		    // A synchronized list already guards add; the lock also keeps it from running while
		    // listeners are being told.
		    lock(sceneListeners)
		    {
		        sceneListeners.add(listener);
		    }
		}
		
		/// <summary> Unregisters a <code>SceneListener</code> from the model.
		/// 
		/// </summary>
		/// <param name="listener">the object that is interested in model events.
		/// </param>
		public virtual void  removeSceneListener(es.quatavan.welvinia.melbevan.abuilder.layers.eimodel.listeners.SceneListener listener)
		{
		    lock(sceneListeners)
		    {
		        sceneListeners.remove(listener);
		    }
		}
		
		public virtual System.String getState()
		{
			// May be null: the controller-only constructor passes no state, and a node timeout
			// clears it.
			return state;
		}
		
		/// <summary> Gets the list of available agents in this scene.
		/// 
		/// </summary>
		/// <returns> an array of agent attributes.
		/// </returns>
		public virtual AgentAttribute[] getAgents()
		{
			// An empty array stands for no agents, so callers never need to check for null.
			if (agents == null)
			{
				return new AgentAttribute[]{};
			}
			// Gives a copy, so a caller can change the array without touching the scene's list.
			return (AgentAttribute[]) agents.toArray(new AgentAttribute[agents.size()]);
		}
		
		/// <summary> Gets agents in this scene with a particular role.
		/// 
		/// </summary>
		/// <param name="role">role name
		/// </param>
		/// <returns> an array with all agents with a specific role.
		/// </returns>
		public virtual AgentAttribute[] getAgents(System.String role)
		{
			// A null role matches nothing and gets an empty array, not all agents.
			if (role == null || agents == null || agents.isEmpty())
			{
				return new AgentAttribute[]{};
			}
			
			// find agents with role available
            System.Collections.Generic.HashSet<AgentAttribute> availableAgents = new System.Collections.Generic.HashSet<AgentAttribute>();
            lock (agents)
		    {
		        java.util.Iterator iter = agents.iterator();
		        while (iter.hasNext())
		        {
		            AgentAttribute agentAttr = (AgentAttribute) iter.next();
		            // String.Equals takes nulls: an agent with no role never matches, because a
		            // null role has already returned an empty array.
		            if (String.Equals(role,  agentAttr.getRole()))
		            {
		                availableAgents.Add(agentAttr);
		            }
		        }
		    }

		    AgentAttribute[] result = new AgentAttribute[availableAgents.Count];
		    // CopyTo fills the array in the set's own order, not the order agents joined; an agent
		    // added twice to the list comes out once if AgentAttribute treats the two as equal.
		    availableAgents.CopyTo(result);
		    return result;
		}
		
		/// <summary> Gets an agent by its name.
		/// 
		/// </summary>
		/// <param name="name">agent name.
		/// </param>
		/// <returns> an agent attribute.
		/// </returns>
		public virtual AgentAttribute getPlayer(System.String name)
		{
			if (name == null || agents == null || agents.isEmpty())
			{
				return null;
			}
			
			// find agent with name
			AgentAttribute a = null;
		    lock (agents)
		    {
		        java.util.Iterator iter = agents.iterator();
		        while (iter.hasNext())
		        {
		            AgentAttribute agentAttr = (AgentAttribute) iter.next();
		            // The first agent with the name wins; null if none has it.
		            if (String.Equals(name,  agentAttr.getName()))
		            {
		                a = agentAttr;
		                break;
		            }
		        }
		    }
		    return a;
		}
		
		/// <summary> Gets the scene messages this agent can say.
		/// 
		/// </summary>
		/// <returns> possible messages
		/// </returns>
		public virtual SceneMessage[] getPossibleMessages()
		{
			// Null until the institution first answers a possibleMessages() request; callers must
			// allow for null, not only an empty array.
			return aef;
		}

        public virtual void possibleMessages()
		{
            if (conv != null)
            {
                // The answer comes back later through currentPossibleMessages; this call returns
                // nothing. With no conversation no request is sent, and aef stays as it was.
                eiInterface.possibleMessages(conv);
            }
		}
		
		public virtual void  currentPossibleMessages(es.quatavan.welvinia.melbevan.ameli.content.SceneMessage[] messages)
		{
		    // Stored before listeners run, so possibleMessagesAvailable handlers can read it
		    // through getPossibleMessages().
		    aef = messages;	    
		    // Listeners run inside the lock, so a listener that adds or removes listeners runs on
		    // the same thread and gets in, but the count taken first does not change with it;
		    // adding is harmless, removing can push get(i) past the end.
		    lock(sceneListeners)
		    {
		        int size = sceneListeners.size();
		        for (int i = 0; i < size; i++)
		        {
		            ((SceneListener) sceneListeners.get(i)).possibleMessagesAvailable(this);
		        }
		    }
		}
		
		/// <summary> Send a message to the scene
		/// 
		/// </summary>
		/// <param name="message">the message to be sent.
		/// </param>
		public virtual void  say(es.quatavan.welvinia.melbevan.ameli.content.SceneMessage message)
		{
		    // No state change here; the state changes only when saidSceneMessage confirms the
		    // message.
		    eiInterface.saySceneMessage(conv, message) ;
		}
		
		/// <summary> Informs that a message has been sent.
		/// 
		/// </summary>
		/// <param name="source">the source state, where message has been sent.
		/// </param>
		/// <param name="target">the target state, where reciever will arrive.
		/// </param>
		public virtual void  saidSceneMessage(es.quatavan.welvinia.melbevan.ameli.content.SceneMessage message, System.String source, System.String target)
		{
			// The state moves to the target before any listener runs, so a listener calling
			// getState() during said() already sees the new state.
			state = target;
		    lock(sceneListeners)
		    {
		        int size = sceneListeners.size();
		        for (int i = 0; i < size; i++)
		        {
		            ((SceneListener) sceneListeners.get(i)).said(this, message, source, target);
		        }
		    }
		}
		
		public virtual void saySceneMessageFailed(es.quatavan.welvinia.melbevan.ameli.content.SceneMessage message, es.quatavan.welvinia.melbevan.ameli.content.Reason reason)
		{
		    lock(sceneListeners)
		    {
		        int size = sceneListeners.size();
		        // Writes the listener list to standard error each time a message is refused.
		        Console.Error.WriteLine(sceneListeners);
		        for (int i = 0; i < size; i++)
		        {
		            ((SceneListener) sceneListeners.get(i)).sayFailed(this, message, reason);
		        }
		    }
		}
		
		/// <summary> Asks to leave a scene.
		/// 
		/// The scene agent want to leave the scene he is participating in.
		/// 
		/// </summary>
		public virtual void  exit()
		{
		    // Only sends the request; exitedScene or exitSceneFailed reports how it turned out.
		    eiInterface.exitScene(conv);
		}
		
		/// <summary> Moves the agent out of this scene through the controller.
		/// 
		/// </summary>
		public virtual SceneModel[]  exit(GoScenesAction action)
		{
		    if (action == null)
		        action = new GoScenesAction();

		    // The controller finds the scene to leave through the "fromNode" attribute, so it is
		    // set on the given action even when the caller built it.
		    action.setAttribute("fromNode", this);
		    return controller.execute(action);
		}
		
		/// <summary> Informs that the agent has internally left the scene.
		/// 
		/// </summary>
		public virtual void  exitedScene()
		{
		    lock(sceneListeners)
		    {
		        java.util.List listeners = new java.util.ArrayList(sceneListeners);
		        int size = listeners.size();
		        for (int i = 0; i < size; i++)
		        {
		            ((SceneListener) listeners.get(i)).exited(this);
		        }
		    }
		}
		
		/// <summary> Informs that the agent can't leave the scene he is participating in.
		/// 
		/// </summary>
		/// <param name="reason">why the agent can't leave scene.
		/// </param>
		public virtual void  exitSceneFailed(es.quatavan.welvinia.melbevan.ameli.content.Reason reason)
		{
		    lock(sceneListeners)
		    {
		        int size = sceneListeners.size();
		        for (int i = 0; i < size; i++)
		        {
		            ((SceneListener) sceneListeners.get(i)).exitFailed(this, reason);
		        }
		    }
		}
		
		public virtual void  stayAndGo()
		{
		    // As with exit(), the outcome comes back through stayedAndGoneScene or
		    // stayAndGoSceneFailed.
		    eiInterface.stayAndGoScene(conv) ;
		}

        public virtual SceneModel[] stayAndGo(GoScenesAction action)
		{
		    if (action == null)
		        action = new GoScenesAction();

		    action.setAttribute("fromNode", this);
		    // Same path as exit(action), but the flag asks the controller to keep the agent here
		    // while it also moves on.
		    action.setStayAndGo(true);
		    return controller.execute(action);
		}
		
		/// <summary>Informs that the agent has stayed in this scene and gone to another one.
		/// 
		/// </summary>
		public virtual void  stayedAndGoneScene(SceneModel goneSceneModel)
		{
		    lock(sceneListeners)
		    {
		        int size = sceneListeners.size();
		        for (int i = 0; i < size; i++)
		        {
		            ((SceneListener) sceneListeners.get(i)).stayedAndGone(this, goneSceneModel);
		        }
		    }
		}
		
		public virtual void  stayAndGoSceneFailed(es.quatavan.welvinia.melbevan.ameli.content.Reason reason)
		{
		    lock(sceneListeners)
		    {
		        int size = sceneListeners.size();
		        for (int i = 0; i < size; i++)
		        {
		            ((SceneListener) sceneListeners.get(i)).stayAndGoFailed(this, reason);
		        }
		    }
		}
		
		public virtual void  enteredAgent(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent)
		{
		    // The same lock guards every walk over the agents list in getAgents and getPlayer, so
		    // a join never changes the list during a lookup.
		    lock(agents)
		    {
		        agents.add(agent);
		    }
		    // Listeners are told only after the agent list has changed, so a listener calling
		    // getAgents() during entered() sees the new agent.
		    lock(sceneListeners)
		    {
		        int size = sceneListeners.size();
		        for (int i = 0; i < size; i++)
		        {
		            ((SceneListener) sceneListeners.get(i)).entered(this, agent);
		        }
		    }
		}

        public virtual void exitedAgent(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent)
		{
		    // remove drops only the first entry equal to this agent, so an agent added twice still
		    // has one entry left.
		    lock(agents)
		    {
		        agents.remove(agent);
		    }
		    lock(sceneListeners)
		    {
		        int size = sceneListeners.size();
		        for (int i = 0; i < size; i++)
		        {
		            ((SceneListener) sceneListeners.get(i)).exited(this, agent);
		        }
		    }
		}
		
		public virtual void  receivedSceneMessage(es.quatavan.welvinia.melbevan.ameli.content.SceneMessage message, System.String source, System.String target)
		{
			// As with a sent message, the state is updated before listeners are told, so
			// received() handlers read the target state.
			state = target;
		    lock(sceneListeners)
		    {
		        int size = sceneListeners.size();
		        for (int i = 0; i < size; i++)
		        {
		            ((SceneListener) sceneListeners.get(i)).received(this, message, source, target);
		        }
		    }
		}
		
		public virtual void  currentSceneState(System.String state)
		{
			this.state = state;
		    lock(sceneListeners)
		    {
		        int size = sceneListeners.size();
		        for (int i = 0; i < size; i++)
		        {
		            ((SceneListener) sceneListeners.get(i)).changedState(this, state);
		        }
		    }
		}
		
		/// <summary> Informs that the scene agent has not responded during a certain period
		/// of time. The scene is informed about the state he was in before timeout
		/// occurrence.
		/// 
		/// </summary>
		/// <param name="source">the source state in the scene.
		/// </param>
		/// <param name="target">the target state in the scene.
		/// </param>
		public virtual void  sceneTimeout(System.String source, System.String target)
		{
			// After a timeout the scene is in the target state; the source is only handed on to
			// listeners.
			state = target;
		    lock(sceneListeners)
		    {
		        int size = sceneListeners.size();
		        for (int i = 0; i < size; i++)
		        {
		            ((SceneListener) sceneListeners.get(i)).timeout(this, source, target);
		        }
		    }
		}
		
		/// <summary> Informs that the scene node has not answered during a certain period
		/// of time.
		/// 
		/// </summary>
		public virtual void  sceneNodeTimeout()
		{
		    // A null state means the scene node gave no answer; getState() returns null until a
		    // later state, message or timeout sets it again.
		    state = null;
		    lock(sceneListeners)
		    {
		        int size = sceneListeners.size();
		        for (int i = 0; i < size; i++)
		        {
		            ((SceneListener) sceneListeners.get(i)).nodeTimeout(this);
		        }
		    }
		}
		
		public override System.String ToString()
		{
			// Shows only the conversation, which carries the scene and institution names.
			return new System.Text.StringBuilder().Append("(SceneModel " + conv + ")").ToString();
		}
	}
}
