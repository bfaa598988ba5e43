/*
 * Turns federation requests arriving as events into calls on a FederationHelper, and reports each
 * outcome by building a reply event with the factory and firing it through the dispatcher base.
 * The generic eventInformed picks a typed handler by runtime type. Entering a federated
 * e-institution stores a wrapper around the interface the helper returns, keyed by institution
 * name, and later FederatedEInstitutionEvents for that name are routed to it; a successful
 * federation exit empties the store. Helper and factory must be set before any event arrives.
 */
using es.quatavan.welvinia.melbevan.common.events;
using es.quatavan.welvinia.melbevan.abuilder.layers.@event.model;
using es.quatavan.welvinia.melbevan.ameli;
using es.quatavan.welvinia.melbevan.ameli.kernel;
using Logger = org.apache.log4j.Logger;
using Level = org.apache.log4j.Level;
namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event
{
    public class MELBEVANEventToFederationHelper : DefaultMELBEVANEventDispatcher, MELBEVANEventListener
    {
        protected internal FederationHelper helper;

        protected internal FederationHelperEventFactory factory;

        /// <summary>
        /// Maps institution name to its MELBEVANEventToEInstitutionInterface wrapper; it is
        /// synchronized because entries are added and read from event handlers, and it is emptied
        /// when the federation is left.
        /// </summary>
        protected internal java.util.Map eInstitutionWrappers;

        /// <summary>
        /// The listener goes to the dispatcher base and is also handed to each per-institution
        /// listener built on entry; the wrapper map starts empty.
        /// </summary>
        public MELBEVANEventToFederationHelper(FederationHelper helper, MELBEVANEventListener listener, FederationHelperEventFactory factory)
            : base(listener)
        {
            setFederationHelper(helper);
            setFederationHelperEventFactory(factory);
            eInstitutionWrappers = java.util.Collections.synchronizedMap(new java.util.HashMap());
        }

        /// <summary>
        /// Leaves helper, factory and listener null, so the setters must run before the first
        /// event, or the handlers fail on the null helper.
        /// </summary>
        public MELBEVANEventToFederationHelper()
            : this(null, null, null)
        {
        }

        public virtual void setFederationHelper(FederationHelper helper)
        {
            this.helper = helper;
        }

        public virtual void setFederationHelperEventFactory(FederationHelperEventFactory factory)
        {
            this.factory = factory;
        }

        /// <summary>
        /// Platform and federation are read from the helper only after a successful entry; the
        /// failure event carries no details.
        /// </summary>
        public virtual void eventInformed(EnterFederationEvent event_Renamed)
        {
            if (helper.enterFederation(event_Renamed.getAgent()))
            {
                EnteredFederationEvent enteredEvent = factory.buildEnteredFederationEvent();
                enteredEvent.setPlatform(helper.getPlatform());
                enteredEvent.setFederation(helper.getFederation());
                fireMELBEVANEvent(enteredEvent);
            }
            else
            {
                fireMELBEVANEvent(factory.buildEnterFederationFailedEvent());
            }
        }

        public virtual void eventInformed(ExitFederationEvent event_Renamed)
        {
            if (helper.exitFederation())
            {
                fireMELBEVANEvent(factory.buildExitedFederationEvent());
                // Wrappers are dropped only after a successful exit and after the exited event is
                // fired; on failure they stay, so institution events are still routed.
                eInstitutionWrappers.clear();
            }
            else
            {
                fireMELBEVANEvent(factory.buildExitFederationFailedEvent());
            }
        }

        public virtual void eventInformed(AccessFederatedEInstitutionsEvent event_Renamed)
        {
            string[] eInstitutions = helper.getEInstitutions();
            CurrentFederatedEInstitutionsEvent currentEvent = factory.buildCurrentFederatedEInstitutionsEvent();
            currentEvent.setEInstitutions(eInstitutions);
            fireMELBEVANEvent(currentEvent);
        }

        /// <summary>
        /// The per-institution listener is built before entering so the helper can take it with the
        /// role; a null interface from the helper means the entry failed.
        /// </summary>
        public virtual void eventInformed(EnterFederatedEInstitutionEvent event_Renamed)
        {
            string eInstitution = event_Renamed.getEInstitution();
            AgentInterfaceToFederatedEInstitutionEvent listener = new AgentInterfaceToFederatedEInstitutionEvent(this.listener, AgentInterfaceEventFactoryImpl.getAgentInterfaceEventFactory(), factory, eInstitution);
            string role = event_Renamed.getRole();
            es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionInterface helperEInstitutionInterface = helper.enterEInstitution(eInstitution, listener, role);
            if (helperEInstitutionInterface != null)
            {
                // The wrapper is stored before the entered event is fired, so an institution event
                // sent in reply to it can already find its wrapper; re-entering the same name
                // updates the existing wrapper.
                setEInstitutionInterface(helperEInstitutionInterface, eInstitution);

                EnteredFederatedEInstitutionEvent enteredEvent = factory.buildEnteredFederatedEInstitutionEvent();
                enteredEvent.setEInstitution(eInstitution);
                enteredEvent.setInitialNode(helper.getInitialScene(eInstitution));
                enteredEvent.setRole(role);
                fireMELBEVANEvent(enteredEvent);
            }
            else
            {
                EnterFederatedEInstitutionFailedEvent failedEvent = factory.buildEnterFederatedEInstitutionFailedEvent();
                failedEvent.setEInstitution(eInstitution);
                failedEvent.setRole(role);
                fireMELBEVANEvent(failedEvent);
            }
        }

        /// <summary>
        /// Looks the wrapper up by institution name; an interface event is unwrapped and only its
        /// inner event is passed on, while any other federated event is passed whole. An unknown
        /// name is logged at ERROR and the event is dropped.
        /// </summary>
        public virtual void eventInformed(FederatedEInstitutionEvent event_Renamed)
        {
            string eInstitution = event_Renamed.getEInstitution();
            MELBEVANEventToEInstitutionInterface eInstitutionWrapper = (MELBEVANEventToEInstitutionInterface) eInstitutionWrappers.get(eInstitution);
            if (eInstitutionWrapper != null)
            {
                if (event_Renamed is FederatedEInstitutionInterfaceEvent)
                {
                    FederatedEInstitutionInterfaceEvent federatedEvent = (FederatedEInstitutionInterfaceEvent) event_Renamed;
                    eInstitutionWrapper.eventInformed(federatedEvent.getEInstitutionInterfaceEvent());
                }
                else
                {
                    eInstitutionWrapper.eventInformed((MELBEVANEvent) event_Renamed);
                }
            }
            else
            {
                Logger logger = Logger.getLogger(this.GetType());
                if (logger.isEnabledFor(Level.ERROR))
                {
                    logger.error("Unexpected eInstitution '" + eInstitution + "', so the helper can not inform of the event '" + event_Renamed + "'.");
                }
            }
        }

        /// <summary>
        /// Reuses an existing wrapper for the name and only swaps its interface, so the map entry
        /// itself is kept; a new wrapper is made only for a first entry.
        /// </summary>
        protected internal virtual void setEInstitutionInterface(es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionInterface eInstitution, string eInstitutionName)
        {
            MELBEVANEventToEInstitutionInterface eInstitutionWrapper = (MELBEVANEventToEInstitutionInterface) eInstitutionWrappers.get(eInstitutionName);
            if (eInstitutionWrapper == null)
            {
                eInstitutionWrappers.put(eInstitutionName, new MELBEVANEventToEInstitutionInterface(eInstitution));
            }
            else
            {
                eInstitutionWrapper.setEInstitutionInterface(eInstitution);
            }
        }

        public virtual FederationHelper getFederationHelper()
        {
            return helper;
        }

        public virtual FederationHelperEventFactory getFederationHelperEventFactory()
        {
            return factory;
        }

        /// <summary>
        /// Types are tested in order and the first match wins, so the specific
        /// EnterFederatedEInstitutionEvent check comes before the general
        /// FederatedEInstitutionEvent one.
        /// </summary>
        public virtual void eventInformed(MELBEVANEvent event_Renamed)
        {
            if (event_Renamed is EnterFederationEvent)
            {
                eventInformed((EnterFederationEvent) event_Renamed);
            }
            else if (event_Renamed is ExitFederationEvent)
            {
                eventInformed((ExitFederationEvent) event_Renamed);
            }
            else if (event_Renamed is AccessFederatedEInstitutionsEvent)
            {
                eventInformed((AccessFederatedEInstitutionsEvent) event_Renamed);
            }
            else if (event_Renamed is EnterFederatedEInstitutionEvent)
            {
                eventInformed((EnterFederatedEInstitutionEvent) event_Renamed);
            }
            else if (event_Renamed is FederatedEInstitutionEvent)
            {
                eventInformed((FederatedEInstitutionEvent) event_Renamed);
            }
            else
            {
                // Unmatched events are only logged; no reply event is fired.
                Logger logger = Logger.getLogger(this.GetType());
                if (logger.isEnabledFor(Level.ERROR))
                {
                    logger.error("Unexpected event '" + event_Renamed + "', so the helper will not be informed.");
                }
            }
        }
    }
}
