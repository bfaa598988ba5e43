using System;
using java.lang;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.events{
	
		/// <summary>
		/// This class implements the events detected by the observers and monitors
		/// about the unfederating action over an electronic institution. It groups
		/// the platform, the federation and the electronic institution as attributes.
		/// <para>
		/// This event inherits from 
		/// <c>EInstitutionMonitorEvent</c>
		/// .
		/// </para>
		/// </summary>
		/// <seealso cref="es.quatavan.welvinia.melbevan.ameli.monitors.events.EInstitutionMonitorEvent"/>
		[System.Serializable]
	public class UnfederatedEInstitutionEvent:EInstitutionMonitorEvent
	{
		/// <summary>
		/// Constructor of the event. Creates a new instance of the event.
		/// </summary>
		public UnfederatedEInstitutionEvent():base(){
		}
		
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
		public UnfederatedEInstitutionEvent(long timeStamp,string platform,string federation,string eInstitution):base(timeStamp, platform, federation, eInstitution){
		}
		
		/// <summary>
		/// Constructor of the event. Creates a new instance of the event.
		/// </summary>
		/// <param name="event">
		/// A reference to the event we want to copy.
		/// </param>
		public UnfederatedEInstitutionEvent(UnfederatedEInstitutionEvent @event):base(@event){
		}
	}
}
