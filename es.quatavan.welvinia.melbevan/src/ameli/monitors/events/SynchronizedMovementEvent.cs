using System;
using java.lang;
using es.quatavan.welvinia.melbevan.ameli.content;
namespace es.quatavan.welvinia.melbevan.ameli.monitors.events{
	
		/// <summary>
		/// This class implements the events detected by the observers and monitors
		/// about a synchronized movement over an electronic institution. It groups
		/// various parameters: platform, federation, an electronic institution, a 
		/// performative structure (represented by a remote reference), an agent, a
		/// transition, and an array where each entry indicates the way the agent 
		/// performs the synchronized movement through the electronic institution.
		/// <para>
		/// This event inherits from 
		/// <c>MultipleMovementEvent</c>
		/// .
		/// </para>
		/// </summary>
		/// <seealso cref="es.quatavan.welvinia.melbevan.ameli.monitors.events.MultipleMovementEvent"/>
		/// <seealso cref="es.quatavan.welvinia.melbevan.ameli.content.WayAttribute"/>
	
		[System.Serializable]
	public class SynchronizedMovementEvent:MultipleMovementEvent
	{
		/// <summary>
		/// Constructor of the event. Creates a new instance of the event.
		/// </summary>
		/// <param name="timeStamp">
		/// The time in which the event happens.
		/// </param>
		/// <param name="platform">
		/// The name of the platform called as the root of the virtual host,
		/// where the agents that sequence the event run.
		/// </param>
		/// <param name="federation">
		/// The federation asociatted to the event.
		/// </param>
		/// <param name="eInstitution">
		/// The eInstitution asociatted to the event.
		/// </param>
		/// <param name="performativeStructureRef">
		/// The remote reference of the performative structure asociatted to the event.
		/// </param>
		/// <param name="agent">
		/// The agent that makes the movement.
		/// </param>
		/// <param name="transition">
		/// The transition involved in the movement.
		/// </param>
		/// <param name="ways">
		/// Array that indicates the ways the agent performs the synchronized movement.
		/// </param>
		public SynchronizedMovementEvent(long timeStamp,string platform,string federation,string eInstitution,ConversationAttribute performativeStructureRef,string agent,ConversationAttribute transition,WayAttribute[] ways):base(timeStamp, platform, federation, eInstitution, performativeStructureRef, agent, transition, ways){
		}
		
		/// <summary>
		/// Constructor of the event. Creates a new instance of the event.
		/// </summary>
		public SynchronizedMovementEvent():base(){
		}
		
		/// <summary>
		/// Constructor of the event. Creates a new instance of the event.
		/// </summary>
		/// <param name="event">
		/// A reference to the event we want to copy.
		/// </param>
		public SynchronizedMovementEvent(SynchronizedMovementEvent @event):base(@event){
		}
	}
}
