/*
 * Turns incoming platform events into calls on an institution helper, and reports the outcome as
 * new events through the dispatcher it extends. An entry request goes to the helper together with
 * an agent interface that feeds the same listener. On success, the returned institution interface
 * is kept in a wrapper built on first use, and an entered event is fired carrying the helper's
 * platform, federation, institution and initial scene. On refusal, a failed event is fired. Later
 * institution actions go to that wrapper, queries are answered from the helper, and any other
 * event is logged.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event {
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;
    using es.quatavan.welvinia.melbevan.ameli;
    using es.quatavan.welvinia.melbevan.ameli.kernel;
    using es.quatavan.welvinia.melbevan.common.events;
    using es.quatavan.welvinia.melbevan.abuilder.layers.@event.model;
    [Implements(new string[] { "es.quatavan.welvinia.melbevan.common.events.MELBEVANEventListener" })]
    public class MELBEVANEventToEInstitutionHelper : DefaultMELBEVANEventDispatcher, MELBEVANEventListener {
        
        /* name: helper, type: es.quatavan.welvinia.melbevan.ameli.EInstitutionHelper */
        protected internal EInstitutionHelper helper;
        
        /* name: factory, type: es.quatavan.welvinia.melbevan.abuilder.layers.event.model.EInstitutionHelperEventFactory */
        protected internal EInstitutionHelperEventFactory factory;
        
        /* name: eInstitutionWrapper, type: es.quatavan.welvinia.melbevan.abuilder.layers.event.MELBEVANEventToEInstitutionInterface */
        protected internal MELBEVANEventToEInstitutionInterface eInstitutionWrapper;
        
        // Passes the listener to the dispatcher base, which fireMELBEVANEvent sends to. The
        // wrapper starts null, so institution actions are only logged until an entry succeeds.
        [LineNumberTable(new byte[] {
            99, 105, 103, 103, 135})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MELBEVANEventToEInstitutionHelper(EInstitutionHelper helper, MELBEVANEventListener listener, EInstitutionHelperEventFactory factory) 
            : base(listener) {
            this.setEInstitutionHelper(helper);
            this.setEInstitutionHelperEventFactory(factory);
            this.eInstitutionWrapper = null;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void setEInstitutionHelper(EInstitutionHelper helper) {
            this.helper = helper;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void setEInstitutionHelperEventFactory(EInstitutionHelperEventFactory factory) {
            this.factory = factory;
        }
        
        [LineNumberTable(new byte[] {
            160, 150, 241, 69, 211, 134, 103, 140, 113, 113, 
            113, 113, 140, 135, 130, 140, 140, 167})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void eventInformed(EnterEInstitutionEvent @event) {
            // A fresh agent interface is built for each entry request and wired to this
            // dispatcher's listener, so events it raises reach the same receiver as the events
            // fired here.
            AgentInterfaceToMELBEVANEvent agentInterface = new AgentInterfaceToMELBEVANEvent(this.listener, AgentInterfaceEventFactoryImpl.getAgentInterfaceEventFactory());
            EInstitutionInterface eInstitution = this.helper.enterEInstitution(agentInterface, @event.getAgent());
            // A null result is how the helper signals a refused entry, and only in that case is
            // the failed event fired instead of the entered one.
            if (eInstitution != null) {
                // The wrapper is set before the entered event is fired, so it is already in place
                // when listeners are told of the entry.
                this.setEInstitutionInterface(eInstitution);
                EnteredEInstitutionEvent enteredEvent = this.factory.buildEnteredEInstitutionEvent();
                enteredEvent.setPlatform(this.helper.getPlatform());
                enteredEvent.setFederation(this.helper.getFederation());
                enteredEvent.setEInstitution(this.helper.getEInstitution());
                enteredEvent.setInitialNode(this.helper.getInitialScene());
                enteredEvent.setAgent(@event.getAgent());
                this.fireMELBEVANEvent(enteredEvent);
            }
            else {
                // Only the agent is set, so the failed event carries no platform, federation or
                // scene details.
                EnterEInstitutionFailedEvent failedEvent = this.factory.buildEnterEInstitutionFailedEvent();
                failedEvent.setAgent(@event.getAgent());
                this.fireMELBEVANEvent(failedEvent);
            }
        }
        
        // Builds the wrapper on the first successful entry, and on later entries only swaps its
        // target. The same wrapper object is therefore kept for the life of this helper.
        [LineNumberTable(new byte[] {
            160, 193, 136, 238, 69, 172})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void setEInstitutionInterface(EInstitutionInterface eInstitution) {
            if (this.eInstitutionWrapper == null) {
                this.eInstitutionWrapper = new MELBEVANEventToEInstitutionInterface(eInstitution);
            }
            else {
                this.eInstitutionWrapper.setEInstitutionInterface(eInstitution);
            }
        }
        
        // Leaves helper, factory and listener null. The two setters must supply helper and factory
        // before any event arrives, because the event methods dereference both without checks.
        [LineNumberTable(new byte[] {
            83, 137})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MELBEVANEventToEInstitutionHelper() : 
                this(null, null, null) {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual EInstitutionHelper getEInstitutionHelper() {
            return this.helper;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual EInstitutionHelperEventFactory getEInstitutionHelperEventFactory() {
            return this.factory;
        }
        
        [LineNumberTable(new byte[] {
            160, 109, 136, 145, 136, 140, 113, 135, 138, 243, 
            70, 108, 141, 255, 11, 70})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void eventInformed(MELBEVANEvent @event) {
            // Entry requests are tested first, then queries. Everything else that is an
            // institution action goes to the wrapper once an entry has made it, and any remaining
            // event is only logged.
            if (@event is EnterEInstitutionEvent) {
                this.eventInformed((EnterEInstitutionEvent)@event);
            }
            else {
                if (@event is QueryElectronicInstitutionEvent) {
                    // A query is answered at once from the helper's current institution, whether
                    // or not an entry has happened yet.
                    CurrentElectronicInstitutionEvent currentEvent = this.factory.buildCurrentElectronicInstitutionEvent();
                    currentEvent.setElectronicInstitution(this.helper.getElectronicInstitution());
                    this.fireMELBEVANEvent(currentEvent);
                }
                else if (@event is EInstitutionInterfaceEvent && this.eInstitutionWrapper != null) {
                    this.eInstitutionWrapper.eventInformed((EInstitutionInterfaceEvent)@event);
                }
                else {
                    // Also reached by institution actions sent before the first successful entry.
                    // These are dropped without any event sent back to the sender.
                    global::org.apache.log4j.Logger logger = global::org.apache.log4j.Logger.getLogger(this.getClass());
                    // Checking the level first skips building the message string when ERROR
                    // logging is turned off.
                    if (logger.isEnabledFor(global::org.apache.log4j.Level.ERROR)) {
                        logger.error(new global::java.lang.StringBuilder().append("Unexpected event '").append(@event).append("', so the helper will not be informed.").toString());
                    }
                }
            }
        }
    }
}
