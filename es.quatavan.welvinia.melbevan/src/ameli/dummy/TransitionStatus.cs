/*
 * Holds state for a transition within a conversation. It keeps an array of the scenes reachable
 * through the transition and checks the transition's type using the inherited conversation field.
 */
using System;
using es.quatavan.welvinia.melbevan.ameli.content;
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.ameli.dummy {
	
	public class TransitionStatus : ConversationStatus {

	    protected internal WayAttribute[] accessScenes;
	    
	    
	    //*****************************************************
	    //***CONSTRUCTORS
		//*****************************************************
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			46, 136, 135
		})]
		protected internal TransitionStatus()
		{
			// The base class's no-argument constructor runs first. Access scenes stay null until
			// setAccessScenes is called.
			this.accessScenes = null;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			64, 106, 135
		})]
		public TransitionStatus(PerformativeStructureStatus performativeStructure, ConversationAttribute transition)
			: base(performativeStructure, transition)
		{
			this.accessScenes = null;
		}
		
	    //*****************************************************
	    //***GETTERS
		//*****************************************************
		virtual public WayAttribute[] getAccessScenes()
		{
			return this.accessScenes;
		}
		
		//*****************************************************
	    //***SETTERS
		//*****************************************************
		virtual public void setAccessScenes(WayAttribute[] accessScenes)
		{
			this.accessScenes = accessScenes;
		}		
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(156)]
		virtual public bool isAND()
		{
			// Returns false when the conversation or its type is null. Otherwise it compares the
			// type with "And" ignoring case, so "AND" or "and" give true and "Or" gives false.
			return (conversation != null && 
				conversation.getType() != null && 
				string.Equals(conversation.getType(), "And", StringComparison.OrdinalIgnoreCase)) ? 
					true : false;
		}
	} // class TransitionStatus
}
