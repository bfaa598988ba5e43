/*
 * Routes every event from the interface adapter through an envelope that carries an eInstitution
 * name before it reaches the listener. The base adapter's action methods all call
 * fireMELBEVANEvent, so this override handles each of them. Events that are already federated get
 * the name written onto them. Other interface events are wrapped in a new
 * FederatedEInstitutionInterfaceEvent from helperFactory. Anything else is logged and not passed
 * on. helperFactory must be set before a non-federated event is fired.
 */
using System;
using es.quatavan.welvinia.melbevan.abuilder.layers.@event.model;
using es.quatavan.welvinia.melbevan.common.events;
using es.quatavan.welvinia.melbevan.common.model;
using IKVM.Attributes;
using org.apache.log4j;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event
{
	public class EInstitutionInterfaceToFederatedEInstitutionEvent:EInstitutionInterfaceToMELBEVANEvent
	{
		[LineNumberTable(new byte[]{160, 92, 136, 136, 135, 108, 135, 133, 140, 108, 204, 103, 162, 108, 141, 255, 32, 72})]
		override protected internal void  fireMELBEVANEvent(MELBEVANEvent event_Renamed){
            // Only interface events are forwarded; the else branch drops everything else after
            // logging.
            if (event_Renamed is EInstitutionInterfaceEvent) {
				if (event_Renamed is FederatedEInstitutionEvent)
				{
					FederatedEInstitutionEvent fedEvent = (FederatedEInstitutionEvent) event_Renamed;
					// Overwrites any name the event already carried with this adapter's
					// eInstitution.
					fedEvent.setEInstitution(eInstitution);
					base.fireMELBEVANEvent(fedEvent);
				}
				else
				{
					// A new envelope per event: the original event goes inside unchanged, and the
					// envelope is what the listener receives.
					FederatedEInstitutionInterfaceEvent fedEvent = helperFactory.buildFederatedEInstitutionInterfaceEvent();
					fedEvent.setEInstitution(eInstitution);
					fedEvent.setEInstitutionInterfaceEvent((EInstitutionInterfaceEvent) event_Renamed);
					base.fireMELBEVANEvent(fedEvent);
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
		/// Builds the envelopes for interface events that are not already federated.
		/// </summary>
		protected internal FederationHelperEventFactory helperFactory;

		/// <summary>
		/// Stamped on every forwarded event; null when the default constructor was used and no
		/// setter was called.
		/// </summary>
		protected internal string eInstitution;

		[LineNumberTable(new byte[]{88, 106, 103, 136})]
		public EInstitutionInterfaceToFederatedEInstitutionEvent(MELBEVANEventListener listener, EInstitutionInterfaceEventFactory factory, FederationHelperEventFactory helperFactory, System.String eInstitution):base(listener, factory)
		{
			setFederationHelperEventFactory(helperFactory);
			setEInstitution(eInstitution);
		}

		public virtual void  setFederationHelperEventFactory(FederationHelperEventFactory helperFactory)
		{
			this.helperFactory = helperFactory;
		}

		public virtual void  setEInstitution(System.String eInstitution)
		{
			this.eInstitution = eInstitution;
		}
		
		/// <summary>
		/// Leaves listener, both factories and the name null; set them before any action method
		/// fires.
		/// </summary>
		[LineNumberTable(new byte[]{63, 138})]
		public EInstitutionInterfaceToFederatedEInstitutionEvent():this((MELBEVANEventListener) null, (EInstitutionInterfaceEventFactory) null, (FederationHelperEventFactory) null, (System.String) null)
		{
		}

        /// <summary> Returns the factory used to build deliberation events. 
		/// 
		/// </summary>
		/// <returns>The factory used to build deliberation events.
		/// </returns>
		public virtual FederationHelperEventFactory getFederationHelperEventFactory()
		{
			return this.helperFactory;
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
