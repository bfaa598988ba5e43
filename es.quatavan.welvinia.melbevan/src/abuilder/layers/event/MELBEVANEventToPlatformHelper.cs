/*
 * Turns platform requests arriving as events into calls on a PlatformHelper and reports each
 * outcome by firing a reply event, built by the factory, through the dispatcher base. The generic
 * eventInformed picks a typed handler by runtime type; platform and registered-federation handlers
 * call the helper and fire a success or failure event that echoes the request's names. Entering an
 * e-institution of a federation stores a wrapper around the returned interface under a key
 * combining both names, and later PlatformEInstitutionEvents are routed to it by the same key.
 * Helper and factory must be set before any event arrives.
 */
using es.quatavan.welvinia.melbevan.ameli;
using es.quatavan.welvinia.melbevan.ameli.kernel;
using es.quatavan.welvinia.melbevan.common.events;
using Logger = org.apache.log4j.Logger;
using Level = org.apache.log4j.Level;
using es.quatavan.welvinia.melbevan.abuilder.layers.@event.model;
namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event
{
    public class MELBEVANEventToPlatformHelper : DefaultMELBEVANEventDispatcher, MELBEVANEventListener
    {
        protected internal PlatformHelper helper;

        protected internal PlatformHelperEventFactory factory;

        /// <summary>
        /// Synchronized map from buildKey keys to MELBEVANEventToEInstitutionInterface wrappers;
        /// nothing in this class removes entries, not even a platform or federation exit.
        /// </summary>
        protected internal java.util.Map eInstitutionWrappers;

        /// <summary>
        /// The listener goes to the dispatcher base and is also handed to each per-institution
        /// listener built on entry.
        /// </summary>
        public MELBEVANEventToPlatformHelper(PlatformHelper helper, MELBEVANEventListener listener, PlatformHelperEventFactory factory)
            : base(listener)
        {
            setPlatformHelper(helper);
            setPlatformHelperEventFactory(factory);
            eInstitutionWrappers = java.util.Collections.synchronizedMap(new java.util.HashMap());
        }

        /// <summary>
        /// Leaves helper, factory and listener null; the setters must run before the first event,
        /// or the handlers fail on the null helper.
        /// </summary>
        public MELBEVANEventToPlatformHelper()
            : this(null, null, null)
        {
        }

        public virtual void setPlatformHelper(PlatformHelper helper)
        {
            this.helper = helper;
        }

        public virtual void setPlatformHelperEventFactory(PlatformHelperEventFactory factory)
        {
            this.factory = factory;
        }

        public virtual void eventInformed(EnterPlatformEvent event_Renamed)
        {
            // The platform name is read from the helper only after a successful entry; the failure
            // event carries no details.
            if (helper.enterPlatform(event_Renamed.getAgent()))
            {
                EnteredPlatformEvent enteredEvent = factory.buildEnteredPlatformEvent();
                enteredEvent.setPlatform(helper.getPlatform());
                fireMELBEVANEvent(enteredEvent);
            }
            else
            {
                fireMELBEVANEvent(factory.buildEnterPlatformFailedEvent());
            }
        }

        public virtual void eventInformed(ExitPlatformEvent event_Renamed)
        {
            // Only reply events are fired here; stored e-institution wrappers are kept whatever
            // the result.
            if (helper.exitPlatform())
            {
                fireMELBEVANEvent(factory.buildExitedPlatformEvent());
            }
            else
            {
                fireMELBEVANEvent(factory.buildExitPlatformFailedEvent());
            }
        }

        /// <summary>
        /// The federation name is copied into both the success and the failure event, so either
        /// reply names the federation that was asked for.
        /// </summary>
        public virtual void eventInformed(EnterRegisteredFederationEvent event_Renamed)
        {
            string federationName = event_Renamed.getFederation();
            if (helper.enterFederation(federationName))
            {
                EnteredRegisteredFederationEvent enteredEvent = factory.buildEnteredRegisteredFederationEvent();
                enteredEvent.setFederation(federationName);
                fireMELBEVANEvent(enteredEvent);
            }
            else
            {
                EnterRegisteredFederationFailedEvent failedEvent = factory.buildEnterRegisteredFederationFailedEvent();
                failedEvent.setFederation(federationName);
                fireMELBEVANEvent(failedEvent);
            }
        }

        /// <summary>
        /// Mirrors entering: the helper's boolean picks the exited or the failed event, each
        /// carrying the requested federation name; wrappers for that federation are not removed.
        /// </summary>
        public virtual void eventInformed(ExitRegisteredFederationEvent event_Renamed)
        {
            string federationName = event_Renamed.getFederation();
            if (helper.exitFederation(federationName))
            {
                ExitedRegisteredFederationEvent exitedEvent = factory.buildExitedRegisteredFederationEvent();
                exitedEvent.setFederation(federationName);
                fireMELBEVANEvent(exitedEvent);
            }
            else
            {
                ExitRegisteredFederationFailedEvent failedEvent = factory.buildExitRegisteredFederationFailedEvent();
                failedEvent.setFederation(federationName);
                fireMELBEVANEvent(failedEvent);
            }
        }

        /// <summary>
        /// The helper's list is put in the reply unchanged.
        /// </summary>
        public virtual void eventInformed(AccessRegisteredFederationsEvent event_Renamed)
        {
            string[] federations = helper.getFederations();
            CurrentRegisteredFederationsEvent currentEvent = factory.buildCurrentRegisteredFederationsEvent();
            currentEvent.setFederations(federations);
            fireMELBEVANEvent(currentEvent);
        }

        /// <summary>
        /// Both the federation asked about and the helper's institution list are put in the reply.
        /// </summary>
        public virtual void eventInformed(AccessRegisteredFederationEInstitutionsEvent event_Renamed)
        {
            string federation = event_Renamed.getFederation();
            string[] eInstitutions = helper.getEInstitutions(federation);
            CurrentRegisteredFederationEInstitutionsEvent currentEvent = factory.buildCurrentRegisteredFederationEInstitutionsEvent();
            currentEvent.setFederation(federation);
            currentEvent.setEInstitutions(eInstitutions);
            fireMELBEVANEvent(currentEvent);
        }

        /// <summary>
        /// The per-institution listener gets the dispatcher's listener, both factories, the
        /// federation and the institution, and is passed to the helper with the role; a null
        /// interface back from the helper means the entry failed, and the failure event echoes all
        /// three request values.
        /// </summary>
        public virtual void eventInformed(EnterPlatformEInstitutionEvent event_Renamed)
        {
            string federation = event_Renamed.getFederation();
            string eInstitution = event_Renamed.getEInstitution();
            AgentInterfaceToPlatformEInstitutionEvent listener = new AgentInterfaceToPlatformEInstitutionEvent(this.listener, AgentInterfaceEventFactoryImpl.getAgentInterfaceEventFactory(), factory, federation, eInstitution);
            string role = event_Renamed.getRole();
            es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionInterface helperEInstitutionInterface = helper.enterEInstitution(federation, eInstitution, listener, role);
            if (helperEInstitutionInterface != null)
            {
                // The wrapper is stored before the entered event is fired, so an institution event
                // sent in reply can already be routed; the initial scene is read from the helper
                // only after entry.
                setEInstitutionInterface(helperEInstitutionInterface, federation, eInstitution);

                EnteredPlatformEInstitutionEvent enteredEvent = factory.buildEnteredPlatformEInstitutionEvent();
                enteredEvent.setFederation(federation);
                enteredEvent.setEInstitution(eInstitution);
                enteredEvent.setInitialNode(helper.getInitialScene(federation, eInstitution));
                enteredEvent.setRole(role);
                fireMELBEVANEvent(enteredEvent);
            }
            else
            {
                EnterPlatformEInstitutionFailedEvent failedEvent = factory.buildEnterPlatformEInstitutionFailedEvent();
                failedEvent.setFederation(federation);
                failedEvent.setEInstitution(eInstitution);
                failedEvent.setRole(role);
                fireMELBEVANEvent(failedEvent);
            }
        }

        /// <summary>
        /// Rebuilds the same key used on entry to find the wrapper; an interface event is unwrapped
        /// and only its inner event passed on, while other platform institution events are passed
        /// whole. No wrapper means the pair was never entered here, and the event is logged at
        /// ERROR and dropped.
        /// </summary>
        public virtual void eventInformed(PlatformEInstitutionEvent event_Renamed)
        {
            string federation = event_Renamed.getFederation();
            string eInstitution = event_Renamed.getEInstitution();
            string key = buildKey(federation, eInstitution);
            MELBEVANEventToEInstitutionInterface eInstitutionWrapper = (MELBEVANEventToEInstitutionInterface)eInstitutionWrappers.get(key);
            if (eInstitutionWrapper != null)
            {
                if (event_Renamed is PlatformEInstitutionInterfaceEvent)
                {
                    PlatformEInstitutionInterfaceEvent platformEvent = (PlatformEInstitutionInterfaceEvent)event_Renamed;
                    eInstitutionWrapper.eventInformed(platformEvent.getEInstitutionInterfaceEvent());
                }
                else
                {
                    eInstitutionWrapper.eventInformed((MELBEVANEvent)event_Renamed);
                }
            }
            else
            {
                Logger logger = Logger.getLogger(this.GetType());
                if (logger.isEnabledFor(Level.ERROR))
                {
                    logger.error(
                        "Unexpected eInstitution '" + eInstitution + "' of the federation '" + federation +
                            "', so the helper can not inform of the event '" + event_Renamed + "'.");
                }
            }
        }

        /// <summary>
        /// Re-entering the same federation and institution reuses the existing wrapper and swaps
        /// its interface; a new wrapper is made only the first time.
        /// </summary>
        protected internal virtual void setEInstitutionInterface(EInstitutionInterface eInstitution, string federationName, string eInstitutionName)
        {
            string key = buildKey(federationName, eInstitutionName);
            MELBEVANEventToEInstitutionInterface eInstitutionWrapper = (MELBEVANEventToEInstitutionInterface)eInstitutionWrappers.get(key);
            if (eInstitutionWrapper == null)
            {
                eInstitutionWrappers.put(key, new MELBEVANEventToEInstitutionInterface(eInstitution));
            }
            else
            {
                eInstitutionWrapper.setEInstitutionInterface(eInstitution);
            }
        }

        /// <summary>
        /// Institution first, then federation: institution "shop" in federation "f1" gives
        /// "shop@f1". A null name concatenates as empty, so a null federation gives "shop@".
        /// </summary>
        protected internal virtual string buildKey(string federation, string eInstitution)
        {
            return eInstitution + "@" + federation;
        }

        public virtual PlatformHelper getPlatformHelper()
        {
            return helper;
        }

        public virtual PlatformHelperEventFactory getPlatformHelperEventFactory()
        {
            return factory;
        }

        /// <summary>
        /// Types are tested in order and the first match wins; EnterPlatformEInstitutionEvent is
        /// checked before the general PlatformEInstitutionEvent, so a type matching both goes to
        /// the entry handler.
        /// </summary>
        public virtual void eventInformed(MELBEVANEvent _event)
        {
            if (_event is EnterPlatformEvent)
            {
                eventInformed((EnterPlatformEvent)_event);
            }
            else if (_event is ExitPlatformEvent)
            {
                eventInformed((ExitPlatformEvent)_event);
            }
            else if (_event is EnterRegisteredFederationEvent)
            {
                eventInformed((EnterRegisteredFederationEvent)_event);
            }
            else if (_event is ExitRegisteredFederationEvent)
            {
                eventInformed((ExitRegisteredFederationEvent)_event);
            }
            else if (_event is AccessRegisteredFederationsEvent)
            {
                eventInformed((AccessRegisteredFederationsEvent)_event);
            }
            else if (_event is AccessRegisteredFederationEInstitutionsEvent)
            {
                eventInformed((AccessRegisteredFederationEInstitutionsEvent)_event);
            }
            else if (_event is EnterPlatformEInstitutionEvent)
            {
                eventInformed((EnterPlatformEInstitutionEvent)_event);
            }
            else if (_event is PlatformEInstitutionEvent)
            {
                eventInformed((PlatformEInstitutionEvent)_event);
            }
            else
            {
                // Unmatched events are only logged; no reply event is fired.
                Logger logger = Logger.getLogger(this.GetType());
                if (logger.isEnabledFor(Level.ERROR))
                {
                    logger.error("Unexpected event '" + _event + "', so the helper will not be informed.");
                }
            }
        }
    }
}
