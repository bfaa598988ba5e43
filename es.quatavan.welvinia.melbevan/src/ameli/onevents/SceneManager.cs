/*
 * Specialises the kernel SceneManager so that its events arrive through an
 * EInstitutionEventService. The constructor subscribes it to ten event types, all filtered by the
 * conversation of its environment. Each request to block or unblock agent properties first
 * subscribes to that request's success and failure events and then publishes it. When one of those
 * results comes back, inform removes that pair of subscriptions and passes every event on to the
 * base class. shutDown drops all of this manager's subscriptions before the base shutdown.
 */
using System.Text;
using es.quatavan.welvinia.melbevan.ameli.kernel;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.system;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.scene;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.transition;
using es.quatavan.welvinia.melbevan.ameli.kernel.events;
using es.quatavan.welvinia.melbevan.ameli.onevents.filters;

namespace es.quatavan.welvinia.melbevan.ameli.onevents
{
    public class SceneManager : es.quatavan.welvinia.melbevan.ameli.kernel.SceneManager
    {
        public SceneManager(EInstitutionEventService publisher, SceneEnvironment environment) : base(environment, publisher)
        {
            // One filter, built from the environment's conversation, is shared by all ten
            // subscriptions.
            SceneManagerFilter filter = new SceneManagerFilter(environment.getConversation());
            subscribeTo (ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockPropertiesFailedEvent>.Value, filter);
            subscribeTo (ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockedPropertiesEvent>.Value, filter);
            subscribeTo (ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.ChangedConversationPropertyByNormEngineEvent>.Value, filter);
            subscribeTo (ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.system.CloseConversationEvent>.Value, filter);
            subscribeTo (ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.EnterAgentsEvent>.Value, filter);
            subscribeTo (ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.ExitSceneEvent>.Value, filter);
            subscribeTo (ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.system.NodeTimeoutEvent>.Value, filter);
            subscribeTo (ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SayMessageEvent>.Value, filter);
            subscribeTo (ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockPropertiesFailedEvent>.Value, filter);
            subscribeTo (ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockedPropertiesEvent>.Value, filter);
        }
        protected internal virtual void subscribeTo(java.lang.Class clazz, EInstitutionEventFilter filter)
        {
            // The stored publisher is cast back to the event service passed in; a failed
            // subscription is logged at FATAL level only and construction goes on without it.
            if (!((EInstitutionEventService)this.publisher).subscribe(clazz, filter, this) && this.logger.isEnabledFor(org.apache.log4j.Level.FATAL))
            {
                this.logger.fatal(new java.lang.StringBuilder().append("Can't subscribe to receive the events '").append(clazz).append("' filtered by '").append(filter).append("'.").toString());
            }
        }
        protected internal virtual void unsubscribeOf(java.lang.Class clazz, EInstitutionEventFilter filter)
        {
            // As with subscribing, a failure here is only logged and not raised.
            if (!((EInstitutionEventService)this.publisher).unsubscribe(clazz, filter, this) && this.logger.isEnabledFor(org.apache.log4j.Level.FATAL))
            {
                this.logger.fatal(new java.lang.StringBuilder().append("Can't unsubscribe to not receive more the events '").append(clazz).append("' filtered by '").append(filter).append("'.").toString());
            }
        }
        protected internal override void send(es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockAgentPropertiesEvent action)
        {
            // A filter built from this action lets through only the results of this request, and
            // subscribing before publishing ensures an early result is not missed.
            ActionResultsFilter filter = new ActionResultsFilter(action);
            subscribeTo (ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockedAgentPropertiesEvent>.Value, filter);
            subscribeTo (ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockAgentPropertiesFailedEvent>.Value, filter);
            
            ((EInstitutionEventService)this.publisher).publish(action);
        }
        protected internal override void send(es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockAgentPropertiesEvent action)
        {
            // Same pattern as the block request, applied to the unblock success and failure
            // events.
            ActionResultsFilter filter = new ActionResultsFilter (action);
            subscribeTo (ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockedAgentPropertiesEvent>.Value, filter);
            subscribeTo (ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockAgentPropertiesFailedEvent>.Value, filter);
            
            ((EInstitutionEventService)this.publisher).publish(action);
        }
        public override void inform(EInstitutionEvent @event)
        {
            ActionResultsFilter filter;
            // Result events expose the action they answer, so the filter is rebuilt from it
            // instead of reusing the instance created in send.
            if (@event is BlockedAgentPropertiesEvent || @event is BlockAgentPropertiesFailedEvent)
            {
                filter = new ActionResultsFilter(((ResultEvent)@event).getAction());
                // Either outcome removes both subscriptions of the pair.
                unsubscribeOf(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockedAgentPropertiesEvent>.Value, filter);
                unsubscribeOf(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockAgentPropertiesFailedEvent>.Value, filter);
            }
            else
            {
                if (@event is UnblockedAgentPropertiesEvent || @event is UnblockAgentPropertiesFailedEvent)
                {
                    filter = new ActionResultsFilter(((ResultEvent)@event).getAction());
                    unsubscribeOf(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockedAgentPropertiesEvent>.Value, filter);
                    unsubscribeOf(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockAgentPropertiesFailedEvent>.Value, filter);
                }
                
            }
            
            // Every event, including a result just unsubscribed, still reaches the base handler.
            base.inform(@event);
        }
        public override bool shutDown()
        {
            ((EInstitutionEventService)this.publisher).unsubscribe(this);
            // The unsubscribe result is ignored; only the base shutDown result is returned.
            return base.shutDown();
        }
    }
}
