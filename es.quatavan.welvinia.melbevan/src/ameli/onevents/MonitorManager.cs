/*
 * Relays institution events to monitors by registering one manager as a listener on a fixed set of
 * kernel event types. The constructor hands the event service to the base monitor manager, keeps
 * its own typed reference, and then registers for each type. This lets the object receive events
 * as soon as it is built. shutDown removes every registration in one call on the service and then
 * lets the base shut down.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.scene;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.transition;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.system;

namespace es.quatavan.welvinia.melbevan.ameli.onevents
{
    /// <summary>
    /// Subscribes to every scene, transition, system, property and norm event that monitors must
    /// see, all without filters, so each one is relayed through this manager.
    /// </summary>
    public class MonitorManager : es.quatavan.welvinia.melbevan.ameli.kernel.MonitorManager
    {
        /// <summary>
        /// Typed as the event service so the subscribe and unsubscribe calls below need no cast. It
        /// refers to the same object given to the base constructor.
        /// </summary>
        protected internal EInstitutionEventService publisher;
        public MonitorManager(EInstitutionEventService publisher) : base(publisher)
        {
            // Must be set before the subscriptions that follow, since they all call through this
            // field.
            this.publisher = publisher;
            // Subscriptions are made in the constructor, so events begin arriving as soon as the
            // object exists, before startInformer or activeMonitorManager are called.
            this.publisher.subscribe(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.ExitedSceneEvent>.Value, this);
            // Both outcomes of saying a message are registered, success and failure, so monitors
            // see either result.
            this.publisher.subscribe(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SaidMessageEvent>.Value, this);
            this.publisher.subscribe(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SayMessageFailedEvent>.Value, this);
            this.publisher.subscribe(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SceneNodeTimeoutEvent>.Value, this);
            this.publisher.subscribe(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SceneTimeoutEvent>.Value, this);
            // Transition types follow: scene creation, agent entry and transition entry with their
            // failures, exits, and moves to scenes, both plain and synchronized.
            this.publisher.subscribe(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.CreatedSceneEvent>.Value, this);
            this.publisher.subscribe(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.EnterAgentsFailedEvent>.Value, this);
            this.publisher.subscribe(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.EnterTransitionFailedEvent>.Value, this);
            this.publisher.subscribe(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.EnteredAgentsEvent>.Value, this);
            this.publisher.subscribe(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.EnteredTransitionEvent>.Value, this);
            this.publisher.subscribe(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.ExitedTransitionEvent>.Value, this);
            this.publisher.subscribe(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.MoveToScenesEvent>.Value, this);
            this.publisher.subscribe(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.MoveToScenesFailedEvent>.Value, this);
            this.publisher.subscribe(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.SynchronizedMoveToScenesEvent>.Value, this);
            this.publisher.subscribe(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.DefaultChangedPropertyEvent>.Value, this);
            // System events cover the end of a conversation or performative structure and a
            // timeout of a sub-structure node.
            this.publisher.subscribe(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.system.FinishedConversationEvent>.Value, this);
            this.publisher.subscribe(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.system.FinishedPerformativeStructureEvent>.Value, this);
            this.publisher.subscribe(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.system.SubPerformativeStructureNodeTimeoutEvent>.Value, this);
            // Norm engine positions are the last type. A new type needs its own line here, while
            // shutDown's single unsubscribe call removes all of them without change.
            this.publisher.subscribe(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.DefaultNormativePositionEvent>.Value, this);
        }
        public override bool shutDown()
        {
            // Unsubscribes from all event types before the base shutdown, so no event reaches a
            // manager that is shutting down.
            this.publisher.unsubscribe(this);
            // The caller sees only the base shutdown result.
            return base.shutDown();
        }
    }
}
