/*
 * Extends ConversationFilter so that a scene's filter also catches events that concern the scene
 * without passing the inherited check. The general apply first defers to the inherited match, then
 * routes norm-engine property changes to the overload taking a ConversationAttribute, sends agent
 * entry events to the EnterAgentsEvent overload, and finally accepts block and unblock property
 * results whose originating action the inherited filter accepts. The EnterAgentsEvent overload
 * adds a field-by-field comparison for scenes that carry no type.
 */
using System;
using IKVM.Attributes;
using ikvm.@internal;
using ikvm.lang;

namespace es.quatavan.welvinia.melbevan.ameli.onevents.filters
{
    public class SceneManagerFilter : ConversationFilter
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 20, 135 })]
        public SceneManagerFilter(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation) : base(conversation)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 78, 103, 137, 130, 255, 83, 73, 194 })]
        public virtual bool apply(es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.EnterAgentsEvent action)
        {
            // The scene the agents enter is checked first through the overload that takes a
            // ConversationAttribute.
            es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene = action.getScene();
            if (this.apply(scene))
            {
                return true;
            }
            // Fallback for a scene with no type: it matches when it belongs to the same
            // performative structure as the stored conversation, has an identifier equal by ==,
            // and has the same name, with two null names counting as equal.
            if (scene != null && scene.getType() == null && conversation != null && conversation.equalsPerformativeStructure(scene) && conversation.getIdentifier() == scene.getIdentifier() && (conversation.getName() == (object) scene.getName() || conversation.getName() != null && java.lang.String.instancehelper_equals(conversation.getName(), scene.getName())))
            {
                return true;
            }
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 39, 137, 130, 136, 180, 136, 143, 255, 1, 69, 212 })]
        public override bool apply(es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent @event)
        {
            // The inherited match runs first, so anything ConversationFilter accepts passes
            // whatever the branches below would say.
            if (base.apply(@event))
            {
                return true;
            }
            if (@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.ChangedConversationPropertyByNormEngineEvent)
            {
                // Only the changed conversation matters here; the rest of the event is ignored.
                return this.apply(((es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.ChangedConversationPropertyByNormEngineEvent)@event).getConversation());
            }
            if (@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.EnterAgentsEvent)
            {
                // Overload resolution picks the EnterAgentsEvent method above, which adds the
                // type-less scene fallback.
                return apply((es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.EnterAgentsEvent)@event);
            }
            // The four block and unblock outcomes are handled as ResultEvents and pass only when
            // the inherited filter accepts the action that produced them; any other event type
            // yields false.
            return (@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockPropertiesFailedEvent || @event is es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockedPropertiesEvent || @event is es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockPropertiesFailedEvent || @event is es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockedPropertiesEvent) && base.apply(((es.quatavan.welvinia.melbevan.ameli.kernel.events.ResultEvent)@event).getAction());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(158)]
        public override string toString()
        {
            return new java.lang.StringBuilder().append("SceneManagerFilter(").append(conversation).append(")").toString();
        }
    }
}
