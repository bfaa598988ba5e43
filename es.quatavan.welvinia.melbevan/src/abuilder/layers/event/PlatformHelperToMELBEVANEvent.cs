/*
 * Turns platform-helper calls (entering or leaving the platform, a federation or an eInstitution,
 * and listing federations or eInstitutions) into events. Each action builds a request with the
 * factory, fires it through the inherited dispatcher, then takes a reply from the shared event
 * queue, sometimes narrowed by a filter, and turns that reply into a boolean, an array or a
 * wrapper. enterPlatform must succeed first, because the reply it stores in enteredEvent is what
 * allows the later platform, federation and eInstitution actions to run. Entering an eInstitution
 * registers a per-eInstitution listener on the queue and records it under an
 * eInstitution@federation key, and exitedEInstitution undoes both. Service profiles for
 * federations and eInstitutions live in maps that are created on first use and dropped again once
 * they are empty.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event
{
    using common.events;
    using org.apache.log4j;
    using model;
    using filter;
    using ameli;
    using ameli.kernel;
    using ameli.content;
    using System;
    using IKVM.Attributes;
    using ikvm.@internal;
    using ikvm.lang;
    
    
    /// <summary>
    /// Requests leave through the inherited dispatcher, while replies are read back from
    /// eventQueue, so the request path and the reply path use separate objects.
    /// </summary>
    [Implements(new string[] {
            "es.quatavan.welvinia.melbevan.ameli.PlatformHelper"})]
    public class PlatformHelperToMELBEVANEvent : DefaultMELBEVANEventDispatcher, PlatformHelper
    {
        
        // Builds every request event. The actions call it without a null check, so it must be set
        // before any action runs.
        protected internal PlatformHelperEventFactory factory;
        
        // Platform-level service profiles. This class only stores and returns them.
        protected internal ServiceProfile[] services;
        
        // Maps a federation name to its ServiceProfile[]. It stays null until a non-null array is
        // first set, and it goes back to null when its last entry is removed, so a null map means
        // that no federation has services.
        protected internal global::java.util.HashMap federationServices;
        
        // Maps a "federation.name" key to a ServiceProfile[], and follows the same
        // create-on-first-use and drop-when-empty rule as federationServices.
        protected internal global::java.util.HashMap eInstitutionServices;
        
        // Must also be an MELBEVANEventQueue, because every action casts it to that type to wait for
        // its reply.
        protected internal MELBEVANEventListenerQueue eventQueue;
        
        // The reply to a successful enterPlatform. It is non-null only between a successful
        // enterPlatform and a successful exitPlatform, and its presence is the "on the platform"
        // flag that the actions check.
        protected internal EnteredPlatformEvent enteredEvent;
        
        // Maps an eInstitution@federation key to the listener of an eInstitution being played, so
        // there is at most one entry per key. enterEInstitution refuses to enter while an entry
        // exists, and getInitialScene reads from this map.
        protected internal global::java.util.Map playingEInstitutions;
        
        [LineNumberTable(new byte[] {
                163, 93, 211, 109, 146})]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal virtual void exitedEInstitution(PlatformHelperEventToAgentInterface listener)
        {
            // Undoes what buildEInstitutionWrapper registered. Removing the key lets the same
            // eInstitution be entered again, and the key is rebuilt from the listener's own
            // federation and eInstitution so that it matches the stored entry.
            string key = this.buildKey(listener.getFederation(), listener.getEInstitution());
            this.playingEInstitutions.@remove(((object)(key)));
            // The listener is removed with its own filter, which is the same filter it was added
            // with in buildEInstitutionWrapper.
            this.eventQueue.removeMELBEVANEventListener(((MELBEVANEventListener)(listener)), listener.getFilter());
        }
        
        [LineNumberTable(new byte[] {
                160, 98, 105, 103, 103, 104, 103, 103, 103, 144})]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PlatformHelperToMELBEVANEvent(MELBEVANEventListener listener, MELBEVANEventListenerQueue eventQueue, PlatformHelperEventFactory factory, ServiceProfile[] services) : 
                base(listener)
        {
            // Collaborators are set through the public setters, so any of them can be replaced
            // later.
            this.setMELBEVANEventListenerQueue(eventQueue);
            this.setPlatformHelperEventFactory(factory);
            this.setPlatformServices(services);
            // A new helper starts off the platform with no federation or eInstitution services and
            // no eInstitutions being played.
            this.enteredEvent = null;
            this.federationServices = null;
            this.eInstitutionServices = null;
            // Only this map is wrapped as synchronized. The two service maps are plain HashMaps.
            this.playingEInstitutions = global::java.util.Collections.synchronizedMap(((global::java.util.Map)(new global::java.util.HashMap())));
        }
        
        public virtual void setMELBEVANEventListenerQueue(MELBEVANEventListenerQueue eventQueue)
        {
            this.eventQueue = eventQueue;
        }
        
        public virtual void setPlatformHelperEventFactory(PlatformHelperEventFactory factory)
        {
            this.factory = factory;
        }
        
        public virtual void setPlatformServices(ServiceProfile[] services)
        {
            this.services = services;
        }
        
        [LineNumberTable(801)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal virtual string buildKey(string federation, string eInstitution)
        {
            // Builds the key eInstitution + "@" + federation. For example, federation "F" and
            // eInstitution "E" give "E@F". This key differs from the "federation.name" key used
            // for eInstitution services.
            return new global::java.lang.StringBuilder().append(eInstitution).append("@").append(federation).toString();
        }
        
        [LineNumberTable(new byte[] {
                163, 56, 233, 70, 115, 110, 242, 69, 255, 4, 
                73})]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal virtual EInstitutionInterface buildEInstitutionWrapper(AgentInterface agent, EnteredPlatformEInstitutionEvent @event)
        {
            // The new listener holds the agent, this helper and the reply, and exitedEInstitution
            // later reads its federation and eInstitution from it.
            PlatformHelperEventToAgentInterface listener = new PlatformHelperEventToAgentInterface(agent, this, @event);
            string key = this.buildKey(@event.getFederation(), @event.getEInstitution());
            // The listener is recorded in the map first and then added to the queue with its own
            // filter.
            this.playingEInstitutions.put(key, listener);
            this.eventQueue.addMELBEVANEventListener(((MELBEVANEventListener)(listener)), listener.getFilter());
            // The returned wrapper is a separate object from the queued listener. It gets the base
            // dispatcher's listener, this factory, an eInstitution-interface event factory, and
            // the federation and eInstitution named in the reply.
            return new EInstitutionInterfaceToPlatformEInstitutionEvent(this.listener, EInstitutionInterfaceEventFactoryImpl.getEInstitutionInterfaceEventFactory(), this.factory, @event.getFederation(), @event.getEInstitution());
        }
        
        [LineNumberTable(new byte[] {
                160, 76, 138})]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PlatformHelperToMELBEVANEvent() : 
                this(null, null, null, null)
        {
        }
        
        public virtual MELBEVANEventListenerQueue getMELBEVANEventListenerQueue()
        {
            return this.eventQueue;
        }
        
        public virtual PlatformHelperEventFactory getPlatformHelperEventFactory()
        {
            return this.factory;
        }
        
        public virtual ServiceProfile[] getPlatformServices()
        {
            return this.services;
        }
        
        [LineNumberTable(new byte[] {
                160, 201, 139, 194})]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual ServiceProfile[] getFederationServices(string name)
        {
            // A null name, or a missing map, gives null, just as an unknown name does.
            if (((object)(name) == null) || (this.federationServices == null)) {
                return null;
            }
            return ((ServiceProfile[])(this.federationServices.get(((object)(name)))));
        }
        
        [LineNumberTable(new byte[] {
                160, 223, 131, 136, 131, 107, 176, 131, 109, 141, 
                233, 69, 206})]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void setFederationServices(string federationName, ServiceProfile[] services)
        {
            // A null federation name is ignored. With no map, a non-null array creates the map and
            // a null array does nothing. With a map, a null array removes the entry and a non-null
            // array replaces it. For example, set("F", p) followed by set("F", null) leaves
            // federationServices null again.
            if ((object)(federationName) != null) {
                if (this.federationServices == null) {
                    if ((object)(services) != null) {
                        this.federationServices = new global::java.util.HashMap();
                        this.federationServices.put(((object)(federationName)), ((object)(services)));
                    }
                }
                else {
                    if ((object)(services) == null) {
                        this.federationServices.@remove(((object)(federationName)));
                        if (this.federationServices.isEmpty()) {
                            this.federationServices = null;
                        }
                    }
                    else {
                        this.federationServices.put(((object)(federationName)), ((object)(services)));
                    }
                }
            }
        }
        
        [LineNumberTable(new byte[] {
                161, 11, 238, 69, 194, 127, 2})]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual ServiceProfile[] getEInstitutionServices(string federation, string name)
        {
            // Any null part, or no map, gives null without building a key.
            if ((((object)(federation) == null) || ((object)(name) == null)) || (this.eInstitutionServices == null)) {
                return null;
            }
            // Federation "F" and name "E" give the key "F.E", the same key setEInstitutionServices
            // stores under.
            string key = new global::java.lang.StringBuilder().append(federation).append(".").append(name).toString();
            return ((ServiceProfile[])(this.eInstitutionServices.get(((object)(key)))));
        }
        
        [LineNumberTable(new byte[] {
                161, 39, 140, 136, 134, 127, 2, 107, 110, 133, 
                131, 127, 2, 109, 141, 167, 98, 127, 2, 206})]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void setEInstitutionServices(string federation, string name, ServiceProfile[] services)
        {
            // If either name is null, nothing happens. Otherwise the same four cases apply as in
            // setFederationServices, keyed by "federation.name".
            if (((object)(federation) != null) && ((object)(name) != null)) {
                if (this.eInstitutionServices == null) {
                    if ((object)(services) != null) {
                        string key = new global::java.lang.StringBuilder().append(federation).append(".").append(name).toString();
                        this.eInstitutionServices = new global::java.util.HashMap();
                        this.eInstitutionServices.put(((object)(key)), ((object)(services)));
                    }
                }
                else {
                    if ((object)(services) == null) {
                        string key = new global::java.lang.StringBuilder().append(federation).append(".").append(name).toString();
                        this.eInstitutionServices.@remove(((object)(key)));
                        if (this.eInstitutionServices.isEmpty()) {
                            // Dropping the empty map brings back the null state that
                            // getEInstitutionServices checks first.
                            this.eInstitutionServices = null;
                        }
                    }
                    else {
                        string key = new global::java.lang.StringBuilder().append(federation).append(".").append(name).toString();
                        this.eInstitutionServices.put(((object)(key)), ((object)(services)));
                    }
                }
            }
        }
        
        [LineNumberTable(new byte[] {
                161, 78, 136, 206})]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string getPlatform()
        {
            // Returns null until enterPlatform succeeds and again after exitPlatform succeeds.
            if ((global::java.lang.Object)(this.enteredEvent) != null) {
                return this.enteredEvent.getPlatform();
            }
            return null;
        }
        
        [LineNumberTable(new byte[] {
                161, 102, 139, 194, 108, 135, 135, 140, 136, 108, 
                194, 136, 108, 141, 255, 11, 70})]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool enterPlatform(string agent)
        {
            // A null agent, or a second enter while already on the platform, returns false without
            // firing anything.
            if (((object)(agent) == null) || ((global::java.lang.Object)(this.enteredEvent) != null)) {
                return false;
            }
            EnterPlatformEvent e = this.factory.buildEnterPlatformEvent();
            e.setAgent(agent);
            this.fireMELBEVANEvent(e);
            // No filter is used here, so whatever event comes next is treated as the reply.
            MELBEVANEvent reply = ((MELBEVANEventQueue)(this.eventQueue)).nextMELBEVANEvent();
            // Only an EnteredPlatformEvent changes state. EnterPlatformFailedEvent returns false
            // quietly, and any other event is logged at ERROR and also returns false.
            if (reply is EnteredPlatformEvent) {
                this.enteredEvent = ((EnteredPlatformEvent)(reply));
                return true;
            }
            else {
                if (!(reply is EnterPlatformFailedEvent)) {
                    Logger logger = Logger.getLogger(global::java.lang.Object.instancehelper_getClass(this));
                    if (logger.isEnabledFor(Level.ERROR)) {
                        logger.error(((object)(new global::java.lang.StringBuilder().append("The event \'").append(((global::java.lang.Object)(reply))).append("\' is an unexpected reply for the enter platform action.").toString())));
                    }
                }
                return false;
            }
        }
        
        [LineNumberTable(new byte[] {
                161, 153, 136, 194, 140, 135, 140, 136, 103, 194, 
                136, 108, 141, 255, 11, 70})]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool exitPlatform()
        {
            // If the agent is not on the platform, this returns false without sending a request.
            if ((global::java.lang.Object)(this.enteredEvent) == null) {
                return false;
            }
            ExitPlatformEvent e = this.factory.buildExitPlatformEvent();
            this.fireMELBEVANEvent(e);
            MELBEVANEvent reply = ((MELBEVANEventQueue)(this.eventQueue)).nextMELBEVANEvent();
            if (reply is ExitedPlatformEvent) {
                // Clearing enteredEvent makes the later actions refuse until enterPlatform
                // succeeds again. playingEInstitutions is left as it is.
                this.enteredEvent = null;
                return true;
            }
            else {
                if (!(reply is ExitPlatformFailedEvent)) {
                    Logger logger = Logger.getLogger(global::java.lang.Object.instancehelper_getClass(this));
                    if (logger.isEnabledFor(Level.ERROR)) {
                        logger.error(((object)(new global::java.lang.StringBuilder().append("The event \'").append(((global::java.lang.Object)(reply))).append("\' is an unexpected reply for the exit platform action.").toString())));
                    }
                }
                return false;
            }
        }
        
        [LineNumberTable(new byte[] {
                161, 201, 139, 209, 214, 136, 108, 141, 255, 11, 
                69, 194, 135, 233, 69})]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string[] getFederations()
        {
            if ((global::java.lang.Object)(this.enteredEvent) != null) {
                this.fireMELBEVANEvent(this.factory.buildAccessRegisteredFederationsEvent());
                // The class filter takes the first CurrentRegisteredFederationsEvent and passes
                // over other events, so the type check below only handles a reply that still does
                // not match.
                MELBEVANEvent reply = ((MELBEVANEventQueue)(this.eventQueue)).nextMELBEVANEvent(new MELBEVANEventClassFilter(ikvm.@internal.ClassLiteral<CurrentRegisteredFederationsEvent>.Value));
                if (!(reply is CurrentRegisteredFederationsEvent)) {
                    Logger logger = Logger.getLogger(global::java.lang.Object.instancehelper_getClass(this));
                    if (logger.isEnabledFor(Level.ERROR)) {
                        logger.error(((object)(new global::java.lang.StringBuilder().append("The event \'").append(((global::java.lang.Object)(reply))).append("\' is an unexpected reply for the get federations action.").toString())));
                    }
                    return null;
                }
                CurrentRegisteredFederationsEvent federationsEvent = ((CurrentRegisteredFederationsEvent)(reply));
                return federationsEvent.getFederations();
            }
            // Returns null when not on the platform, which is the same result as an unexpected
            // reply.
            return null;
        }
        
        [LineNumberTable(new byte[] {
                161, 252, 139, 140, 135, 135, 255, 17, 76, 136, 
                194, 136, 108, 141, 255, 11, 70, 226, 69})]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool enterFederation(string federation)
        {
            if ((global::java.lang.Object)(this.enteredEvent) != null) {
                EnterRegisteredFederationEvent e = this.factory.buildEnterRegisteredFederationEvent();
                e.setFederation(federation);
                this.fireMELBEVANEvent(e);
                // The reply must be either the entered or the failed type and must also concern
                // the same federation. For example, enterFederation("F") will not take an
                // EnteredRegisteredFederationEvent for "G".
                MELBEVANEvent reply = ((MELBEVANEventQueue)(this.eventQueue)).nextMELBEVANEvent(new MELBEVANEventANDFilter(new MELBEVANEventORFilter(new MELBEVANEventClassFilter(ikvm.@internal.ClassLiteral<EnteredRegisteredFederationEvent>.Value), new MELBEVANEventClassFilter(ikvm.@internal.ClassLiteral<EnterRegisteredFederationFailedEvent>.Value)), new RegisteredFederationEventFilter(federation)));
                if(reply is EnteredRegisteredFederationEvent) {
                    // Success is only reported, and nothing about the federation is stored here.
                    return true;
                }
                else {
                    if(!(reply is EnterRegisteredFederationFailedEvent)) {
                        Logger logger = Logger.getLogger(global::java.lang.Object.instancehelper_getClass(this));
                        if (logger.isEnabledFor(Level.ERROR)) {
                            logger.error(((object)(new global::java.lang.StringBuilder().append("The event \'").append(((global::java.lang.Object)(reply))).append("\' is an unexpected reply for the enter federation action.").toString())));
                        }
                    }
                    return false;
                }
            }
            return false;
        }
        
        [LineNumberTable(new byte[] {
                162, 57, 139, 140, 135, 135, 255, 17, 76, 136, 
                194, 136, 108, 141, 255, 11, 70, 226, 69})]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool exitFederation(string federation)
        {
            if ((global::java.lang.Object)(this.enteredEvent) != null) {
                ExitRegisteredFederationEvent e = this.factory.buildExitRegisteredFederationEvent();
                e.setFederation(federation);
                this.fireMELBEVANEvent(e);
                // Uses the same filter as enterFederation, but with the exited and exit-failed
                // reply types.
                MELBEVANEvent reply = ((MELBEVANEventQueue)(this.eventQueue)).nextMELBEVANEvent(new MELBEVANEventANDFilter(new MELBEVANEventORFilter(new MELBEVANEventClassFilter(ikvm.@internal.ClassLiteral<ExitedRegisteredFederationEvent>.Value), new MELBEVANEventClassFilter(ikvm.@internal.ClassLiteral<ExitRegisteredFederationFailedEvent>.Value)), new RegisteredFederationEventFilter(federation)));
                if(reply is ExitedRegisteredFederationEvent) {
                    return true;
                }
                else {
                    if(!(reply is ExitRegisteredFederationFailedEvent)) {
                        Logger logger = Logger.getLogger(global::java.lang.Object.instancehelper_getClass(this));
                        if (logger.isEnabledFor(Level.ERROR)) {
                            logger.error(((object)(new global::java.lang.StringBuilder().append("The event \'").append(((global::java.lang.Object)(reply))).append("\' is an unexpected reply for the exit federation action.").toString())));
                        }
                    }
                    return false;
                }
            }
            return false;
        }
        
        [LineNumberTable(new byte[] {
                162, 118, 139, 140, 103, 135, 255, 2, 73, 200, 
                108, 141, 255, 11, 69, 194, 135, 233, 69})]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual string[] getEInstitutions(string federation)
        {
            if ((global::java.lang.Object)(this.enteredEvent) != null) {
                AccessRegisteredFederationEInstitutionsEvent e = this.factory.buildAccessRegisteredFederationEInstitutionsEvent();
                e.setFederation(federation);
                this.fireMELBEVANEvent(e);
                // Takes only a CurrentRegisteredFederationEInstitutionsEvent for the requested
                // federation.
                MELBEVANEvent reply = ((MELBEVANEventQueue)(this.eventQueue)).nextMELBEVANEvent(new MELBEVANEventANDFilter(new MELBEVANEventClassFilter(ikvm.@internal.ClassLiteral<CurrentRegisteredFederationEInstitutionsEvent>.Value), new RegisteredFederationEventFilter(federation)));
                if (!(reply is CurrentRegisteredFederationEInstitutionsEvent)) {
                    Logger logger = Logger.getLogger(global::java.lang.Object.instancehelper_getClass(this));
                    if (logger.isEnabledFor(Level.ERROR)) {
                        logger.error(((object)(new global::java.lang.StringBuilder().append("The event \'").append(((global::java.lang.Object)(reply))).append("\' is an unexpected reply for the get federations action.").toString())));
                    }
                    return null;
                }
                CurrentRegisteredFederationEInstitutionsEvent federationsEvent = ((CurrentRegisteredFederationEInstitutionsEvent)(reply));
                return federationsEvent.getEInstitutions();
            }
            return null;
        }
        
        [LineNumberTable(new byte[] {
                162, 194, 105, 178, 131, 169})]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual ConversationAttribute getInitialScene(string federation, string name)
        {
            // Reads local state only. No event is fired, and the on-platform check is not made, so
            // this returns null whenever the eInstitution is not being played.
            string key = this.buildKey(federation, name);
            PlatformHelperEventToAgentInterface listener = ((PlatformHelperEventToAgentInterface)(this.playingEInstitutions.get(((object)(key)))));
            if (((global::java.lang.Object)(listener) != null)) {
                return listener.getInitialNode();
            }
            return null;
        }
        
        [LineNumberTable(new byte[] {
                162, 236, 245, 71, 194, 105, 178, 131, 194, 140, 
                103, 103, 136, 103, 210, 136, 240, 71, 136, 109, 
                142, 255, 12, 70})]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual EInstitutionInterface enterEInstitution(string federation, string eInstitution, AgentInterface agent, string role)
        {
            // Returns null if the agent is not on the platform or if any argument is null.
            if (((global::java.lang.Object)(this.enteredEvent) == null) || ((object)(federation) == null) || ((object)(eInstitution) == null) || ((global::java.lang.Object)(agent) == null) || ((object)(role) == null)) {
                return null;
            }
            string key = this.buildKey(federation, eInstitution);
            PlatformHelperEventToAgentInterface listener = ((PlatformHelperEventToAgentInterface)(this.playingEInstitutions.get(((object)(key)))));
            // An eInstitution that is already being played under this federation is refused before
            // any request is sent.
            if (((global::java.lang.Object)(listener) != null)) {
                return null;
            }
            EnterPlatformEInstitutionEvent e = this.factory.buildEnterPlatformEInstitutionEvent();
            e.setFederation(federation);
            e.setEInstitution(eInstitution);
            e.setRole(role);
            this.fireMELBEVANEvent(e);
            // The filter is built from this request, so the reply taken is the one that the filter
            // matches to e.
            MELBEVANEvent reply = ((MELBEVANEventQueue)(this.eventQueue)).nextMELBEVANEvent(new EnterPlatformEInstitutionReplyEventFilter(e));
            if (reply is EnteredPlatformEInstitutionEvent) {
                // On success the listener is registered and recorded, and the wrapper built from
                // the reply is returned.
                return this.buildEInstitutionWrapper(agent, ((EnteredPlatformEInstitutionEvent)(reply)));
            }
            else {
                if (!(reply is EnterPlatformEInstitutionFailedEvent)) {
                    Logger logger = Logger.getLogger(global::java.lang.Object.instancehelper_getClass(this));
                    if (logger.isEnabledFor(Level.ERROR)) {
                        logger.error(((object)(new global::java.lang.StringBuilder().append("The event \'").append(((global::java.lang.Object)(reply))).append("\' is an unexpected reply for the enter eInstitution action.").toString())));
                    }
                }
                return null;
            }
        }
    }
}
