/*
 * Adds the platform name to DefaultMonitorEvent; the other event classes here descend from it
 * through their bases. Equality compares the name by string value and hashing uses the Java string
 * hash, both after the base checks. The text form appends the platform line after the base
 * properties.
 */
using System;


namespace es.quatavan.welvinia.melbevan.ameli.monitors.events {
	
	public class PlatformMonitorEvent:DefaultMonitorEvent {
		
		
		protected internal string platform;
		
		public PlatformMonitorEvent() {
			platform = null;
		}
		
		public PlatformMonitorEvent(long timeStamp, System.String platform) : base(timeStamp) {
			this.platform = platform;
		}
		
		/// <summary>
		/// Unlike the two-argument form, this calls the base default constructor, so the time stamp
		/// is whatever that constructor sets.
		/// </summary>
		public PlatformMonitorEvent(System.String platform) {
			this.platform = platform;
		}
		
		public PlatformMonitorEvent(PlatformMonitorEvent @event) : base(@event) {
			if (@event != null) {
				this.platform = @event.getPlatform();
			}
		}
		
		public virtual System.String getPlatform() {
			return platform;
		}
		
		public virtual void setPlatform(System.String platform) {
			this.platform = platform;
		}
		
		public  override bool equals(object @object) {
			if (base.equals(@object) && @object is es.quatavan.welvinia.melbevan.ameli.monitors.events.PlatformMonitorEvent) {
				PlatformMonitorEvent castedObject = (PlatformMonitorEvent) @object;
				
				// Two null names are equal, while a null against a set name is not.
				if (this.platform == null) {
					return castedObject.getPlatform() == null;
				}
				else {
					return platform.Equals(castedObject.getPlatform());
				}
			}
			return false;
		}

		public override int hashCode() {
			int result = base.hashCode();
			// Base hash 2 with platform hash 10 gives 2*31+10 = 72; a null platform adds nothing.
			result *= 31;
			if (this.platform != null) {
				result += java.lang.String.instancehelper_hashCode(this.platform);
			}
			return result;
		}

		
		protected internal override void appendProperties(java.lang.StringBuffer buffer) {
			base.appendProperties(buffer);
			buffer.append("\n  platform:\t");
			buffer.append(platform);
		}
	}
}
