/*
 * Takes institution action events and turns each into one call on a held institution interface,
 * taking the call's arguments from the event's getters. Events come in through the general
 * listener method, which keeps only institution actions. A type dispatcher then picks the handler
 * for the concrete event class. Each handler catches any exception from its call, logs it at ERROR
 * with the event and the message, and returns normally. Failures therefore never reach whoever
 * fired the event, and no reply event is produced here. The target can be replaced at any time
 * through its setter.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event {
    using System;
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;
    using es.quatavan.welvinia.melbevan.ameli.kernel;
    using es.quatavan.welvinia.melbevan.common.events;
    using es.quatavan.welvinia.melbevan.abuilder.layers.@event.model;
    [Implements(new string[] { "es.quatavan.welvinia.melbevan.common.events.MELBEVANEventListener" })]
    public class MELBEVANEventToEInstitutionInterface : global::java.lang.Object, MELBEVANEventListener {
        
        /* name: eInstitution, type: es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionInterface */
        protected internal EInstitutionInterface eInstitution;
        
        // Tests the concrete types in a fixed order, and the first match wins. If one listed event
        // type derives from another, its place in this chain decides which handler runs. A subtype
        // of the interface event that matches none of the ten is logged and ignored.
        [LineNumberTable(new byte[] {
            160, 107, 136, 145, 136, 145, 136, 145, 136, 145, 
            136, 145, 136, 145, 136, 145, 136, 145, 136, 142, 
            136, 206, 108, 141, 255, 11, 71})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void eventInformed(EInstitutionInterfaceEvent @event) {
            if (@event is AccessProtocolNodesEvent) {
                this.eventInformed((AccessProtocolNodesEvent)@event);
            }
            else if (@event is AccessTransitionNodesEvent) {
                this.eventInformed((AccessTransitionNodesEvent)@event);
            }
            else if (@event is ExitFromSceneEvent) {
                this.eventInformed((ExitFromSceneEvent)@event);
            }
            else if (@event is MoveToProtocolNodesEvent) {
                this.eventInformed((MoveToProtocolNodesEvent)@event);
            }
            else if (@event is MoveToTransitionEvent) {
                this.eventInformed((MoveToTransitionEvent)@event);
            }
            else if (@event is JoinToTransitionEvent) {
                this.eventInformed((JoinToTransitionEvent)@event);
            }
            else if (@event is SaySceneMessageEvent) {
                this.eventInformed((SaySceneMessageEvent)@event);
            }
            else if (@event is StayAndGoSceneEvent) {
                this.eventInformed((StayAndGoSceneEvent)@event);
            }
            else if (@event is PossibleMessagesInSceneEvent) {
                this.eventInformed((PossibleMessagesInSceneEvent)@event);
            }
            else if (@event is MoveToEvent) {
                this.eventInformed((MoveToEvent)@event);
            }
            else {
                global::org.apache.log4j.Logger logger = global::org.apache.log4j.Logger.getLogger(this.getClass());
                if (logger.isEnabledFor(global::org.apache.log4j.Level.ERROR)) {
                    logger.error(new global::java.lang.StringBuilder().append("Unexpected event '").append(@event).append("', so the eInstitution will not be informed.").toString());
                }
            }
        }
        
        // Passes the event's transition node to accessScenes. Note that the scene call takes a
        // transition node, while the transition call below takes a protocol node.
        [LineNumberTable(new byte[] {
            160, 176, 255, 4, 79, 226, 51, 129, 108, 141, 
            255, 44, 74})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void eventInformed(AccessProtocolNodesEvent @event) {
            // With no target set, the call throws a null reference exception. That exception lands
            // in the catch below, so an unconfigured wrapper only logs each event.
            try {
                this.eInstitution.accessScenes(@event.getTransitionNode());
            }
            catch (Exception exception) {
                // The exception is logged with its stack trace and then swallowed, so the caller
                // gets no sign that the institution call failed.
                global::org.apache.log4j.Logger logger = global::org.apache.log4j.Logger.getLogger(this.getClass());
                if (logger.isEnabledFor(global::org.apache.log4j.Level.ERROR)) {
                    // The target itself is appended to the message, which makes it possible to
                    // tell from the log which institution refused the call.
                    logger.error(new global::java.lang.StringBuilder().append("The eInstitution '").append(this.eInstitution).append("' could not be informed about the event '").append(@event).append("', because ").append(global::java.lang.Throwable.instancehelper_getMessage(exception)).toString(), exception);
                }
            }
        }
        
        // Passes the event's protocol node to accessTransitions. Failures are caught and logged
        // exactly as in the handler above.
        [LineNumberTable(new byte[] {
            160, 211, 255, 4, 79, 226, 51, 129, 108, 141, 
            255, 44, 74})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void eventInformed(AccessTransitionNodesEvent @event) {
            try {
                this.eInstitution.accessTransitions(@event.getProtocolNode());
            }
            catch (Exception exception) {
                global::org.apache.log4j.Logger logger = global::org.apache.log4j.Logger.getLogger(this.getClass());
                if (logger.isEnabledFor(global::org.apache.log4j.Level.ERROR)) {
                    logger.error(new global::java.lang.StringBuilder().append("The eInstitution '").append(this.eInstitution).append("' could not be informed about the event '").append(@event).append("', because ").append(global::java.lang.Throwable.instancehelper_getMessage(exception)).toString(), exception);
                }
            }
        }
        
        // Passes only the event's scene node to exitScene. No other event field is read.
        [LineNumberTable(new byte[] {
            160, 245, 255, 4, 79, 226, 51, 129, 108, 141, 
            255, 44, 74})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void eventInformed(ExitFromSceneEvent @event) {
            try {
                this.eInstitution.exitScene(@event.getSceneNode());
            }
            catch (Exception exception) {
                global::org.apache.log4j.Logger logger = global::org.apache.log4j.Logger.getLogger(this.getClass());
                if (logger.isEnabledFor(global::org.apache.log4j.Level.ERROR)) {
                    logger.error(new global::java.lang.StringBuilder().append("The eInstitution '").append(this.eInstitution).append("' could not be informed about the event '").append(@event).append("', because ").append(global::java.lang.Throwable.instancehelper_getMessage(exception)).toString(), exception);
                }
            }
        }
        
        // Passes the transition node and the event's ways to moveToScenes, in that order.
        [LineNumberTable(new byte[] {
            161, 24, 255, 10, 82, 226, 51, 129, 108, 141, 
            255, 44, 74})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void eventInformed(MoveToProtocolNodesEvent @event) {
            try {
                this.eInstitution.moveToScenes(@event.getTransitionNode(), @event.getWays());
            }
            catch (Exception exception) {
                global::org.apache.log4j.Logger logger = global::org.apache.log4j.Logger.getLogger(this.getClass());
                if (logger.isEnabledFor(global::org.apache.log4j.Level.ERROR)) {
                    logger.error(new global::java.lang.StringBuilder().append("The eInstitution '").append(this.eInstitution).append("' could not be informed about the event '").append(@event).append("', because ").append(global::java.lang.Throwable.instancehelper_getMessage(exception)).toString(), exception);
                }
            }
        }
        
        // Passes protocol node, transition name and agents to moveToTransition. Unlike
        // joinToTransition below, this call names the transition by a name rather than by a node.
        [LineNumberTable(new byte[] {
            161, 61, 255, 16, 83, 226, 51, 129, 108, 141, 
            255, 44, 74})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void eventInformed(MoveToTransitionEvent @event) {
            try {
                this.eInstitution.moveToTransition(@event.getProtocolNode(), @event.getTransitionName(), @event.getAgents());
            }
            catch (Exception exception) {
                global::org.apache.log4j.Logger logger = global::org.apache.log4j.Logger.getLogger(this.getClass());
                if (logger.isEnabledFor(global::org.apache.log4j.Level.ERROR)) {
                    logger.error(new global::java.lang.StringBuilder().append("The eInstitution '").append(this.eInstitution).append("' could not be informed about the event '").append(@event).append("', because ").append(global::java.lang.Throwable.instancehelper_getMessage(exception)).toString(), exception);
                }
            }
        }
        
        // Passes protocol node, transition node and agents to joinToTransition. The argument shape
        // matches the move handler above, with a node where that one has a name.
        [LineNumberTable(new byte[] {
            161, 99, 255, 16, 83, 226, 51, 129, 108, 141, 
            255, 44, 74})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void eventInformed(JoinToTransitionEvent @event) {
            try {
                this.eInstitution.joinToTransition(@event.getProtocolNode(), @event.getTransitionNode(), @event.getAgents());
            }
            catch (Exception exception) {
                global::org.apache.log4j.Logger logger = global::org.apache.log4j.Logger.getLogger(this.getClass());
                if (logger.isEnabledFor(global::org.apache.log4j.Level.ERROR)) {
                    logger.error(new global::java.lang.StringBuilder().append("The eInstitution '").append(this.eInstitution).append("' could not be informed about the event '").append(@event).append("', because ").append(global::java.lang.Throwable.instancehelper_getMessage(exception)).toString(), exception);
                }
            }
        }

        // Passes the scene node and the event's message to saySceneMessage. The message is handed
        // over as the event holds it.
        [LineNumberTable(new byte[] {
            161, 137, 255, 10, 82, 226, 51, 129, 108, 141, 
            255, 44, 74})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void eventInformed(SaySceneMessageEvent @event) {
            try {
                this.eInstitution.saySceneMessage(@event.getSceneNode(), @event.getMessage());
            }
            catch (Exception exception) {
                global::org.apache.log4j.Logger logger = global::org.apache.log4j.Logger.getLogger(this.getClass());
                if (logger.isEnabledFor(global::org.apache.log4j.Level.ERROR)) {
                    logger.error(new global::java.lang.StringBuilder().append("The eInstitution '").append(this.eInstitution).append("' could not be informed about the event '").append(@event).append("', because ").append(global::java.lang.Throwable.instancehelper_getMessage(exception)).toString(), exception);
                }
            }
        }
        
        // Passes only the scene node to stayAndGoScene, in the same single-argument form as the
        // exit and possible-messages handlers.
        [LineNumberTable(new byte[] {
            161, 174, 255, 4, 79, 226, 51, 129, 108, 141, 
            255, 44, 74})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void eventInformed(StayAndGoSceneEvent @event) {
            try {
                this.eInstitution.stayAndGoScene(@event.getSceneNode());
            }
            catch (Exception exception) {
                global::org.apache.log4j.Logger logger = global::org.apache.log4j.Logger.getLogger(this.getClass());
                if (logger.isEnabledFor(global::org.apache.log4j.Level.ERROR)) {
                    logger.error(new global::java.lang.StringBuilder().append("The eInstitution '").append(this.eInstitution).append("' could not be informed about the event '").append(@event).append("', because ").append(global::java.lang.Throwable.instancehelper_getMessage(exception)).toString(), exception);
                }
            }
        }
        
        // Passes the scene node to possibleMessages. Any result of the call is not kept or
        // forwarded from here.
        [LineNumberTable(new byte[] {
            161, 209, 255, 4, 81, 226, 51, 129, 108, 141, 
            255, 44, 74})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void eventInformed(PossibleMessagesInSceneEvent @event) {
            try {
                this.eInstitution.possibleMessages(@event.getSceneNode());
            }
            catch (Exception exception) {
                global::org.apache.log4j.Logger logger = global::org.apache.log4j.Logger.getLogger(this.getClass());
                if (logger.isEnabledFor(global::org.apache.log4j.Level.ERROR)) {
                    logger.error(new global::java.lang.StringBuilder().append("The eInstitution '").append(this.eInstitution).append("' could not be informed about the event '").append(@event).append("', because ").append(global::java.lang.Throwable.instancehelper_getMessage(exception)).toString(), exception);
                }
            }
        }
        
        // Passes all six event fields to moveTo in one call: protocol node, transition node,
        // agents, destinations, tries and the time between tries. Any repeated attempts that tries
        // implies are left to moveTo, since this handler calls it only once.
        [LineNumberTable(new byte[] {
            161, 246, 255, 34, 86, 226, 51, 129, 108, 141, 
            255, 44, 74})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void eventInformed(MoveToEvent @event) {
            try {
                this.eInstitution.moveTo(@event.getProtocolNode(), @event.getTransitionNode(), @event.getAgents(), @event.getDestinations(), @event.getTries(), @event.getTimeBetweenTries());
            }
            catch (Exception exception) {
                global::org.apache.log4j.Logger logger = global::org.apache.log4j.Logger.getLogger(this.getClass());
                if (logger.isEnabledFor(global::org.apache.log4j.Level.ERROR)) {
                    logger.error(new global::java.lang.StringBuilder().append("The eInstitution '").append(this.eInstitution).append("' could not be informed about the event '").append(@event).append("', because ").append(global::java.lang.Throwable.instancehelper_getMessage(exception)).toString(), exception);
                }
            }
        }
        
        // Creates a wrapper with no target. Every handled event then fails inside its try and is
        // only logged until setEInstitutionInterface supplies one.
        [LineNumberTable(new byte[] {
            70, 135})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MELBEVANEventToEInstitutionInterface() : 
                this(null) {
        }
        
        // Sets the target through the virtual setter, so a subclass that overrides it also sees
        // the initial value.
        [LineNumberTable(new byte[] {
            80, 136, 135})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MELBEVANEventToEInstitutionInterface(EInstitutionInterface eInstitution) {
            this.setEInstitutionInterface(eInstitution);
        }
        
        // Replaces the target in place; the helper uses this to point an existing wrapper at a
        // newly entered institution. Null is accepted without a check.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void setEInstitutionInterface(EInstitutionInterface eInstitution) {
            this.eInstitution = eInstitution;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual EInstitutionInterface getEInstitutionInterface() {
            return this.eInstitution;
        }
        
        // Entry point as a general listener. Only institution action events go on to the type
        // dispatcher; all others are logged at ERROR and dropped.
        [LineNumberTable(new byte[] {
            160, 65, 136, 206, 108, 141, 255, 11, 71})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void eventInformed(MELBEVANEvent @event) {
            // The cast is needed so that overload resolution picks the type dispatcher rather than
            // calling this method again.
            if (@event is EInstitutionInterfaceEvent) {
                this.eventInformed((EInstitutionInterfaceEvent)@event);
            }
            else {
                global::org.apache.log4j.Logger logger = global::org.apache.log4j.Logger.getLogger(this.getClass());
                if (logger.isEnabledFor(global::org.apache.log4j.Level.ERROR)) {
                    logger.error(new global::java.lang.StringBuilder().append("Unexpected event '").append(@event).append("', so the eInstitution will not be informed.").toString());
                }
            }
        }
    }
}
