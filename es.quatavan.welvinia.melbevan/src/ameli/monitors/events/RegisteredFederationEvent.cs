/*
 * Marks that a federation was registered. It adds no fields, so equality, hashing and text all
 * come from FederationMonitorEvent, and its constructors only pass their arguments through.
 */
using System;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.events {
	
	public class RegisteredFederationEvent:FederationMonitorEvent {
		
		public RegisteredFederationEvent(long timeStamp, System.String platform, System.String federation):base(timeStamp, platform, federation) { }
		
		public RegisteredFederationEvent() {
		}
		
		public RegisteredFederationEvent(RegisteredFederationEvent @event):base(@event) {
		}
	}
}
