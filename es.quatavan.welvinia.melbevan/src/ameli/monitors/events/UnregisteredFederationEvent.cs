using System;
using java.lang;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.events{
	
		/// <summary>
		/// This class implements the events detected by the observers and monitors
		/// about the unregistering of a federation over a platform.
		/// It groups the timestamp and the federation as attributes.
		/// <para>
        /// This event inherits from 
        /// <c>FederationMonitorEvent</c>
        /// .
		/// </para>
		/// </summary>
		/// <seealso cref="es.quatavan.welvinia.melbevan.ameli.monitors.events.FederationMonitorEvent"/>
		[System.Serializable]
	public class UnregisteredFederationEvent:FederationMonitorEvent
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
		public UnregisteredFederationEvent(long timeStamp,string platform,string federation):base(timeStamp, platform, federation){
		}
		
		/// <summary>
		/// Constructor of the event. Creates a new instance of the event.
		/// </summary>
		public UnregisteredFederationEvent():base(){
		}
		
		/// <summary>
		/// Constructor of the event. Creates a new instance of the event.
		/// </summary>
		/// <param name="event">
		/// A reference to the event we want to copy.
		/// </param>
		public UnregisteredFederationEvent(UnregisteredFederationEvent @event):base(@event){
		}
	}
}
