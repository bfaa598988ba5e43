/*
 * Describes a scene the agent takes part in by adding a state string and a synchronized list of
 * player agents to the protocol state. The constructor creates the list before calling addPlayers,
 * because that method adds into it. addPlayers appends the given agents but skips null entries and
 * the dummy agent itself, which it recognises by the dummy name from the performative structure.
 * getPlayers hands out the live list.
 */
using System;
using es.quatavan.welvinia.melbevan.ameli.content;
using IKVM.Attributes;
using java.util;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.ameli.dummy {
	
	public class SceneStatus : ProtocolStatus {
		
		protected internal string state;
		protected internal List players;
		
		 
	    //*****************************************************
	    //***CONSTRUCTORS
	    //*****************************************************
	    
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			51, 139
		})]
		protected internal SceneStatus()
				: this(null, null, null, null, null)
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			73, 107, 104, 113, 136
		})]
		public SceneStatus(PerformativeStructureStatus performativeStructure, ConversationAttribute scene, string role, string state, AgentAttribute[] players) 
					: base(performativeStructure, scene, role)
					{
						this.state = state;
						this.players = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
						addPlayers(players);
					}
				
	    //*****************************************************
	    //***GETTERS
		//*****************************************************
	    
		virtual public List getPlayers()
		{
		    return this.players;
		}
	
		virtual public string getState()
		{
		    return this.state;
		}
		   
	    //*****************************************************
	    //***SETTERS
		//*****************************************************
		
		virtual public void setState(string state)
		{
		    this.state = state;
		}
		  
	    //*****************************************************
	    //***METHODS
		//*****************************************************
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			124, 135, 108, 135, 117, 
			239, 61, 230, 73
		})]
		virtual public void addPlayers(AgentAttribute[] agents)
		{
			// A null or empty array returns before the performative structure is read. Because of
			// this, the no-argument constructor, which passes nulls, never touches it.
			if (agents == null || agents.Length == 0) return;
			string dummyName = this.performativeStructure.getDummyName();
			for (int i = 0; i < agents.Length; i++)
			{
				// Example: for agents [null, d, x], where d has the dummy's name, only x is added.
				// Nothing checks whether an agent is already in the list, so adding the same
				// agents twice appends them again.
				if (agents[i] != null && !dummyName.Equals(agents[i].getName()))
				{
					this.players.add(agents[i]);
				}
			}
		}
	} // class SceneStatus
}
