/*
 * Routes every event from the interface adapter through an envelope that carries a federation and
 * an eInstitution name before it reaches the listener. Events that are already platform events get
 * both names written onto them. Other interface events are wrapped in a new
 * PlatformEInstitutionInterfaceEvent from helperFactory, with the original inside. Anything else
 * is logged at error level and not passed on. It works like the federated variant, with the
 * federation name added.
 */
using System;
using es.quatavan.welvinia.melbevan.abuilder.layers.@event.model;
using es.quatavan.welvinia.melbevan.common.events;
using es.quatavan.welvinia.melbevan.common.model;
using IKVM.Attributes;
using org.apache.log4j;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event
{
	
	public class EInstitutionInterfaceToPlatformEInstitutionEvent:EInstitutionInterfaceToMELBEVANEvent
	{
		[LineNumberTable(new byte[]{160, 121, 139, 136, 135, 108, 108, 135, 133, 140, 108, 108, 204, 103, 162, 108, 141, 255, 32, 72})]
		override protected internal void  fireMELBEVANEvent(MELBEVANEvent event_Renamed)
		{
            // Only interface events are forwarded; the else branch drops everything else after
            // logging.
            if (event_Renamed is EInstitutionInterfaceEvent) {
                if (event_Renamed is PlatformEInstitutionEvent) {
					PlatformEInstitutionEvent platEvent = (PlatformEInstitutionEvent) event_Renamed;
                    // Both names are overwritten with this adapter's values, whatever the event
                    // carried before.
                    platEvent.setFederation(federation);
                    platEvent.setEInstitution(eInstitution);
                    base.fireMELBEVANEvent(platEvent);
                }
                else {
                    // A new envelope per event; the listener receives the envelope, not the
                    // original event.
                    PlatformEInstitutionInterfaceEvent platEvent = helperFactory.buildPlatformEInstitutionInterfaceEvent();
                    platEvent.setFederation(federation);
                    platEvent.setEInstitution(eInstitution);
                    platEvent.setEInstitutionInterfaceEvent((EInstitutionInterfaceEvent) event_Renamed);
                    base.fireMELBEVANEvent(platEvent);
                }
            }
            else {
                // The event is not passed to the base class, so the listener gets nothing for it.
                Logger logger = Logger.getLogger(ikvm.runtime.Util.getClassFromObject(this));
				if (logger.isEnabledFor(Level.ERROR))
				{
                    logger.error("The listener '" + listener + "' could not be informed about the event '" + event_Renamed + "', because it is not an 'EInstitutionInterfaceEvent'.");
                }
            }
		}
		
		/// <summary>
		/// Builds the envelopes for interface events that are not already platform events; must be
		/// set before one is fired.
		/// </summary>
		protected internal PlatformHelperEventFactory helperFactory;

		/// <summary>
		/// Stamped on every forwarded event together with eInstitution.
		/// </summary>
		protected internal System.String federation;

		protected internal System.String eInstitution;
		
		/// <summary>
		/// Stores all three extra values through their setters after the base constructor has taken
		/// the listener and factory.
		/// </summary>
		[LineNumberTable(new byte[]{96, 106, 103, 104, 136})]
		public EInstitutionInterfaceToPlatformEInstitutionEvent(MELBEVANEventListener listener, EInstitutionInterfaceEventFactory factory, PlatformHelperEventFactory helperFactory, System.String federation, System.String eInstitution):base(listener, factory)
		{
			setPlatformHelperEventFactory(helperFactory);
			setFederation(federation);
			setEInstitution(eInstitution);
		}

		public virtual void  setPlatformHelperEventFactory(PlatformHelperEventFactory helperFactory)
		{
			this.helperFactory = helperFactory;
		}

		public virtual void  setFederation(System.String federation)
		{
			this.federation = federation;
		}

		public virtual void  setEInstitution(System.String eInstitution)
		{
			this.eInstitution = eInstitution;
		}
		
		/// <summary>
		/// Leaves listener, both factories and both names null; set them before any action method
		/// fires.
		/// </summary>
		[LineNumberTable(new byte[]{69, 139})]
		public EInstitutionInterfaceToPlatformEInstitutionEvent():this((MELBEVANEventListener) null, (EInstitutionInterfaceEventFactory) null, (PlatformHelperEventFactory) null, (System.String) null, (System.String) null)
		{
		}

        /// <summary> Returns the factory used to build deliberation events. 
		/// 
		/// </summary>
		/// <returns>The factory used to build deliberation events.
		/// </returns>
		public virtual PlatformHelperEventFactory getPlatformHelperEventFactory()
		{
			return this.helperFactory;
		}
		
		/// <summary> Returns the federation used to wrap deliberation events for the 
		/// eInstitution.
		/// 
		/// </summary>
		/// <returns>The federation used to wrap deliberation events for the 
		/// eInstitution.
		/// </returns>
		public virtual System.String getFederation()
		{
			return this.federation;
		}
		
		/// <summary> Returns the eInstitution used to wrap deliberation events for the 
		/// eInstitution.
		/// 
		/// </summary>
		/// <returns>The eInstitution used to wrap deliberation events for the 
		/// eInstitution.
		/// </returns>
		public virtual System.String getEInstitution()
		{
			return this.eInstitution;
		}
	}
}
