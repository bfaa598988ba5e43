/*
 * Models one protocol node for a role. It asks the institution interface for the transitions it
 * can reach, keeps the ones handed to currentAccessTransitions, starts a move or join through one
 * of them, and passes each outcome to the registered ProtocolNodeListener objects. The
 * movingToTransition flag is set when a move or join is sent and is cleared by each success or
 * failure callback; until then, further requests return false. All listener changes and
 * notifications lock the listeners list.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using java.util;
using es.quatavan.welvinia.melbevan.ameli.kernel;
using es.quatavan.welvinia.melbevan.abuilder.layers.eimodel.listeners;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.eimodel
{
	public abstract class ProtocolNodeModel : PSNodeModel
	{
		protected internal string role;
		
		/// <summary>
		/// Holds the transitions reachable from this node. It is null until
		/// currentAccessTransitions runs, and while it is null, moves and joins by name return
		/// false.
		/// </summary>
		protected internal ConversationAttribute[] aee;
		
		protected internal bool movingToTransition;
		
		public ProtocolNodeModel() : this((string) null)
		{
		}
		
		public ProtocolNodeModel(string role)
		{
			this.initialize(role);
		}
		
		protected internal virtual void initialize(string role)
		{
			this.role = role;
			this.aee = null;
			this.movingToTransition = false;
		}
		
		public ProtocolNodeModel(EInstitutionInterface eiInterface, ConversationAttribute conv, AgentAttribute[] agents, string role) : base(eiInterface, conv, agents)
		{
			this.initialize(role);
		}
		
		public override void addListener(PSNodeListener listener)
		{
			// Only ProtocolNodeListener instances are stored, because every notification loop
			// casts its entries to that type; any other listener is ignored. The call goes through
			// the virtual overload, so subclass overrides run.
			if (listener is ProtocolNodeListener)
			{
				this.addListener((ProtocolNodeListener) listener);
			}
		}
		
		public override void removeListener(PSNodeListener listener)
		{
			List obj = this.listeners;
			Monitor.Enter(obj);
			try
			{
				this.listeners.remove(listener);
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}
		
		public virtual void addListener(ProtocolNodeListener listener)
		{
			List obj = this.listeners;
			Monitor.Enter(obj);
			try
			{
				this.listeners.add(listener);
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}
		
		public virtual ConversationAttribute[] getAccessTransitions()
		{
			return this.aee;
		}
		
		public virtual void accessTransitions()
		{
			// With no conversation, nothing is requested and aee keeps its old value.
			if (this.conv != null)
			{
				this.eiInterface.accessTransitions(this.conv);
			}
		}
		
		public virtual void currentAccessTransitions(ConversationAttribute[] transitions)
		{
			// The array is stored before notifying, so a listener that calls getAccessTransitions
			// inside its callback sees the new array.
			this.aee = transitions;
			List obj = this.listeners;
			Monitor.Enter(obj);
			try
			{
				// The listener count is read once, and the monitor is held for the whole loop, so
				// adds and removes from other threads wait until every listener has been called.
				int count = this.listeners.size();
				for (int i = 0; i < count; i++)
				{
					ProtocolNodeListener protocolNodeListener = (ProtocolNodeListener)this.listeners.get(i);
					protocolNodeListener.accessTransitionsAvailable(this);
				}
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}
		
		public virtual bool moveToTransition(string transitionName)
		{
			// A null name falls back to the first reachable transition: with aee holding
			// transitions named a and b, null becomes a. If aee is null or empty, the name stays
			// null and the next call returns false.
			if (transitionName == null && this.aee != null && this.aee.Length > 0)
			{
				transitionName = this.aee[0].getName();
			}
			return this.moveToTransition(transitionName, null);
		}
		
		public virtual bool moveToTransition(string transitionName, AgentAttribute[] agents)
		{
			// Unlike the join by name, this method never checks the name against aee; the name is
			// sent as given.
			if (transitionName == null || this.aee == null || this.movingToTransition == true)
			{
				return false;
			}
			// The flag is set before the request. If a result callback ran during the request and
			// cleared the flag, setting it afterwards would leave it stuck at true.
			this.movingToTransition = true;
			this.eiInterface.moveToTransition(this.conv, transitionName, agents);
			return true;
		}
		
		public virtual void movedToTransition(ConversationAttribute to, AgentAttribute[] agents, TransitionNodeModel tNode)
		{
			// The flag is cleared before listeners run, so a listener can start another move or
			// join from inside its callback.
			this.movingToTransition = false;
			List obj = this.listeners;
			Monitor.Enter(obj);
			try
			{
				int count = this.listeners.size();
				for (int i = 0; i < count; i++)
				{
					ProtocolNodeListener protocolNodeListener = (ProtocolNodeListener)this.listeners.get(i);
					protocolNodeListener.movedToTransition(this, tNode);
				}
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}
		
		public virtual void moveToTransitionFailed(string to, AgentAttribute[] agents, Reason reason)
		{
			this.movingToTransition = false;
			List obj = this.listeners;
			Monitor.Enter(obj);
			try
			{
				int count = this.listeners.size();
				for (int i = 0; i < count; i++)
				{
					ProtocolNodeListener protocolNodeListener = (ProtocolNodeListener)this.listeners.get(i);
					protocolNodeListener.moveToTransitionFailed(this, to, agents, reason);
				}
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}
		
		public virtual bool joinToTransition(string transitionName)
		{
			return this.joinToTransition(transitionName, null);
		}
		
		public virtual bool joinToTransition(ConversationAttribute transition)
		{
			return this.joinToTransition(transition, null);
		}
		
		public virtual bool joinToTransition(string transitionName, AgentAttribute[] agents)
		{
			if (transitionName == null || this.aee == null)
			{
				return false;
			}
			// This is a linear search. The first entry whose getName equals the name is joined; if
			// no entry matches, the method returns false.
			for (int i = 0; i < this.aee.Length; i++)
			{
				ConversationAttribute conversationAttribute = this.aee[i];
				if (transitionName.Equals(conversationAttribute.getName()))
				{
					return this.joinToTransition(conversationAttribute, agents);
				}
			}
			return false;
		}
		
		public virtual bool joinToTransition(ConversationAttribute transition, AgentAttribute[] agents)
		{
			// This overload checks only the flag, not aee or the transition; the null checks
			// happen only in the overload that takes a name.
			if (this.movingToTransition == true)
			{
				return false;
			}
			this.movingToTransition = true;
			this.eiInterface.joinToTransition(this.conv, transition, agents);
			return true;
		}
		
		public virtual void joinedToTransition(ConversationAttribute to, AgentAttribute[] agents, TransitionNodeModel tNode)
		{
			this.movingToTransition = false;
			List obj = this.listeners;
			Monitor.Enter(obj);
			try
			{
				int count = this.listeners.size();
				for (int i = 0; i < count; i++)
				{
					ProtocolNodeListener protocolNodeListener = (ProtocolNodeListener)this.listeners.get(i);
					protocolNodeListener.joinedToTransition(this, tNode);
				}
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}
		
		public virtual void joinToTransitionFailed(ConversationAttribute to, AgentAttribute[] agents, Reason reason)
		{
			this.movingToTransition = false;
			List obj = this.listeners;
			Monitor.Enter(obj);
			try
			{
				int count = this.listeners.size();
				for (int i = 0; i < count; i++)
				{
					ProtocolNodeListener protocolNodeListener = (ProtocolNodeListener)this.listeners.get(i);
					protocolNodeListener.joinToTransitionFailed(this, to, agents, reason);
				}
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}
	}
}
