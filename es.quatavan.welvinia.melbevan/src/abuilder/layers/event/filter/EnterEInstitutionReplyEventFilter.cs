/*
 * Picks, from an event stream, the reply to one enter-eInstitution request: apply accepts only an
 * entered or failed event whose agent equals the agent of the stored request. Equality and
 * hashCode depend only on that stored request, so two filters built for equal requests compare
 * equal and hash alike.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.filter
{
    using common.events;
    using model;
    using ameli.content;
    using System;
    using IKVM.Attributes;
    using ikvm.@internal;
    using ikvm.lang;
    
    
    [Implements(new string[] {
            "es.quatavan.welvinia.melbevan.common.events.MELBEVANEventFilter"})]
    public class EnterEInstitutionReplyEventFilter : global::java.lang.Object, MELBEVANEventFilter
    {
        
        // The request whose agent decides which replies match. While it is null, apply rejects
        // every event.
        protected internal EnterEInstitutionEvent enterEvent;
        
        [LineNumberTable(new byte[] {
                59, 136, 135})]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EnterEInstitutionReplyEventFilter(EnterEInstitutionEvent enterEvent)
        {
            this.setEnterEInstitutionEvent(enterEvent);
        }
        
        public virtual void setEnterEInstitutionEvent(EnterEInstitutionEvent enterEvent)
        {
            this.enterEvent = enterEvent;
        }
        
        [LineNumberTable(new byte[] {
                160, 74, 131, 130, 136, 205})]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool equalsEnterEInstitutionEvent(EnterEInstitutionReplyEventFilter filter)
        {
            // A null filter never matches. When both requests are null, the filters count as
            // equal.
            if ((global::java.lang.Object)(filter) == null) {
                return false;
            }
            if ((global::java.lang.Object)(this.enterEvent) == null) {
                return ((global::java.lang.Object)(filter.getEnterEInstitutionEvent()) != null ? 0 : 1) != 0;
            }
            // Otherwise the comparison uses the stored request's own equals.
            return global::java.lang.Object.instancehelper_equals(((global::java.lang.Object)(this.enterEvent)), ((global::java.lang.Object)(filter.getEnterEInstitutionEvent())));
        }
        
        public virtual EnterEInstitutionEvent getEnterEInstitutionEvent()
        {
            return this.enterEvent;
        }
        
        [LineNumberTable(new byte[] {
                48, 135})]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EnterEInstitutionReplyEventFilter() : 
                this(null)
        {
        }
        
        [LineNumberTable(new byte[] {
                109, 132, 130, 136, 135, 202})]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool equals(object @object)
        {
            if ((object)this == @object) {
                return true;
            }
            // Subclass instances compare by the stored request, and any other type is unequal.
            if (@object is EnterEInstitutionReplyEventFilter) {
                EnterEInstitutionReplyEventFilter other = ((EnterEInstitutionReplyEventFilter)(@object));
                return this.equalsEnterEInstitutionEvent(other);
            }
            return false;
        }
        
        [LineNumberTable(new byte[] {
                160, 103, 130, 101, 136, 174})]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override int hashCode()
        {
            // Gives 31 when there is no request, and 31 plus the request's hash otherwise. For
            // example, a request hash of 5 gives 36. Because it follows equals, equal filters hash
            // alike.
            int hash = 1;
            hash = (hash * 31);
            if ((global::java.lang.Object)(this.enterEvent) != null) {
                hash = (hash + global::java.lang.Object.instancehelper_hashCode(((global::java.lang.Object)(this.enterEvent))));
            }
            return hash;
        }
        
        [LineNumberTable(235)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string toString()
        {
            return new global::java.lang.StringBuilder().append("EnterEInstitutionReplyEventFilter(enterEvent: ").append(((global::java.lang.Object)(this.enterEvent))).append(")").toString();
        }
        
        [LineNumberTable(new byte[] {
                160, 139, 136, 130, 208, 108, 98, 136, 206, 172, 
                131, 200, 234, 69})]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool apply(MELBEVANEvent @event)
        {
            if ((global::java.lang.Object)(this.enterEvent) == null) {
                return false;
            }
            // Only the two reply types are considered. Any other event, whatever its agent,
            // returns false.
            if ((@event is EnterEInstitutionFailedEvent) || (@event is EnteredEInstitutionEvent)) {
                AgentAttribute eventAgent = this.enterEvent.getAgent();
                AgentAttribute agent;
                if (@event is EnterEInstitutionFailedEvent) {
                    agent = ((EnterEInstitutionFailedEvent)(@event)).getAgent();
                }
                else {
                    agent = ((EnteredEInstitutionEvent)(@event)).getAgent();
                }
                // A request with no agent matches only replies with no agent.
                if ((global::java.lang.Object)(eventAgent) == null) {
                    return ((global::java.lang.Object)(agent) != null ? 0 : 1) != 0;
                }
                // The request's agent is compared with the reply's agent. For example, a request
                // for agent A rejects an EnteredEInstitutionEvent for agent B.
                return eventAgent.equals(((global::java.lang.Object)(agent)));
            }
            return false;
        }
    }
}
