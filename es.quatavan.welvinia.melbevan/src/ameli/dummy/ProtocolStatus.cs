/*
 * Extends the conversation state from ConversationStatus with the role the agent plays in a
 * protocol and an array of access transitions. The constructor passes the performative structure
 * and the protocol to the base class. Access transitions stay null until setAccessTransitions is
 * called.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.ameli.dummy {
	public class ProtocolStatus : ConversationStatus {
		
		/// <summary>
		/// Stored as given. Null is allowed and is what the no-argument constructor sets.
		/// </summary>
		protected internal string role;
		protected internal ConversationAttribute[] accessTransitions;
		 
		
		//*****************************************************
		//***CONSTRUCTORS
		//*****************************************************
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			51, 137
		})]
		protected internal ProtocolStatus()
			: this(null, null, null)
		{
		}
		 
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			69, 106, 103, 135
		})]
		public ProtocolStatus(PerformativeStructureStatus performativeStructure, ConversationAttribute protocol, string role)
			: base(performativeStructure, protocol)
		{
			this.role = role;
			this.accessTransitions = null;
		}
		 
		
		//*****************************************************
		//***GETTERS
		//*****************************************************
		
		virtual public string getRole()
		{
			return this.role;
		}
		
		virtual public ConversationAttribute[] getAccessTransitions()
		{
			// Returns the stored array itself, so changes a caller makes to its elements show up
			// here.
			return this.accessTransitions;
		}
		
		//*****************************************************
		//***SETTERS
		//*****************************************************
		
		virtual public void setRole(string role)
		{
			this.role = role;
		}
		
		virtual public void setAccessTransitions(ConversationAttribute[] accessTransitions)
		{
			this.accessTransitions = accessTransitions;
		}

	}
}
