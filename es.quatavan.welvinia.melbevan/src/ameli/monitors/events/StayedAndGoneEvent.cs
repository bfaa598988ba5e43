using System;
using java.lang;
using es.quatavan.welvinia.melbevan.ameli.content;


namespace es.quatavan.welvinia.melbevan.ameli.monitors.events{
	
		/// <summary>
		/// This class implements the events detected by the observers and monitors
		/// about the stayed and gone actions over abstract conversation scenes. It
		/// groups various attributes: agent, scene and gone scene.
		/// </summary>
		/// <seealso cref="es.quatavan.welvinia.melbevan.ameli.monitors.events.SimpleMovementEvent"/>
		[System.Serializable]
	public class StayedAndGoneEvent:SimpleMovementEvent
	{
		/// <summary>
		/// All arguments are passed unchanged to SimpleMovementEvent; this type adds no state of
		/// its own, so equality and hashing come from the base.
		/// </summary>
		public StayedAndGoneEvent(long timeStamp,string platform,string federation,string eInstitution,ConversationAttribute performativeStructureRef,string agent,ConversationAttribute scene,ConversationAttribute goneScene):base(timeStamp, platform, federation, eInstitution, performativeStructureRef, agent, scene, goneScene)
		{
		}
		
		public StayedAndGoneEvent(string platform,string federation,string eInstitution,ConversationAttribute performativeStructureRef,string agent,ConversationAttribute scene,ConversationAttribute goneScene):base(platform, federation, eInstitution, performativeStructureRef, agent, scene, goneScene)
		{
		}
		
		/// <summary>
		/// Leaves every attribute at the base defaults, for serialization or later population.
		/// </summary>
		public StayedAndGoneEvent():base()
		{
		}
		
		/// <summary>
		/// Copies through the base copy constructor only, since there are no extra fields to copy
		/// here.
		/// </summary>
		public StayedAndGoneEvent(StayedAndGoneEvent @event):base(@event)
		{
		}
	}
}
